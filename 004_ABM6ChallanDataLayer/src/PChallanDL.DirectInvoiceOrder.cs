/*
 * Reads purchase challan data from MySQL for building a purchase invoice directly from challans.
 * The first method turns a comma-separated list of challan ids into lines, each carrying its
 * ordered and already-invoiced quantities, and keeps only the lines that still have pieces left to
 * invoice. The second method loads one challan header, with its customer and agent names, into a
 * PChallan. Both methods open their reader on the connection stored in the class field cn and
 * close the reader before returning. On any exception they show and log a message and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;


namespace ABM6_Challan.DataLayer 
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Returns the challan lines for one or more challan ids given as a comma-separated string,
        /// such as "12,15". Each line carries the ordered quantity, the challan pieces and the
        /// pieces already invoiced, and a line is returned only while its challan pieces exceed its
        /// invoiced pieces.
        /// </summary>
        public List<ChallanTransaction> Read_Transaction_Data_ForDirectPurInvoiceForLornelio(string Id)
        {
            // Declared outside the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader dt = null;
            try
            {
                // The connection goes into the shared field cn, so the other methods of this
                // partial class use the same field.
                cn = objCmp.ConnectForReader();
                List<ChallanTransaction> oChallanTransaction = new List<ChallanTransaction>(); ;

                // A null or empty Id becomes one empty value, so the query still gets a valid IN
                // list of one placeholder and simply matches no challan.
                string[] idValues = (Id ?? "").Split(',');
                // Builds one named placeholder per id so the values are bound rather than spliced
                // into the SQL, e.g. "12,15" gives "@id0,@id1".
                string idParams = "";
                for (int i = 0; i < idValues.Length; i++)
                {
                    idParams += (i > 0 ? "," : "") + "@id" + i;
                }

                string sqlstr = "  select * from " +
                        "(select  * from purchasechallan_transaction  where IT_Id in (" + idParams + ")  " +
                        "AND IT_MANUALCLEARED != 'T')CT " +
                        "LEFT JOIN " +
                        "  (SELECT SUM(IT_PCS) OrderQty,IT_Id OTId  ,IT_SRNO,IT_ITEMID FROM order_transaction  " +
                        "GROUP BY IT_Id ,IT_SRNO,IT_ITEMID)OT  " +
                        "  ON CT.IT_OrderId = OT.OTId   AND CT.IT_SRNO = OT.IT_SRNO AND CT.IT_ITEMID = OT.IT_ITEMID " +
                        " AND CT.IT_FLAG = 0 left join (select IM_ITEMNAME ITNAME ,IM_ITEMId from items )I on CT.IT_ITEMId = I.IM_ITEMId " +

                        " left join " +
                        " (select sum(IT_pcs) challanpcs ,IT_challanId ,IT_SRNO ITSRNO from purchase_transaction where IT_challanId " +
                        "  in (" + idParams + ") AND IT_FLAG = 0 group by IT_srno,IT_itemId,IT_challanId)" +
                        "IT on CT.IT_Id = IT.IT_ChallanId and CT.IT_SRNO = IT.ITSRNO  ";


                MySqlCommand cmm = new MySqlCommand(sqlstr, cn);
                // The same @idN placeholders appear in both IN lists, so one binding per id serves
                // the challan filter and the IT subquery. IT sums the flag-0 purchase_transaction
                // pieces already invoiced against each challan and serial number.
                for (int i = 0; i < idValues.Length; i++)
                {
                    // Strips spaces and single quotes, so a caller passing " '12' " binds "12".
                    cmm.Parameters.AddWithValue("@id" + i, idValues[i].Trim().Trim('\''));
                }
                dt = cmm.ExecuteReader();
                // Reset at the top of every row so one row's order quantity never carries into the
                // next.
                double QtyOrder;
                while (dt.Read())
                {
                    QtyOrder = 0;
                    ChallanTransaction ChallanTransaction = new ChallanTransaction();
                    // These numeric columns have no NULL guard: a NULL reads as an empty string,
                    // Convert throws, and the catch makes the whole call return null.
                    ChallanTransaction.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    ChallanTransaction.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    ChallanTransaction.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    ChallanTransaction.ItemName = dt["ITNAME"].ToString();
                    ChallanTransaction.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    ChallanTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    ChallanTransaction.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    ChallanTransaction.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    ChallanTransaction.SrNo__IT_SrNo = int.Parse(dt["IT_SRNo"].ToString());
                    ChallanTransaction.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    ChallanTransaction.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    // A SQL NULL comes back as DBNull, whose ToString() is "", so the empty-string
                    // test is what detects a missing OrderQty after the LEFT JOIN.
                    if (dt["OrderQty"] != null && dt["OrderQty"].ToString() != "")
                    {
                        QtyOrder = Convert.ToDouble(dt["OrderQty"].ToString());
                    }
                    else
                    {
                        QtyOrder = 0;
                    }
                    // Pcs is overwritten only with a non-zero order quantity. When there is no
                    // order match, Pcs keeps the value a new ChallanTransaction starts with.
                    if (QtyOrder != 0)
                    {
                        ChallanTransaction.Pcs__IT_Pcs = QtyOrder;
                    }
                    if (dt["IT_Pcs"] != null && dt["IT_Pcs"].ToString() != "")
                    {
                        // The challan's own piece count is carried in the MRP property. The filter
                        // below compares against it.
                        ChallanTransaction.MRP__IT_MRP = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    }
                    if (dt["challanpcs"] != null && dt["challanpcs"].ToString() != "")
                    {
                        // InvQty holds the pieces already invoiced for this challan line. It is
                        // left untouched when no purchase_transaction rows exist.
                        ChallanTransaction.InvQty__IT_InvQty = Convert.ToDouble(dt["challanpcs"].ToString());
                    }
                    // The challan line's IT_Flag value is passed to the caller as text in Extra2.
                    ChallanTransaction.Extra2__IT_Extra2 = dt["IT_Flag"].ToString();

                    // Keeps only lines with pieces still to invoice. For example, challan pcs 10
                    // with 4 invoiced is kept, while 10 with 10 invoiced is dropped.
                    if (ChallanTransaction.MRP__IT_MRP > ChallanTransaction.InvQty__IT_InvQty)
                    {
                        oChallanTransaction.Add(ChallanTransaction);
                    }
                }
                dt.Close();
                // An empty list means no open lines were found, which callers can tell apart from
                // the null returned on error.
                return oChallanTransaction;
            }

            catch (Exception objExp)
            {
                // The reader may already be closed, or never opened if the failure happened
                // earlier, so it is closed only when still open.
                if (dt != null && !dt.IsClosed) dt.Close();
                LogMessage = "Err ~ " + GetType().Name
                                     + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + objExp.Message + " Source : " + objExp.Source;
                // The message box blocks until dismissed, so the exception log is written only
                // after the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result signals failure. Callers must check for it before iterating.
                return null;
            }
        }

        /// <summary>
        /// Loads the purchase challan header whose IM_Id equals Id, together with the customer and
        /// agent account names, into one PChallan. Only Id shapes the query.
        /// </summary>
        public PChallan Read_PurchaeChallan_Order(Int64 Id, int ItemId)
        {
            MySqlDataReader dt = null;
            try
            {
                // Created before the query, so when no row matches the caller receives this blank
                // object rather than null.
                PChallan oChallan = new PChallan();
                cn = objCmp.ConnectForReader();
                // The comma joins act as inner joins. A challan whose customer or agent id has no
                // account_master row yields no row and therefore a blank PChallan. Id is an Int64
                // and is concatenated directly into the WHERE clause.
                string strsql = "Select OM.*,AM.AM_AccName CustName,A.AM_AccName AgentName  ";

                strsql += " From purchasechallan_master OM  ,account_master AM,account_master A ";

                strsql += " where   OM.IM_CustId=AM.AM_AccId and OM.IM_AgentId=A.AM_AccId and    OM.IM_Id=" + Id + " ";
                MySqlCommand cmm = new MySqlCommand(strsql, cn);
                dt = cmm.ExecuteReader();
                // Every column is copied on each pass, so if more than one row came back the last
                // row's values would be the ones returned.
                while (dt.Read())
                {
                    oChallan.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    oChallan.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    oChallan.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    oChallan.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    oChallan.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    oChallan.Type__IM_Type = dt["IM_Type"].ToString();
                    oChallan.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    oChallan.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    oChallan.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    oChallan.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    // Dates are guarded because they may be NULL. The value is formatted and
                    // parsed back with the current culture, and a NULL date leaves the property at
                    // its default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                        oChallan.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    oChallan.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                        oChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    oChallan.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        oChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    oChallan.AONo__IM_AONo = dt["IM_AONo"].ToString();
                    if (dt["IM_AODate"] != null && dt["IM_AODate"].ToString() != "")
                        oChallan.AODate__IM_AODate = Convert.ToDateTime(dt["IM_AODate"].ToString());
                    if (dt["IM_CustRefDate"] != null && dt["IM_CustRefDate"].ToString() != "")
                        oChallan.CustRefDate__IM_CustRefDate = Convert.ToDateTime(dt["IM_CustRefDate"].ToString());
                    oChallan.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        oChallan.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    oChallan.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    oChallan.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    oChallan.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    oChallan.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    // Account ids have no NULL guard: a NULL here throws and the method returns
                    // null.
                    oChallan.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    oChallan.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt["IM_Cust2Id"].ToString());
                    oChallan.CustName = dt["CustName"].ToString();
                    oChallan.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    oChallan.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    oChallan.AgentName =dt["AgentName"].ToString();
                    oChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    oChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    oChallan.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    oChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    oChallan.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    oChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    oChallan.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    oChallan.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    oChallan.From__IM_From = dt["IM_From"].ToString();
                    oChallan.To__IM_To = dt["IM_To"].ToString();
                    oChallan.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    oChallan.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    oChallan.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    oChallan.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    oChallan.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    oChallan.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    oChallan.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    oChallan.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    oChallan.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    oChallan.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    oChallan.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    oChallan.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    oChallan.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // The amounts follow a fixed ladder: TotalAmt01, charges 1–5, TotalAmt02,
                    // taxes 1–5, TotalAmt03, charges 6–10, TotalAmt04, taxes 6–10, TotalAmt05,
                    // charges 11–15, TotalAmt06. Each block is read straight from its stored
                    // column.
                    oChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    oChallan.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    // Percent columns are kept as text, while the matching amount columns are
                    // parsed as double.
                    oChallan.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    oChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    oChallan.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    oChallan.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    oChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    oChallan.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    oChallan.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    oChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    oChallan.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    oChallan.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    oChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    oChallan.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    oChallan.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    oChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    oChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    oChallan.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    oChallan.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    oChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    oChallan.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    oChallan.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    oChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    oChallan.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    oChallan.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    oChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    oChallan.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    oChallan.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    oChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    oChallan.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    oChallan.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    oChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    oChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    oChallan.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    oChallan.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    oChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    oChallan.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    oChallan.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    oChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    oChallan.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    oChallan.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    oChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    oChallan.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    oChallan.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    oChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    oChallan.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    oChallan.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    oChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    oChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    oChallan.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    oChallan.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    oChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    oChallan.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    oChallan.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    oChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    oChallan.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    oChallan.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    oChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    oChallan.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    oChallan.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    oChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    oChallan.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    oChallan.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    oChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    oChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    oChallan.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    oChallan.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    oChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    oChallan.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    oChallan.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    oChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    oChallan.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    oChallan.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    oChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    oChallan.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    oChallan.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    oChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    oChallan.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    oChallan.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    oChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    oChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount come from the stored columns as well. Nothing is
                    // recalculated from the charge or tax blocks.
                    oChallan.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    oChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    oChallan.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, like the challan and order ids, so it holds
                    // values too large for Int32.
                    oChallan.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    oChallan.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    oChallan.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    oChallan.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    oChallan.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as the raw stored text, without splitting or
                    // validation.
                    oChallan.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    oChallan.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    oChallan.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                }
                // The reader is closed here on success. On failure the catch block closes it
                // instead.
                dt.Close();
                return oChallan;
            }
            catch (Exception objExp)
            {
                if (dt != null && !dt.IsClosed) dt.Close();
                LogMessage = "Err ~ " + GetType().Name
                                     + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, which covers a failed connection, a bad conversion
                // or a failed query.
                return null;
            }
        }
    }
}
