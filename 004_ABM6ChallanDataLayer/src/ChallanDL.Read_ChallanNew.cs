/*
 * Loads one challan from MySQL through a reader connection and copies its columns onto a Challan
 * object. With ItemId equal to zero it reads the challan_master header joined to
 * challan_transaction and fills only the header fields. With any other ItemId it reads
 * order_master joined to order_transaction, filtered by both ids, and appends one
 * ChallanTransaction per row to the challan's ItemDetail list. Names for customer, party, agent,
 * supplier and item ids come from GetAgentName, called for each row. Any exception is shown in a
 * message box, written to the exception log and turned into a null return.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Utilites;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Id is matched against IM_Id in both modes, and ItemId only chooses the mode and, in item
        /// mode, filters on IM_ItemId. One call fills either the header or the item list, never
        /// both, so a caller that wants both makes two calls. When no row matches, the new Challan
        /// comes back with default values rather than null; null is returned only from the catch
        /// block.
        /// </summary>
        public Challan Read_ChallanNew(long Id, int ItemId)
        {
            try
            {
                // Created before the branch so both modes return the same object; every field the
                // chosen query does not set keeps the default it has after construction.
                Challan Objchallan = new Challan();
                string sSql;
                // Zero selects header mode; any other value, including a negative one, selects
                // item mode.
                if (ItemId == 0)
                {
                    // The connection is kept in the class field cn rather than a local, so this
                    // command and other members of ChallanDL share it.
                    cn = objCmp.ConnectForReader(0);
                    // The inner join on OM.IM_Id = OT.IT_Id yields one row per transaction line of
                    // the master, each repeating the same master columns; a master with no
                    // transaction rows yields no rows at all, so the header stays unfilled.
                    sSql = "Select * From challan_master OM ,challan_transaction OT where   OM.IM_Id=OT.IT_Id and    OM.IM_Id=@Id ";
                    MySqlCommand cmd = new MySqlCommand(sSql, cn);
                    // Id is bound as a parameter rather than spliced into the SQL text;
                    // AddWithValue takes the parameter type from the long value.
                    cmd.Parameters.AddWithValue("@Id", Id);
                    // The using block disposes the reader even when a conversion below throws,
                    // before control reaches the catch.
                    using (MySqlDataReader dt = cmd.ExecuteReader())
                    {
                    // Each row overwrites the same header fields, so after several joined rows the
                    // values are those of the last row read; the master columns repeat across
                    // rows, so they agree. The transaction columns in these rows are not read in
                    // this branch.
                    while (dt.Read())
                    {
                        // Values go through ToString and Convert rather than typed getters. A
                        // column holding 15 becomes "15" and then 15, but a NULL reads as DBNull,
                        // whose ToString is empty, and Convert.ToInt32("") throws FormatException,
                        // which sends the whole call to the catch and a null result.
                        Objchallan.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                        Objchallan.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                        Objchallan.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                        Objchallan.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                        Objchallan.Type__IM_Type = dt["IM_Type"].ToString();
                        Objchallan.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                        Objchallan.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                        Objchallan.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                        Objchallan.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                        // Dates are the only header columns guarded this way: a NULL date gives an
                        // empty string, the assignment is skipped and the field keeps its default
                        // instead of throwing.
                        if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                        {
                            Objchallan.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                        Objchallan.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                        if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                        {
                            Objchallan.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                        }
                        Objchallan.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                        if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        {
                            Objchallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }
                        Objchallan.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                        if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        {
                            Objchallan.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                        Objchallan.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                        Objchallan.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                        Objchallan.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                        Objchallan.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                        Objchallan.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                        // GetAgentName is called for each joined row, once for every id it is used
                        // with here and below, so a challan with many lines repeats these lookups.
                        Objchallan.CustName = GetAgentName(Objchallan.CustomerId__IM_CustId).ToString();
                        Objchallan.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                        Objchallan.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                        Objchallan.CustName = GetAgentName(Objchallan.PartyId__IM_CPartyId).ToString();
                        Objchallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                        Objchallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                        Objchallan.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                        Objchallan.AgentName = GetAgentName(Objchallan.AgentId__IM_AgentId).ToString();
                        Objchallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                        Objchallan.PartyNameSupplier = GetAgentName(Objchallan.SuppPartyId__IM_SPartyId).ToString();
                        Objchallan.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                        Objchallan.SupplierName = GetAgentName(Objchallan.SuppId__IM_SuppId).ToString();
                        Objchallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                        Objchallan.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                        Objchallan.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                        Objchallan.From__IM_From = dt["IM_From"].ToString();
                        Objchallan.To__IM_To = dt["IM_To"].ToString();
                        Objchallan.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                        Objchallan.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                        Objchallan.Freight__IM_Freight = dt["IM_Freight"].ToString();
                        Objchallan.Weight__IM_Weight = dt["IM_Weight"].ToString();
                        Objchallan.Courier__IM_Courier = dt["IM_Courier"].ToString();
                        Objchallan.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                        Objchallan.Rno__IM_RNo = dt["IM_Rno"].ToString();
                        Objchallan.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                        Objchallan.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                        Objchallan.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                        Objchallan.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                        Objchallan.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                        Objchallan.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                        Objchallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                        Objchallan.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                        // Percentages are kept as text, so they are copied without parsing and a
                        // NULL becomes an empty string instead of an error.
                        Objchallan.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                        Objchallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                        Objchallan.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                        Objchallan.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                        Objchallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                        Objchallan.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                        Objchallan.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                        Objchallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                        Objchallan.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                        Objchallan.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                        Objchallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                        Objchallan.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                        Objchallan.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                        Objchallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                        Objchallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                        Objchallan.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                        Objchallan.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                        Objchallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                        Objchallan.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                        Objchallan.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                        Objchallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                        Objchallan.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                        Objchallan.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                        Objchallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                        Objchallan.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                        Objchallan.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                        Objchallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                        Objchallan.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                        Objchallan.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                        Objchallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                        Objchallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                        Objchallan.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                        Objchallan.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                        Objchallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                        Objchallan.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                        Objchallan.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                        Objchallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                        Objchallan.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                        Objchallan.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                        Objchallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                        Objchallan.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                        Objchallan.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                        Objchallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                        Objchallan.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                        Objchallan.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                        Objchallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                        Objchallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                        Objchallan.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                        Objchallan.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                        Objchallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                        Objchallan.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                        Objchallan.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                        Objchallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                        Objchallan.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                        Objchallan.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                        Objchallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                        Objchallan.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                        Objchallan.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                        Objchallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                        Objchallan.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                        Objchallan.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                        Objchallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                        Objchallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                        Objchallan.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                        Objchallan.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                        Objchallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                        Objchallan.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                        Objchallan.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                        Objchallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                        Objchallan.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                        Objchallan.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                        Objchallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                        Objchallan.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                        Objchallan.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                        Objchallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                        Objchallan.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                        Objchallan.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                        Objchallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                        Objchallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                        Objchallan.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                        Objchallan.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                        Objchallan.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                        // VoucherId is read as a 64-bit value like IM_Id, while most ids here use
                        // Convert.ToInt32, which throws OverflowException for values beyond the
                        // int range and so also ends in the catch.
                        Objchallan.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                        Objchallan.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                        Objchallan.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                        Objchallan.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                        Objchallan.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                        // IM_ChallanIds is copied as raw text; any list of ids it holds is not
                        // split or checked here.
                        Objchallan.ChallanId__IM_ChallanIds =dt["IM_ChallanIds"].ToString();
                        Objchallan.Paid__IM_Paid =dt["IM_Paid"].ToString();
                        Objchallan.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();

                    }
                    // Close here is followed by the Dispose from the using block; the second call
                    // on a reader that is already closed has no further effect.
                    dt.Close();
                    }
                }
                else
                {
                    // Item mode assigns the same field cn, replacing the reference it held before.
                    cn = objCmp.ConnectForReader(0);
                    // Both conditions must hold: rows must belong to master Id and that master's
                    // IM_ItemId must equal ItemId, so a mismatched pair returns a Challan with an
                    // empty item list. This mode reads the order tables, not the challan tables
                    // used in header mode.
                    sSql = "select * from order_master OM ,order_transaction OT  where   OM.IM_Id=OT.IT_Id and   OM.IM_ItemId=@ItemId and   OM.IM_Id=@Id";
                
                     MySqlCommand cmd = new MySqlCommand(sSql, cn);
                    // Parameters are matched by name, so the order of these two Add calls does not
                    // matter.
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd.Parameters.AddWithValue("@Id", Id);

                    using (MySqlDataReader dt = cmd.ExecuteReader())
                    {
                    // Rows are appended in the order the reader returns them; the query has no
                    // ORDER BY, so the list order is the order MySQL produces.
                    while (dt.Read())
                    {
                        // A new object for each row keeps each list entry independent; reusing one
                        // instance would leave every entry pointing at the same line.
                        ChallanTransaction objChallan = new ChallanTransaction();
                        objChallan.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                        objChallan.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                        objChallan.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                        // The item name comes from GetAgentName with the item id, the same lookup
                        // used for the customer and agent ids in header mode.
                        int iTemID = objChallan.ItemId__IT_ItemId;
                        string sItemName = GetAgentName(iTemID).ToString();
                        objChallan.ItemName = sItemName.ToString();

                        objChallan.ItemName = GetAgentName(objChallan.ItemId__IT_ItemId).ToString();
                        // Quantities and rates follow the same NULL rule as the header: an empty
                        // column throws, and the partly built list is discarded together with the
                        // null result.
                        objChallan.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                        objChallan.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                        objChallan.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                        objChallan.RateType__IT_RateType = dt["IT_RateType"].ToString();
                        objChallan.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                        objChallan.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                        objChallan.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                        objChallan.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                        // The column names here, such as IT_Desc_1 and IT_Remarks, differ from the
                        // property suffixes, so the indexer strings, not the property names, have
                        // to match the table.
                        objChallan.Desc1__IT_Desc1 = dt["IT_Desc_1"].ToString();
                        objChallan.Desc2__IT_Desc2 = dt["IT_Desc_2"].ToString();
                        objChallan.Desc3__IT_Desc3 = dt["IT_Desc_3"].ToString();
                        objChallan.Remark1__IT_Remark1 = dt["IT_Remarks"].ToString();
                        objChallan.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                        objChallan.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                        objChallan.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                        objChallan.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                        // RefId is read as a 64-bit value like IT_Id; RefType is copied as text
                        // beside it.
                        objChallan.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                        objChallan.RefType__IT_RefType = dt["IT_RefType"].ToString();
                        // Cleared flags are copied as text without being interpreted.
                        objChallan.Cleared__IT_Cleared = (dt["IT_CLeared"].ToString());
                        objChallan.ManualClear__IT_ManualCLeared = (dt["IT_ManualCLeared"].ToString());
                        // Appending relies on ItemDetail being non-null on a new Challan; a null
                        // list would throw NullReferenceException and send the call to the catch.
                        Objchallan.ItemDetail.Add(objChallan);

                    }
                    dt.Close();
                    }
                }
                // Both branches reach this return; an Id with no matching row yields the default
                // Challan here, not null.
                return Objchallan;
            }
            catch (Exception Ex)
            {
                // The log text joins the runtime class name, the method name from reflection, the
                // exception message and its source, for example "Err ~ ChallanDL ~
                // Read_ChallanNew()  :   " followed by the message. It is stored in the LogMessage
                // field before use.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks the calling thread until it is dismissed, so the log
                // write below waits for the user.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal; on any exception no partly filled Challan is
                // returned, so callers test for null before use.
                return null;

            }

           
        }
    }
}
