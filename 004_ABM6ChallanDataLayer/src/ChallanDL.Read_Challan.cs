/*
 * Loads one challan header by its id from MySQL into a Challan object, then has
 * Read_Transaction_Data_Invoice fill in its child lines. The query joins the header to
 * account_master four times, to pick up the customer, agent, haste and sales account names, and to
 * account_detail for the customer's city. It also joins a per-challan sum of pieces from
 * challan_transaction. The class fields cn, objCmp, LogMessage and oGlobal come from the rest of
 * the partial class. Any exception in the read, a conversion or the child read is shown in a
 * message box, logged, and turned into a null return.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns the filled Challan on success and null only when an exception is caught. If no
        /// row matches the id, the loop body never runs, so an unpopulated Challan still goes
        /// through the child read and is returned.
        /// </summary>
        public Challan Read_Challan(Int64 Id)
        {
            // Reading Main Table
            try
            {
                // The connection is kept in the class field cn rather than a local, and the
                // command below runs on it.
                cn = objCmp.ConnectForReader(0);
                // The result object is created before the query runs, so "no matching row" gives a
                // default Challan rather than null.
                Challan lm = new Challan();
                MySqlCommand cmd;
                MySqlDataReader dread;
                string SelectSql = "";

                // Each of the four account_master joins gets its own alias, so CustName,
                // AgentName, HasteName and SalesName can be told apart in the reader. tb.* adds
                // InvQty and IT_Id from the derived table.
                SelectSql = "select  IM.*,tb.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City,F.AM_AccName SalesName  ";
                // These comma joins act as inner joins, so a header row comes back only when every
                // referenced account, the customer's account_detail row and at least one
                // transaction row exist. For example, a challan whose IM_HasteId has no
                // account_master row returns no row at all. If the customer has several
                // account_detail rows, the query returns one row per detail.
                SelectSql = SelectSql + "  from challan_master IM, account_master C, account_master A, account_master H ,  account_detail AD ,account_master F, ";
                // Sums IT_Pcs per challan id. Lines of 10, 5 and 2 pieces give InvQty 17 for that
                // IT_Id.
                SelectSql = SelectSql + " (select sum(IT_Pcs) InvQty,IT_Id from challan_transaction group by IT_Id) tb ";
                SelectSql = SelectSql + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and F.AM_AccId =  IM.IM_SalesAccId and tb.It_Id =  IM.IM_Id";
                // The id is bound as the @Id parameter, not concatenated into the SQL text.
                SelectSql += "  and  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=@Id";

                cmd = new MySqlCommand(SelectSql, cn);
                // AddWithValue takes the parameter type from the Int64 argument.
                cmd.Parameters.AddWithValue("@Id", Id);
                // The using covers only the while loop, and the reader is disposed when the loop
                // ends. Every returned row is read. When the joins give more than one row, each
                // later row overwrites the same properties, so the values of the last row are what
                // remain.
                using (dread = cmd.ExecuteReader())
                while (dread.Read())
                {

                    // Columns are converted through ToString. A SQL NULL comes back as DBNull,
                    // whose string is empty, and Convert.ToInt64("") throws a FormatException. The
                    // catch then turns that into a null return. So every column converted without
                    // a guard must be non-null in the database.
                    lm.Id__IM_Id = Convert.ToInt64(dread["IM_Id"].ToString());
                    lm.MacId__IM_MacId = Convert.ToInt32(dread["IM_MacId"].ToString());
                    lm.RecordId__IM_RecId = Convert.ToInt32(dread["IM_RecId"].ToString());
                    lm.UserId__IM_UserId = Convert.ToInt32(dread["IM_UserId"].ToString());
                    lm.Type__IM_Type = dread["IM_Type"].ToString();
                    // The indexer returns DBNull.Value rather than null for a SQL NULL, so the
                    // empty-string test is the one that skips a missing value. When it is skipped,
                    // OrderId keeps whatever value the new Challan started with.
                    if (dread["IM_OrderId"].ToString() != "" && dread["IM_OrderId"] != null) { lm.OrderId__IM_OrderId = Convert.ToInt64(dread["IM_OrderId"].ToString()); }
                    if (dread["IM_TaxTypeId"] != null && dread["IM_TaxTypeId"].ToString() != "") { lm.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dread["IM_TaxTypeId"].ToString()); }
                    if (dread["IM_InvoiceTypeId"] != null && dread["IM_InvoiceTypeId"].ToString() != "") { lm.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dread["IM_InvoiceTypeId"].ToString()); }
                    lm.Prefix__IM_Prefix = dread["IM_Prefix"].ToString();
                    lm.Suffix__IM_Suffix = dread["IM_Suffix"].ToString();
                    // InvNo is converted without a guard, so a NULL or non-numeric invoice number
                    // fails the whole read.
                    lm.InvNo__IM_InvNo = Convert.ToInt32(dread["IM_InvNo"].ToString());
                    // Dates are turned into text and parsed back with Convert.ToDateTime, which
                    // uses the current culture for both steps. An empty or NULL date is skipped
                    // and the property keeps its initial value.
                    if (dread["IM_Date"] != null && dread["IM_Date"].ToString() != "") { lm.Date__IM_Date = Convert.ToDateTime(dread["IM_Date"].ToString()); }
                    lm.InvoiceNumber__IM_InvoiceNo = dread["IM_InvoiceNo"].ToString();
                    if (dread["IM_EntryDate"] != null && dread["IM_EntryDate"].ToString() != "") { lm.EntryDate__IM_EntryDate = Convert.ToDateTime(dread["IM_EntryDate"].ToString()); }
                    lm.OrderNo__IM_OrderNo = dread["IM_OrderNo"].ToString();
                    if (dread["IM_OrderDate"] != null && dread["IM_OrderDate"].ToString() != "") { lm.OrderDate__IM_OrderDate = Convert.ToDateTime(dread["IM_OrderDate"].ToString()); }
                    lm.ChallanNo__IM_ChallanNo = dread["IM_ChallanNo"].ToString();
                    if (dread["IM_ChallanDate"] != null && dread["IM_ChallanDate"].ToString() != "") { lm.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dread["IM_ChallanDate"].ToString()); }
                    lm.LRNo__IM_LRNo = dread["IM_LRNo"].ToString();
                    if (dread["IM_LRDate"] != null && dread["IM_LRDate"].ToString() != "") { lm.LRDate__IM_LRDate = Convert.ToDateTime(dread["IM_LRDate"].ToString()); }
                    lm.CustRefNo__IM_CustRefNo = dread["IM_CustRefNo"].ToString();
                    lm.OtherRef__IM_OtherRef = dread["IM_OtherRef"].ToString();
                    lm.BaleNo__IM_BaleNo = dread["IM_BaleNo"].ToString();
                    // The bale count, like the account ids below, is converted without a guard and
                    // must hold an integer.
                    lm.NoOFBale__IM_NoOfBale = Convert.ToInt32(dread["IM_NoOfBale"].ToString());
                    lm.CashCredit__IM_CashCredit = dread["IM_CashCredit"].ToString();
                    lm.PartyId__IM_CPartyId = Convert.ToInt32(dread["IM_CPartyId"].ToString());
                    lm.CustomerId__IM_CustId = Convert.ToInt32(dread["IM_CustId"].ToString());
                    // CustName comes from the customer join, while the party name on the next line
                    // needs a separate GetAgentName call using the party id.
                    lm.CustName = dread["CustName"].ToString();
                    lm.PartyNameCustomer=GetAgentName(lm.PartyId__IM_CPartyId);
                    // City comes from the account_detail join on the customer id, not from the
                    // address text stored on the header.
                    lm.City = dread["City"].ToString();
                    lm.CustomerAdd__IM_CustAdd = dread["IM_CustAdd"].ToString();
                    lm.PartyId__IM_CPartyId = Convert.ToInt32(dread["IM_CPartyId"].ToString());
                    lm.SuppId__IM_SuppId = Convert.ToInt32(dread["IM_SuppId"].ToString());
                    lm.SalesAccId__IM_SalesAccId = Convert.ToInt32(dread["IM_SalesAccId"].ToString());
                    if (dread["IM_Tax1AccId"] != null && dread["IM_Tax1AccId"].ToString() != "") { lm.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dread["IM_Tax1AccId"].ToString()); }
                    if (dread["IM_Tax2AccId"] != null && dread["IM_Tax2AccId"].ToString() != "") { lm.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dread["IM_Tax2AccId"].ToString()); }
                    lm.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dread["IM_SalesDrAccId"].ToString());
                    lm.AgentId__IM_AgentId = Convert.ToInt32(dread["IM_AgentId"].ToString());
                    lm.AgentName = dread["AgentName"].ToString();
                    lm.SalesAccName = dread["SalesName"].ToString();
                    lm.SubAgentId__IM_SubAgentId = Convert.ToInt32(dread["IM_SubAgentId"].ToString());
                    lm.HasteId__IM_HasteId = Convert.ToInt32(dread["IM_HasteId"].ToString());
                    lm.HasteName = dread["HasteName"].ToString();
                    lm.TransportName__IM_Transport = dread["IM_Transport"].ToString();
                    lm.From__IM_From = dread["IM_From"].ToString();
                    lm.To__IM_To = dread["IM_To"].ToString();
                    lm.DeliveryAt__IM_DeliveryAt = dread["IM_DeliveryAt"].ToString();
                    lm.Freight__IM_Freight = dread["IM_Freight"].ToString();
                    lm.Weight__IM_Weight = dread["IM_Weight"].ToString();
                    lm.Courier__IM_Courier = dread["IM_Courier"].ToString();
                    lm.Insurance__IM_Insurance = dread["IM_Insurance"].ToString();
                    lm.Rno__IM_RNo = dread["IM_Rno"].ToString();
                    lm.Remarks1__IM_Remarks1 = dread["IM_Remarks1"].ToString();
                    lm.Remarks2__IM_Remarks2 = dread["IM_Remarks2"].ToString();
                    lm.Remarks3__IM_Remarks3 = dread["IM_Remarks3"].ToString();
                    lm.Note1__IM_Note1 = dread["IM_Note1"].ToString();
                    lm.Note2__IM_Note2 = dread["IM_Note2"].ToString();
                    lm.Note3__IM_Note3 = dread["IM_Note3"].ToString();
                    // Amounts are read straight as doubles and the stored totals are taken as they
                    // are; nothing here recomputes them from the charge and tax lines. Percentage
                    // columns are kept as strings and not parsed.
                    lm.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dread["IM_TotalAmt01"].ToString());
                    lm.Charges01Desc__IM_Charges01Desc = dread["IM_Charges01Desc"].ToString();
                    lm.Charges01Perc__IM_Charges01Perc = dread["IM_Charges01Perc"].ToString();
                    // Each charge and tax slot follows the same pattern: the description and
                    // percentage stay as text, and only the amount is converted, so a NULL amount
                    // in any slot throws.
                    lm.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dread["IM_Charges01Amt"].ToString());
                    lm.Charges02Desc__IM_Charges02Desc = dread["IM_Charges02Desc"].ToString();
                    lm.Charges02Perc__IM_Charges02Perc = dread["IM_Charges02Perc"].ToString();
                    lm.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dread["IM_Charges02Amt"].ToString());
                    lm.Charges03Desc__IM_Charges03Desc = dread["IM_Charges03Desc"].ToString();
                    lm.Charges03Perc__IM_Charges03Perc = dread["IM_Charges03Perc"].ToString();
                    lm.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dread["IM_Charges03Amt"].ToString());
                    lm.Charges04Desc__IM_Charges04Desc = dread["IM_Charges04Desc"].ToString();
                    lm.Charges04Perc__IM_Charges04Perc = dread["IM_Charges04Perc"].ToString();
                    lm.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dread["IM_Charges04Amt"].ToString());
                    lm.Charges05Desc__IM_Charges05Desc = dread["IM_Charges05Desc"].ToString();
                    lm.Charges05Perc__IM_Charges05Perc = dread["IM_Charges05Perc"].ToString();
                    lm.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dread["IM_Charges05Amt"].ToString());
                    lm.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dread["IM_TotalAmt02"].ToString());
                    lm.Tax01Desc__IM_Tax01Desc = dread["IM_Tax01Desc"].ToString();
                    lm.Tax01Perc__IM_Tax01Perc = dread["IM_Tax01Perc"].ToString();
                    lm.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dread["IM_Tax01Amt"].ToString());
                    lm.Tax02Desc__IM_Tax02Desc = dread["IM_Tax02Desc"].ToString();
                    lm.Tax02Perc__IM_Tax02Perc = dread["IM_Tax02Perc"].ToString();
                    lm.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dread["IM_Tax02Amt"].ToString());
                    lm.Tax03Des__IM_Tax03Desc = dread["IM_Tax03Desc"].ToString();
                    lm.Tax03Perc__IM_Tax03Perc = dread["IM_Tax03Perc"].ToString();
                    lm.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dread["IM_Tax03Amt"].ToString());
                    lm.Tax04Desc__IM_Tax04Desc = dread["IM_Tax04Desc"].ToString();
                    lm.Tax04Perc__IM_Tax04Perc = dread["IM_Tax04Perc"].ToString();
                    lm.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dread["IM_Tax04Amt"].ToString());
                    lm.Tax05Desc__IM_Tax05Desc = dread["IM_Tax05Desc"].ToString();
                    lm.Tax05Perc__IM_Tax05Perc = dread["IM_Tax05Perc"].ToString();
                    lm.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dread["IM_Tax05Amt"].ToString());
                    // TotalAmt03 is read as stored and not checked against the tax amounts above
                    // it.
                    lm.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dread["IM_TotalAmt03"].ToString());
                    lm.Charges06Desc__IM_Charges06Desc = dread["IM_Charges06Desc"].ToString();
                    lm.Charges06Perc__IM_Charges06Perc = dread["IM_Charges06Perc"].ToString();
                    lm.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dread["IM_Charges06Amt"].ToString());
                    lm.Charges07Desc__IM_Charges07Desc = dread["IM_Charges07Desc"].ToString();
                    lm.Charges07Perc__IM_Charges07Perc = dread["IM_Charges07Perc"].ToString();
                    lm.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dread["IM_Charges07Amt"].ToString());
                    lm.Charges08Desc__IM_Charges08Desc = dread["IM_Charges08Desc"].ToString();
                    lm.Charges08Perc__IM_Charges08Perc = dread["IM_Charges08Perc"].ToString();
                    lm.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dread["IM_Charges08Amt"].ToString());
                    lm.Charges09Desc__IM_Charges09Desc = dread["IM_Charges09Desc"].ToString();
                    lm.Charges09Perc__IM_Charges09Perc = dread["IM_Charges09Perc"].ToString();
                    lm.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dread["IM_Charges09Amt"].ToString());
                    lm.Charges10Desc__IM_Charges10Desc = dread["IM_Charges10Desc"].ToString();
                    lm.Charges10Perc__IM_Charges10Perc = dread["IM_Charges10Perc"].ToString();
                    lm.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dread["IM_Charges10Amt"].ToString());
                    lm.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dread["IM_TotalAmt04"].ToString());
                    lm.tax06Desc__IM_Tax06Desc = dread["IM_Tax06Desc"].ToString();
                    lm.Tax06Perc__IM_Tax06Perc = dread["IM_Tax06Perc"].ToString();
                    lm.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dread["IM_Tax06Amt"].ToString());
                    lm.tax07Desc__IM_Tax07Desc = dread["IM_Tax07Desc"].ToString();
                    lm.Tax07Perc__IM_Tax07Perc = dread["IM_Tax07Perc"].ToString();
                    lm.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dread["IM_Tax07Amt"].ToString());
                    lm.tax08Desc__IM_Tax08Desc = dread["IM_Tax08Desc"].ToString();
                    lm.Tax08Perc__IM_Tax08Perc = dread["IM_Tax08Perc"].ToString();
                    lm.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dread["IM_Tax08Amt"].ToString());
                    lm.tax09Desc__IM_Tax09Desc = dread["IM_Tax09Desc"].ToString();
                    lm.Tax09Perc__IM_Tax09Perc = dread["IM_Tax09Perc"].ToString();
                    lm.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dread["IM_Tax09Amt"].ToString());
                    lm.tax10Desc__IM_Tax10Desc = dread["IM_Tax10Desc"].ToString();
                    lm.Tax10Perc__IM_Tax10Perc = dread["IM_Tax10Perc"].ToString();
                    lm.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dread["IM_Tax10Amt"].ToString());
                    lm.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dread["IM_TotalAmt05"].ToString());
                    lm.Charges11Desc__IM_Charges11Desc = dread["IM_Charges11Desc"].ToString();
                    lm.Charges11Perc__IM_Charges11Perc = dread["IM_Charges11Perc"].ToString();
                    lm.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dread["IM_Charges11Amt"].ToString());
                    lm.Charges12Desc__IM_Charges12Desc = dread["IM_Charges12Desc"].ToString();
                    lm.Charges12Perc__IM_Charges12Perc = dread["IM_Charges12Perc"].ToString();
                    lm.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dread["IM_Charges12Amt"].ToString());
                    lm.Charges13Desc__IM_Charges13Desc = dread["IM_Charges13Desc"].ToString();
                    lm.Charges13Perc__IM_Charges13Perc = dread["IM_Charges13Perc"].ToString();
                    lm.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dread["IM_Charges13Amt"].ToString());
                    lm.Charges14Desc__IM_Charges14Desc = dread["IM_Charges14Desc"].ToString();
                    lm.Charges14Perc__IM_Charges14Perc = dread["IM_Charges14Perc"].ToString();
                    lm.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dread["IM_Charges14Amt"].ToString());
                    lm.Charges15Desc__IM_Charges15Desc = dread["IM_Charges15Desc"].ToString();
                    lm.Charges15Perc__IM_Charges15Perc = dread["IM_Charges15Perc"].ToString();
                    lm.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dread["IM_Charges15Amt"].ToString());
                    lm.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dread["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are read as stored. The bill amount is the
                    // only input to the pending calculation below.
                    lm.RoundOff__IM_RndOff = Convert.ToDouble(dread["IM_RndOff"].ToString());
                    lm.BillAmt__IM_BillAmt = Convert.ToDouble(dread["IM_BillAmt"].ToString());

                    // ReceivedAmount is not set anywhere in this method, so the result depends on
                    // whatever value the new Challan holds. If that is 0, a bill of 1180.00 gives
                    // a pending amount of 1180.00.
                    lm.PendingAmount = lm.BillAmt__IM_BillAmt - lm.ReceivedAmount;

                    lm.AddInStock__IM_AddInStock = dread["IM_AddInStock"].ToString();
                    // The voucher id is converted as Int64 and the payment days as Int32, both
                    // without a guard, so neither column may be NULL.
                    lm.VoucherId__IM_VoucherId = Convert.ToInt64(dread["IM_VoucherId"].ToString());
                    lm.PymtDays__IM_PymtDays = Convert.ToInt32(dread["IM_PymtDays"].ToString());
                    lm.PaymentRemarks__IM_PaymentRemarks = dread["IM_PaymentRemarks"].ToString();
                    // The challan id list is copied as raw text and only when non-empty. Nothing
                    // here splits or checks it.
                    if (dread["IM_ChallanIds"] != null && dread["IM_ChallanIds"].ToString() != "") { lm.ChallanId__IM_ChallanIds = dread["IM_ChallanIds"].ToString(); }
                    lm.Paid__IM_Paid = dread["IM_Paid"].ToString();
                    lm.Cleared__IM_Cleared = dread["IM_Cleared"].ToString();
                    // The discount percentage is parsed as a double only when present. Unlike the
                    // percentage text fields above, this one is stored as a number.
                    if (dread["IM_DiscPer"].ToString() != "" && dread["IM_DiscPer"] != null) { lm.DiscPer__IM_DiscPer = Convert.ToDouble(dread["IM_DiscPer"].ToString()); }
                    lm.RcvdChallan__IM_RcvdChallan = dread["IM_RcvdChallan"].ToString();
                    // InvQty is the summed piece count from the derived table, guarded like the
                    // other optional columns.
                    if (dread["InvQty"] != null && dread["InvQty"].ToString() != "") { lm.InvQty = Convert.ToDouble(dread["InvQty"].ToString()); }
                }
                // Once the header has been read, Read_Transaction_Data_Invoice receives lm by ref
                // along with the same Id to fill in its lines. It runs even when no header row
                // matched.
                dread.Close();
                //------- Reads Child
                Read_Transaction_Data_Invoice(ref lm, Id);

                // Reaching this line means the header read and the child read both finished
                // without an exception.
                return lm;
            }
            catch (Exception EX)
            {
                // The message takes the runtime class name from GetType() and the method name
                // through reflection, followed by the exception's message and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                // The message box is modal and appears before the log is written, so the log entry
                // waits until the user closes it. Callers must be ready for a null result.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }
    }
}
