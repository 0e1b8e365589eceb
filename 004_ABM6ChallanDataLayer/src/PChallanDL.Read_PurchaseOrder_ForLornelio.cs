/*
 * Loads one purchase challan note for the given Id into a Defination.PChallan. One parameterised
 * query joins the purchasechallan_master header row with the customer, sales account, supplier and
 * party names from account_master, the customer's city from account_detail, and a summed piece
 * count from purchasechallan_transaction. Each column is copied into the object, and the same
 * object is then passed by ref to Read_PurchaseChallanTransactionLornelio with the Id so that it
 * can add the lines. The class-level cn and LogMessage fields are shared with the rest of
 * PChallanDL, and every failure is reported through a message box and the exception log.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {

        


        /// <summary>
        /// Reads one purchase challan header by its IM_Id, then its lines. Returns a filled object,
        /// an empty object when no header matches, or null after any exception.
        /// </summary>
        public Defination.PChallan Read_PurchaseOrder_ForLornelio(long Id)
        {
            // The try covers connecting, the header read and the line load, so a failure at any of
            // those steps reaches the same catch.
            try
            {

                // The connection is stored in the shared cn field rather than a local, so the
                // command built below uses it, and any later use of cn in this class sees this
                // same connection.
                cn = objCmp.ConnectForReader(3); //Read Company Detail

                // The object is created before the query runs. That way the header loop fills it,
                // the line load receives it by ref, and a note with no matching header still
                // returns a non-null instance.
                Defination.PChallan objPC = new Defination.PChallan();

                // Replaced in full by the query below. The initial empty value is never executed.
                string strSQL = "";


                // The comma joins are inner joins, so the header comes back only if the customer,
                // its account_detail row, the sales account, the supplier and the party all exist.
                // If any one is missing, the query returns no row.
                strSQL = "select * from (select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, " +
                         "AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer, AD.AD_City City " +
                         "from purchasechallan_master IM ,account_master AM , " +
                         "account_master AM2, account_master AM3,account_master AM4 ,account_detail AD " +
                         " where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId " +
                         " and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId" +
                         " and  IM.IM_CPartyId = AM4.AM_AccId  and IM.IM_Id = @Id) CM " +
                         "LEFT JOIN " +
                         " (select  sum(IT_PCs) TotalQty,IT_Id from purchasechallan_transaction " +
                         " where IT_Id = @Id) CT  ON CM.IM_Id = CT.IT_Id ";



                // If no transaction row has IT_Id equal to Id, SUM returns NULL. TotalQty then
                // arrives as DBNull, prints as "", and is skipped by the empty test, so
                // TotalQuntityBill keeps its default.
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // One parameter binds both @Id occurrences, so the header and the quantity sum
                // always refer to the same note.
                cmd.Parameters.AddWithValue("@Id", Id);
                // The reader runs on cn. If the connection cannot serve it, the exception goes to
                // the catch and the method returns null.
                MySqlDataReader dr = cmd.ExecuteReader();

                // With no matching row the loop never runs and objPC keeps its defaults; the
                // caller gets an empty object, not null. If account_detail has several rows for
                // the customer, each row overwrites the last and the final one wins.
                while (dr.Read())
                {
                    // Values pass through ToString() and back, so numbers are parsed with the
                    // current culture, the same culture ToString() formatted them with.
                    objPC.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // These ids have no empty test, unlike the dates. A NULL IM_MacId prints as
                    // "", and Convert.ToInt32("") throws FormatException, so the whole method
                    // returns null.
                    objPC.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objPC.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objPC.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objPC.Type__IM_Type = dr["IM_Type"].ToString();
                    objPC.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objPC.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // InvNo is parsed as Int32, while Prefix and Suffix stay as text. They are
                    // kept in separate properties and are not combined here.
                    objPC.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL column arrives as DBNull, whose ToString() is empty, so the
                    // empty-string test is what skips NULL dates. The property then keeps its
                    // default.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                        objPC.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    // Text columns take ToString() directly, so a NULL InvoiceNo is stored as ""
                    // and never as null.
                    objPC.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    // Same guard as IM_Date. Without it, an empty EntryDate would make
                    // Convert.ToDateTime throw and fail the read.
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    objPC.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    // OrderNo is text, and the numeric order link is read separately from
                    // IM_OrderId as a long.
                    objPC.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    // OrderDate, ChallanDate and LRDate are each optional in the same way. Any of
                    // them left NULL keeps the property's default value.
                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                        objPC.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    // ChallanNo is kept as a string, so leading zeros or letters in it survive the
                    // read.
                    objPC.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString(); ;
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                        objPC.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    // LRNo is text and is paired with the guarded LRDate on the next lines.
                    objPC.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                        objPC.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    // Reference and bale fields are plain text, so any value, including NULL,
                    // loads without error.
                    objPC.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objPC.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objPC.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The bale count is read without an empty test, so a NULL here fails the whole
                    // read.
                    objPC.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objPC.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // IM_CPartyId is also the join key to AM4, so this id and PartyNameCustomer
                    // below always describe the same account.
                    objPC.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // Comes from AM2, matched on IM_SalesAccId, the same id stored a few lines
                    // below.
                    objPC.SalesAccName = dr["SalesAccName"].ToString();
                    // IM_CustId is joined to both AM and AD, so CustName and City belong to this
                    // customer id.
                    objPC.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // The order and voucher ids are 64-bit, like IM_Id; the other ids here are
                    // read as Int32, so larger values would not convert.
                    objPC.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());
                    // The customer address is the copy stored on the note itself, not one read
                    // from account_detail.
                    objPC.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // IM_SPartyId is not joined in the query. Any stored value loads, even one
                    // with no matching account.
                    objPC.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // IM_SuppId is joined to AM3, and that row supplies SupplierName.
                    objPC.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objPC.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    // The debit account, agent, sub-agent and haste ids are not joined either.
                    // They are copied as Int32 with no lookup.
                    objPC.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objPC.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // City is taken from the account_detail row matched on IM_CustId.
                    objPC.City = dr["City"].ToString();
                    objPC.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objPC.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // Transport, route and delivery fields are free text copied as stored.
                    objPC.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objPC.From__IM_From = dr["IM_From"].ToString();
                    objPC.To__IM_To = dr["IM_To"].ToString();
                    objPC.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight and weight are kept as strings, so they are not parsed or checked as
                    // numbers here.
                    objPC.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objPC.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    // Courier and insurance are also text, and they load without error when NULL.
                    objPC.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objPC.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    // Rno and the remark and note fields are plain text and are never parsed.
                    objPC.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objPC.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objPC.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objPC.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objPC.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objPC.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objPC.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objPC.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objPC.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentages are kept as text, unlike the amounts, so no numeric conversion
                    // happens for them here.
                    objPC.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    // A charge slot is three columns: a description, a percent kept as text, and
                    // an amount as a double. A NULL amount throws, but a NULL description or
                    // percent becomes "".
                    objPC.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objPC.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objPC.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objPC.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objPC.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objPC.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objPC.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objPC.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objPC.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objPC.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objPC.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objPC.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objPC.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // The header has fifteen charge slots and ten tax slots, read in groups of
                    // five, with a running total column (TotalAmt01 to TotalAmt06) between groups.
                    // The totals are only copied here and are not recomputed from the slots.
                    objPC.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objPC.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objPC.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    // Tax slots use the same layout as charge slots: description, percent text and
                    // amount.
                    objPC.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objPC.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objPC.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objPC.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objPC.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objPC.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objPC.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objPC.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objPC.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objPC.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objPC.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objPC.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objPC.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    // TotalAmt03 follows the first five tax slots, before charges 06 to 10.
                    objPC.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objPC.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objPC.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objPC.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objPC.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objPC.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objPC.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objPC.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objPC.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objPC.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objPC.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objPC.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objPC.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objPC.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objPC.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objPC.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    // TotalAmt04 follows charges 06 to 10, before taxes 06 to 10.
                    objPC.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objPC.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objPC.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objPC.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objPC.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objPC.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objPC.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objPC.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objPC.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objPC.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objPC.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objPC.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objPC.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objPC.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objPC.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objPC.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    // TotalAmt05 follows taxes 06 to 10, before charges 11 to 15.
                    objPC.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objPC.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objPC.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objPC.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objPC.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objPC.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objPC.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objPC.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objPC.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objPC.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objPC.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objPC.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objPC.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objPC.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objPC.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objPC.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    // TotalAmt06 closes the last group of charges.
                    objPC.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are copied as stored. No arithmetic links them
                    // to the totals in this method.
                    objPC.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objPC.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // PartyNameCustomer, CustName and SuppName are the aliases given to AM4, AM
                    // and AM3 in the select list.
                    objPC.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    objPC.CustName = dr["CustName"].ToString();
                    objPC.SupplierName = dr["SuppName"].ToString();
                    // This is the sum of IT_PCs over this note's lines only, because the subquery
                    // filters on the same @Id.
                    if (dr["TotalQty"].ToString() != "")
                        objPC.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    // AddInStock is kept as text, and no conversion is applied to it.
                    objPC.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId has no empty test, so a NULL voucher id fails the read.
                    objPC.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    // The payment-day counts are Int32 and unguarded, so each one must hold a
                    // whole number.
                    objPC.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objPC.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    objPC.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    objPC.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is stored as one string, and any list it holds is not split
                    // here.
                    objPC.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    // Paid and Cleared are text flags copied without interpretation.
                    objPC.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objPC.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();                    
                }
                // MySql.Data allows only one open reader per connection, so the reader must be
                // closed before the line load issues more commands.
                dr.Close();


                // This runs even when no header row matched, so lines can be loaded into an
                // otherwise empty note.
                Read_PurchaseChallanTransactionLornelio(ref objPC ,Id);

                // This is reached only if the line load did not throw. objPC then holds the header
                // fields, when a header matched, plus whatever the line load added.
                return objPC;
            }
            catch (Exception ex)
            {

                // This gives, for example, "Err ~ PChallanDL ~  Read_PurchaseOrder_ForLornelio()  :
                // <message> Source : <source>". The type name comes from the runtime type of this.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until dismissed, so the log write below happens only
                // after the user closes it.
                MessageBox.Show(LogMessage);
                // An exception from MessageBox.Show or from this log write is not caught here. It
                // leaves the method instead of returning null.
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, since every failure in the query, parsing or line
                // load ends here.
                return null;
            }
        }
        
    }
}
