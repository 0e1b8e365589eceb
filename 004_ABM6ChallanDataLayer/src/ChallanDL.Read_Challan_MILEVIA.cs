/*
 * Loads one challan by its numeric id for the MILEVIA variant. A single joined query fills a
 * Challan object from several sources: the challan_master header, the customer, agent and haste
 * names from account_master, the customer city, and the summed transaction quantities. For each
 * header row it also calls Read_RcvdMTrs_MILEVIA to get the metres recorded in stock_reference
 * against that challan and the distinct invoice numbers involved, then passes the object to
 * Read_Transaction_Data_Invoice_MILEVIA. Both methods reassign the shared class field cn before
 * querying. Failures are shown in a message box, written to the exception log and returned as 0 or
 * null rather than thrown.
 */
using ABM6_Challan.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns the total SR_Mtrs of stock_reference rows whose Sr_RefId equals Id and
        /// Sr_RefType equals Flag, and writes the comma-joined distinct SR_InvNo values of those
        /// rows into JobOutNo. The query aggregates without GROUP BY, so it yields exactly one row
        /// even when nothing matches; both columns are then NULL, the result is 0 and JobOutNo
        /// keeps whatever the caller passed in. For example, rows of 12.5 and 7.5 metres on
        /// invoices A1 and A2 give 20 and "A1,A2".
        /// </summary>
        public double Read_RcvdMTrs_MILEVIA(long Id, string Flag, ref string JobOutNo)
        {
            try
            {
                // This runs while Read_Challan_MILEVIA still has its reader open, and
                // Connector/NET allows only one open reader per connection, so this query cannot
                // use the connection holding that reader. The call here passes 2, unlike the
                // no-argument call in Read_Challan_MILEVIA, and the assignment replaces the cn
                // value that method set.
                cn = objCmp.ConnectForReader(2);
                double Mtrs = 0;

                string sql = "select sum(SR_Mtrs) Mtrs,group_concat(distinct(SR_InvNo)) JobOutNo ";
                // Id is a long, so concatenating it puts only a number into the SQL text; the
                // string Flag goes in as the @Flag parameter instead.
                sql += " from stock_reference where Sr_RefId = " + Id + " and Sr_RefType = @Flag ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // A null Flag is sent as an empty string, so the comparison is never made against
                // NULL, which would match no row at all.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // A reader returns DBNull for a NULL column, and its ToString() is "", so the
                    // empty-string test is what skips the NULL sum of the no-match case.
                    if (dt["Mtrs"] != null && dt["Mtrs"].ToString() != "") Mtrs = Convert.ToDouble(dt["Mtrs"].ToString());
                    // The concatenated numbers are assigned only when non-empty, so on no match
                    // the caller's JobOutNo survives. MySQL cuts group_concat output at its
                    // group_concat_max_len setting.
                    if (dt["JobOutNo"] != null && dt["JobOutNo"].ToString() != "") JobOutNo = dt["JobOutNo"].ToString();
                }
                dt.Close();
                // The reader is closed before returning so the connection is free for the next
                // reader opened on it.
                return Mtrs;
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <runtime type name> ~  <method name>()  :
                // <message> Source : <source>", and the same text is shown to the user before it
                // is logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure returns 0, the same value as a query that matched nothing; JobOutNo is
                // left as it was at the moment of failure.
                return 0;
            }
        }

        /// <summary>
        /// Returns a Challan built from the header with id Id, or null if any step throws. All
        /// joins are inner joins, so a row is missing when there is no such id or when the
        /// customer, agent, haste or customer account_detail row is absent. In that case the loop
        /// body never runs, and a default-constructed Challan is still passed on and returned
        /// rather than null.
        /// </summary>
        public Challan Read_Challan_MILEVIA(long Id)
        {
            // The reader is declared outside the try so the catch block can close it if an
            // exception leaves it open.
            MySqlDataReader dt = null;
            try
            {
                // The reader opened on this connection stays open through the whole loop,
                // including the nested stock lookup.
                cn = objCmp.ConnectForReader();
                Challan Ch = new Challan();

                string sql = "";

                // IM.* and TB.* pull every header column plus the Mtrs and Pts sums. The three
                // account_master aliases give the customer, agent and haste names, and
                // account_detail supplies the customer's city.
                sql = "select  IM.*,TB.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";

                sql += "  from challan_master IM, account_master C, account_master A, account_master H ,  account_detail AD , ";
                // The derived table sums every transaction line of the challan into one row. With
                // no lines the sums are NULL, so the totals below keep their Challan defaults.
                sql += "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pts) Pts from challan_transaction where It_Id = " + Id + ") Tb  ";
                // The comma joins combined with these WHERE conditions act as inner joins. If the
                // customer has several account_detail rows, the query returns one row per detail
                // and the loop below overwrites Ch each time. The last row wins, and
                // Read_RcvdMTrs_MILEVIA runs once per row.
                sql += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                sql += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id + "";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // Columns converted without a guard must be non-NULL: DBNull.ToString() is "",
                    // Convert.ToInt32("") throws FormatException, and the catch then makes the
                    // whole method return null. Columns wrapped in a null-or-empty test instead
                    // leave the Challan field at its default when NULL.
                    Ch.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    Ch.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    Ch.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    Ch.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    Ch.Type__IM_Type = dt["IM_Type"].ToString();
                    if (dt["IM_OrderId"].ToString() != "" && dt["IM_OrderId"] != null) Ch.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "") Ch.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "") Ch.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    Ch.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    Ch.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    Ch.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // Dates are read as text and parsed back with Convert.ToDateTime. Both
                    // ToString and the parse use the current culture, so the round trip holds as
                    // long as that culture stays the same.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "") Ch.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    Ch.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "") Ch.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    Ch.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "") Ch.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    Ch.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "") Ch.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    Ch.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "") Ch.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    Ch.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    Ch.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    Ch.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    Ch.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    Ch.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    Ch.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Ch.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    Ch.CustName = dt["CustName"].ToString();
                    Ch.City = dt["City"].ToString();
                    Ch.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    Ch.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Ch.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    Ch.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "") Ch.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "") Ch.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    Ch.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    Ch.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    Ch.AgentName = dt["AgentName"].ToString();
                    Ch.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    Ch.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    Ch.HasteName = dt["HasteName"].ToString();
                    Ch.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    Ch.From__IM_From = dt["IM_From"].ToString();
                    Ch.To__IM_To = dt["IM_To"].ToString();
                    Ch.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    Ch.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    Ch.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    Ch.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    Ch.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    Ch.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    Ch.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    Ch.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    Ch.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    Ch.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    Ch.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    Ch.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // Amounts are parsed from their text form with the current culture, while the
                    // Perc columns beside them are kept as raw strings.
                    Ch.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    Ch.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    Ch.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    Ch.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    Ch.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    Ch.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    Ch.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    Ch.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    Ch.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    Ch.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    Ch.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    Ch.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    Ch.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    Ch.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    Ch.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    Ch.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    Ch.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    Ch.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    Ch.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    Ch.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    Ch.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    Ch.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    Ch.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    Ch.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    Ch.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    Ch.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    Ch.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    Ch.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    Ch.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    Ch.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    Ch.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    Ch.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    Ch.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    Ch.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    Ch.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    Ch.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    Ch.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    Ch.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    Ch.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    Ch.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    Ch.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    Ch.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    Ch.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    Ch.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    Ch.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    Ch.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    Ch.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    Ch.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    Ch.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    Ch.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    Ch.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    Ch.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    Ch.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    Ch.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    Ch.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    Ch.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    Ch.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    Ch.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    Ch.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    Ch.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    Ch.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    Ch.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    Ch.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    Ch.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    Ch.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    Ch.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    Ch.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    Ch.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    Ch.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    Ch.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    Ch.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    Ch.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    Ch.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    Ch.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    Ch.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    Ch.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    Ch.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    Ch.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    Ch.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    Ch.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    Ch.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    Ch.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    Ch.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // TotalQty takes the summed IT_Mtrs of this challan's transaction lines from
                    // the Tb derived table.
                    if (dt["Mtrs"] != null && dt["Mtrs"].ToString() != "") Ch.TotalQty = Convert.ToDouble(dt["Mtrs"].ToString());
                    // JobOutNo starts empty so that, when no stock_reference row matches, Note3
                    // ends up "" rather than carrying old text.
                    string JobOutNo = "";
                    // The challan prefix is passed as the reference type. Received metres are
                    // therefore counted only from stock_reference rows whose Sr_RefType equals
                    // IM_Prefix and whose Sr_RefId equals this challan's id. This nested query
                    // runs while dt is still open.
                    Ch.RcvdQty = Read_RcvdMTrs_MILEVIA(Ch.Id__IM_Id, Ch.Prefix__IM_Prefix, ref JobOutNo);
                    // The Note3 value read from IM_Note3 above is replaced here by the invoice
                    // numbers found in stock_reference, e.g. "A1,A2", or by an empty string when
                    // nothing matches.
                    Ch.Note3__IM_Note3 = JobOutNo;
                    // ReceivedAmount is not read anywhere in this method, so it holds whatever the
                    // new Challan started with. For example, a BillAmt of 1500 and a
                    // ReceivedAmount of 200 give a PendingAmount of 1300.
                    Ch.PendingAmount = Ch.BillAmt__IM_BillAmt - Ch.ReceivedAmount;
                    Ch.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    Ch.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    Ch.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    Ch.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as text only when non-NULL and non-empty; otherwise
                    // the field keeps its Challan default.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "") Ch.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    Ch.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    Ch.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    if (dt["IM_DiscPer"].ToString() != "" && dt["IM_DiscPer"] != null) Ch.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    // The summed IT_Pts from Tb goes into Ch.Mtrs, while the summed IT_Mtrs went
                    // into TotalQty above.
                    if (dt["Pts"] != null && dt["Pts"].ToString() != "") Ch.Mtrs = Convert.ToDouble(dt["Pts"].ToString());
                }
                // The reader is closed before the transaction lines are loaded, so no reader from
                // this query stays open during that call.
                dt.Close();

                // Ch is passed by ref with the same Id, and this call runs even when the header
                // query returned no row. Any exception that escapes it is caught below, and the
                // method then returns null.
                Read_Transaction_Data_Invoice_MILEVIA(ref Ch, Id);
                return Ch;
            }
            catch (Exception ex)
            {
                // The reader may already be closed if the failure came after the loop, hence the
                // IsClosed check before closing it.
                if (dt != null && !dt.IsClosed) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on any failure, whereas a challan the query cannot find yields
                // a default Challan, as described above.
                return null;
            }
        }
    }
}
