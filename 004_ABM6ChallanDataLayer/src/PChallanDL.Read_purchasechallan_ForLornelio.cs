/*
 * Loads one purchase challan header by its Id into a PChallan. A single MySQL query joins the
 * master row to four account_master rows and to the customer's account_detail row for names and
 * city, and left-joins the summed piece count from purchasechallan_transaction. Each column of the
 * result is copied into a matching property, going through its string form. The reader is then
 * closed, and Read_Transaction_Data_Invoice receives the same object by ref to add its transaction
 * data. Any exception along the way is shown to the user, logged, and turned into a null result.
 */
using LorraTor;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Three outcomes are possible. Success returns a filled PChallan. Any thrown exception
        /// returns null. A query with no row returns a default-valued PChallan that has still been
        /// passed through Read_Transaction_Data_Invoice. Callers must treat both null and an
        /// unfilled object as not loaded.
        /// </summary>
        public PChallan Read_purchasechallan_ForLornelio(Int64 Id)
        {
            try
            {
                // The connection is stored in the class field cn rather than a local, and the
                // command below binds to that field. The argument 0 is passed to ConnectForReader
                // as is.
                cn = objCmp.ConnectForReader(0);
                // The object is created before the query, so the same instance is returned even
                // when the read loop never runs.
                PChallan objPChallan = new PChallan();
                string Mysql = "";
                // AM, AM2, AM3, AM4 and AD are inner joins, so the master row is dropped unless
                // IM_CustId, IM_SalesAccId, IM_SuppId and IM_CPartyId each match an account_master
                // row and IM_CustId also matches an account_detail row. The CT subquery aggregates
                // without GROUP BY, so it yields one row. If the challan has no transaction rows,
                // its TotalQty and IT_Id are NULL, the LEFT JOIN finds no match, and TotalQty
                // arrives NULL. Example: IT_PCs values 10, 5 and 2.5 give TotalQty 17.5. Id is an
                // Int64, so only digits and a sign enter the SQL text.
                Mysql = "select * from (select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer, AD.AD_City City from purchasechallan_master IM ," + "account_master AM , account_master AM2, account_master AM3,account_master AM4 ,account_detail AD " + " where  IM.IM_CustId = AD.AD_AccId and " + " IM.IM_CustId = AM.AM_AccId  and " + " IM.IM_SalesAccId = AM2.AM_AccId And " + " IM.IM_SuppId = AM3.AM_AccId and " + " IM.IM_CPartyId = AM4.AM_AccId " + " and IM.IM_Id = " + Id + ") CM LEFT JOIN " + " (select  sum(IT_PCs) TotalQty,IT_Id from purchasechallan_transaction " + " where IT_Id = " + Id + ") CT " + " ON CM.IM_Id = CT.IT_Id ";
                MySqlCommand cmd = new MySqlCommand(Mysql, cn);
                // Columns are read by name below, so a renamed or absent column throws at the
                // first access and sends control straight to the catch.
                var dt = cmd.ExecuteReader();

                // With one matching master row this runs once. If the customer has several
                // account_detail rows, the join returns one row per match. Each pass overwrites
                // the same properties, so the last row read wins.
                while (dt.Read())
                {
                    // Each numeric column is turned into text and parsed back. For example, an
                    // IM_Id of 42 becomes "42" and then 42L. Convert.ToInt32 throws
                    // OverflowException for a value outside the Int32 range, and that also ends in
                    // the catch.
                    objPChallan.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objPChallan.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objPChallan.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objPChallan.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objPChallan.Type__IM_Type = dt["IM_Type"].ToString();
                    objPChallan.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objPChallan.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objPChallan.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // The reader gives DBNull rather than null for a NULL column, and
                    // DBNull.ToString() is empty, so the empty-string test is what skips NULL
                    // dates and leaves the property at its default. Numeric IM_ columns have no such
                    // test: a NULL in any of them throws FormatException and the whole read
                    // returns null.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        // The date text comes from the reader value formatted with the current
                        // culture, and Convert.ToDateTime parses it back with the same culture, so
                        // both ends agree as long as the culture stays the same.
                        objPChallan.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    // Text columns take ToString directly, so a NULL one becomes an empty string
                    // in the property, never null.
                    objPChallan.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objPChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objPChallan.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        objPChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    objPChallan.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objPChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objPChallan.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objPChallan.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objPChallan.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objPChallan.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objPChallan.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objPChallan.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    objPChallan.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objPChallan.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objPChallan.SalesAccName = dt["SalesAccName"].ToString();
                    objPChallan.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    // Int64.Parse and Convert.ToInt64 behave alike on a non-null string, and both
                    // throw FormatException on empty text.
                    objPChallan.OrderId__IM_OrderId = Int64.Parse(dt["IM_OrderId"].ToString());
                    objPChallan.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objPChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objPChallan.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    objPChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objPChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objPChallan.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    // City comes from the account_detail row matched on IM_CustId, not from a
                    // column of purchasechallan_master.
                    objPChallan.City = dt["City"].ToString();
                    objPChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objPChallan.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objPChallan.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objPChallan.From__IM_From = dt["IM_From"].ToString();
                    objPChallan.To__IM_To = dt["IM_To"].ToString();
                    objPChallan.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objPChallan.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objPChallan.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objPChallan.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objPChallan.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objPChallan.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objPChallan.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objPChallan.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objPChallan.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objPChallan.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objPChallan.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objPChallan.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objPChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objPChallan.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    // Every Perc column, for charges and taxes alike, stays raw text and is never
                    // parsed. An empty or non-numeric percentage therefore cannot stop the read.
                    objPChallan.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objPChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objPChallan.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objPChallan.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objPChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objPChallan.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objPChallan.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objPChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objPChallan.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objPChallan.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objPChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objPChallan.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objPChallan.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objPChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    objPChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objPChallan.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objPChallan.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objPChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objPChallan.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objPChallan.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objPChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objPChallan.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objPChallan.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objPChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objPChallan.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objPChallan.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objPChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objPChallan.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objPChallan.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objPChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    objPChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objPChallan.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objPChallan.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objPChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objPChallan.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objPChallan.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objPChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objPChallan.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objPChallan.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objPChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objPChallan.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objPChallan.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objPChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objPChallan.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objPChallan.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objPChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    objPChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    objPChallan.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objPChallan.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objPChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objPChallan.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objPChallan.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objPChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objPChallan.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objPChallan.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objPChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objPChallan.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objPChallan.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objPChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objPChallan.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objPChallan.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objPChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    objPChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objPChallan.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objPChallan.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objPChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objPChallan.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objPChallan.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objPChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objPChallan.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objPChallan.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objPChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objPChallan.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objPChallan.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objPChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objPChallan.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objPChallan.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objPChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objPChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are read as stored, and nothing here
                    // recomputes them from the totals, charges or taxes above.
                    objPChallan.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objPChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // PartyNameCustomer, CustName and SuppName are aliased account names from the
                    // joins. CustName follows IM_CustId and PartyNameCustomer follows IM_CPartyId,
                    // so the two can differ.
                    objPChallan.PartyNameCustomer = dt["PartyNameCustomer"].ToString();
                    objPChallan.CustName = dt["CustName"].ToString();
                    objPChallan.SupplierName = dt["SuppName"].ToString();
                    // TotalQty is the one numeric value guarded against NULL. When the left join
                    // leaves it NULL, its text is empty and the property becomes 0 instead of
                    // throwing.
                    objPChallan.TotalQuntityBill = dt["TotalQty"].ToString() == "" ? 0 : Convert.ToDouble( dt["TotalQty"].ToString());
                    objPChallan.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as Int64 like IM_Id, while the other id columns are
                    // parsed as Int32.
                    objPChallan.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objPChallan.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objPChallan.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    // IM_DiscPer is parsed to double, unlike the Perc text columns above.
                    objPChallan.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    objPChallan.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as one string, and nothing here splits or checks it.
                    objPChallan.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    objPChallan.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objPChallan.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                }

                // Closing the reader before the next call frees the connection, because a
                // MySqlConnection allows only one open data reader at a time.
                dt.Close();
                // The object is passed by ref, so Read_Transaction_Data_Invoice may fill it or
                // replace it. The reference returned is whatever the variable holds afterwards.
                // This call runs even when no master row was read, and anything it throws also
                // lands in the catch below.
                Read_Transaction_Data_Invoice(ref objPChallan, Id);
                return objPChallan;
            }
            catch (Exception e)
            {
                // Example: "Err ~ PChallanDL ~  Read_purchasechallan_ForLornelio()  :   Input
                // string was not in a correct format. Source : mscorlib". GetType() gives the
                // runtime type, so a derived class name appears when the method is called through
                // one.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry on the next
                // line is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned on any failure, so every property already set on the object is
                // discarded rather than handed back partly filled.
                return null;
            }
        }
    }
}
