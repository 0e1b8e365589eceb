/*
 * Loads one challan header by its id from challan_master into a new Challan and returns it. The
 * query joins account_master twice to add the customer and agent names. It opens a reader
 * connection through objCmp into the shared cn field and binds the id as a parameter. A single
 * read loop then copies every column into the object, parsing numbers and dates from their text,
 * and the reader is closed before returning. Any exception is caught: the reader is closed if
 * open, the message is shown and logged through oGlobal.objLog, and null is returned. Unlike
 * Read_Challan_VALRALIN, it loads no line items, no haste, sales account or city names, and no
 * summed quantity.
 */
using System;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Challan.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns the Challan for header row Id, or null after an error has been shown and logged.
        /// If no row matches, callers get a Challan with default values, so a null check alone
        /// cannot tell a missing challan from one that was found.
        /// </summary>
        public Challan Read_Challan_Order( long Id,int ItemId)
        {
            // The reader is declared outside the try so the catch block can still reach it and
            // close it when a later step throws.
            MySqlDataReader reader = null;
            try
            {
                // The object is built inside the try, so when anything fails a half-filled Challan
                // never reaches the caller, who gets null instead.
                Challan objOrder = new Challan();
                // cn is a field of the class, not a local, so the connection opened here stays on
                // the instance after this method returns.
                cn = objCmp.ConnectForReader();
                // The account master is joined twice, as AM for the customer and A for the agent.
                // Each name gets its own alias so the reader can tell the two AM_AccName columns
                // apart.
                string sql = "Select OM.*,AM.AM_AccName CustName,A.AM_AccName AgentName  ";
                // The tables are listed with commas, so the joins exist only as the equality tests
                // in the WHERE clause below.
                sql = sql + " From challan_master OM  ,account_master AM,account_master A ";
                // These are inner joins. A challan whose customer id or agent id has no account
                // row returns no row at all, and the method then hands back an empty Challan
                // instead of null.
                sql = sql + " where   OM.IM_CustId=AM.AM_AccId and OM.IM_AgentId=A.AM_AccId and    OM.IM_Id=@Id ";
                // The command runs on the connection just stored in cn, so it needs the
                // ConnectForReader call above to have succeeded.
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // The id is bound as a parameter and not pasted into the SQL text.
                // Read_Challan_VALRALIN instead appends its id straight to the string.
                cmd.Parameters.AddWithValue("@Id", Id);
                // The open reader holds the connection until it is closed.
                reader = cmd.ExecuteReader();
                // IM_Id should match at most one row. If several came back, each would overwrite
                // the same object and the last one read would win.
                while (reader.Read())
                {
                    // Numeric columns are read as text and then parsed. A NULL column becomes an
                    // empty string, which Convert rejects with a FormatException. So a single NULL
                    // number makes the whole read fail and return null.
                    objOrder.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    // IM_OrderId has no empty check here. Read_Challan_VALRALIN skips the same
                    // column when it is empty, so a challan with a NULL order id loads there but
                    // makes this method return null.
                    objOrder.OrderId__IM_OrderId = Convert.ToInt64(reader["IM_OrderId"].ToString());
                    objOrder.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objOrder.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objOrder.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    // Text columns are only turned into strings. A NULL becomes an empty string,
                    // so none of these plain copies can throw.
                    objOrder.Type__IM_Type = reader["IM_Type"].ToString();
                    objOrder.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objOrder.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as Int32, while IM_InvoiceNo on the next line is kept
                    // exactly as stored text.
                    objOrder.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    objOrder.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    // A NULL date arrives as DBNull, whose text is empty, so the empty-string test
                    // skips it and the date property keeps its default instead of throwing.
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                        objOrder.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());

                    objOrder.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    // Same guarded pattern as the header date. An empty order date leaves
                    // OrderDate at the default a new Challan holds.
                    if (reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != "")
                        objOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());

                    objOrder.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    // ChallanDate follows the same rule. The challan number just above is copied
                    // as text whether or not the date is present.
                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                        objOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());

                    objOrder.AONo__IM_AONo = reader["IM_AONo"].ToString();
                    // The AO date is guarded like the others, and the AO number above is kept as
                    // text.
                    if (reader["IM_AODate"] != null && reader["IM_AODate"].ToString() != "")
                        objOrder.AODate__IM_AODate = Convert.ToDateTime(reader["IM_AODate"].ToString());

                    // CustRefDate is read before CustRefNo. Column order in the reader does not
                    // matter, because every value is fetched by name.
                    if (reader["IM_CustRefDate"] != null && reader["IM_CustRefDate"].ToString() != "")
                        objOrder.CustRefDate__IM_CustRefDate = Convert.ToDateTime(reader["IM_CustRefDate"].ToString());

                    objOrder.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    // The LR date, like every date in this method, is rebuilt from its text with
                    // the current culture.
                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                        objOrder.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    objOrder.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objOrder.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objOrder.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    objOrder.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    // The customer id here is the same value the join matched against AM_AccId, so
                    // CustName below always belongs to this id.
                    objOrder.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    // IM_Cust2Id is parsed without a guard, and no name is joined for it, so only
                    // the id reaches the object.
                    objOrder.Customer2Id__IM_Cust2Id = Convert.ToInt32(reader["IM_Cust2Id"].ToString());
                    // CustName is the alias set in the SELECT list. Changing that alias without
                    // changing this key makes the indexer throw, and the read returns null.
                    objOrder.CustName = reader["CustName"].ToString();

                    objOrder.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    // Only the party id is stored here. Read_Challan_VALRALIN also fills
                    // PartyNameCustomer through GetAgentName, but this method leaves that property
                    // untouched.
                    objOrder.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    // AgentName is filled before AgentId further down. The order is harmless,
                    // because both values come from the same row.
                    objOrder .AgentName=reader["AgentName"].ToString();
                    // The sales and sales debit account ids are kept as numbers only. No account
                    // name is joined for them in this query.
                    objOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    objOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    // The agent id is the key A was joined on, so AgentName above always belongs
                    // to it.
                    objOrder.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    // The supplier party, supplier, sub-agent and haste ids below are all
                    // unguarded Int32 parses. A NULL in any one of them fails the whole read.
                    objOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    objOrder.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objOrder.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    objOrder.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objOrder.From__IM_From = reader["IM_From"].ToString();
                    objOrder.To__IM_To = reader["IM_To"].ToString();
                    objOrder.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objOrder.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    // Freight, weight, courier and insurance stay as raw text with no numeric
                    // parsing, so any stored value, empty included, is accepted.
                    objOrder.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objOrder.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objOrder.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objOrder.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objOrder.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    // Remarks and notes are free text, each copied into its own numbered property.
                    objOrder.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objOrder.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objOrder.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objOrder.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    objOrder.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    objOrder.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    // Amounts go from the column to text and back to double with the current
                    // culture, so the formatting and the parsing agree. For example, a stored
                    // 1180.5 is turned into text and parsed back to 1180.5.
                    objOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    // From here the columns come in blocks: charges 1–5, TotalAmt02, taxes 1–5,
                    // TotalAmt03, charges 6–10, TotalAmt04, taxes 6–10, TotalAmt05, charges 11–15,
                    // TotalAmt06. Each stored total is copied as it is, and none is worked out
                    // here.
                    objOrder.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    // Percentages stay as text, unlike the amounts next to them, so an empty or
                    // NULL percentage cannot make the read fail.
                    objOrder.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    objOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    objOrder.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objOrder.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objOrder.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    objOrder.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objOrder.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objOrder.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objOrder.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objOrder.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    // TotalAmt02 ends the first charge block. Like every total here, it is not
                    // checked against the amounts before it.
                    objOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    // Tax rows follow the same description, percentage and amount pattern as the
                    // charges. Only the amount is parsed.
                    objOrder.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objOrder.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objOrder.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objOrder.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objOrder.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    objOrder.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    objOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    objOrder.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objOrder.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objOrder.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objOrder.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    // TotalAmt03 ends the first tax block.
                    objOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objOrder.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objOrder.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    objOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    objOrder.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objOrder.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objOrder.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    objOrder.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objOrder.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objOrder.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    objOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objOrder.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objOrder.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    // TotalAmt04 ends the second charge block.
                    objOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    objOrder.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objOrder.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objOrder.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objOrder.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objOrder.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    objOrder.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objOrder.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objOrder.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objOrder.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objOrder.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    // TotalAmt05 ends the second tax block, and the third charge block follows.
                    objOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objOrder.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objOrder.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objOrder.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objOrder.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objOrder.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    objOrder.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objOrder.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objOrder.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objOrder.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objOrder.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    objOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    // TotalAmt06 ends the third charge block.
                    objOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are copied as stored. Unlike
                    // Read_Challan_VALRALIN, this method does not fill PendingAmount.
                    objOrder.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objOrder.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    // AddInStock is kept as the stored text and is not turned into a flag.
                    objOrder.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, like IM_Id and IM_OrderId. The other ids go
                    // through Convert.ToInt32, where a value above Int32.MaxValue throws
                    // OverflowException and fails the whole read.
                    objOrder.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    // Payment days and net payment days are unguarded Int32 parses. An empty value
                    // throws, and the method returns null.
                    objOrder.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objOrder.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader["IM_NetPymtDays"].ToString());
                    // DiscPer has no empty check here, while Read_Challan_VALRALIN guards it. So
                    // an empty discount fails this read only.
                    objOrder.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
                    objOrder.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // ChallanIds is always assigned, even when empty. Read_Challan_VALRALIN leaves
                    // the default in place when it is empty.
                    objOrder.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    // Paid and Cleared are kept as text, so their meaning is left to whoever reads
                    // the Challan.
                    objOrder.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    objOrder.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                }
                // The reader is closed on the success path before returning, which frees the
                // connection for another command.
                reader.Close();
                // If the loop never ran, this is the default Challan made at the top.
                return objOrder;

            }
            catch (Exception ex)
            {
                // The reader is still null when the failure came from connecting or from
                // ExecuteReader itself, so it is checked before closing.
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                // Builds a message such as "Err ~ ChallanDL ~  Read_Challan_Order()  :   <message>
                // Source : <source>". GetType gives the runtime class name, so a subclass running
                // this method would show its own name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                           + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry is written only after the user closes
                // it.
                MessageBox.Show(LogMessage);
                // The log gets the same text that was shown in the dialog, including the runtime
                // class name and the exception source.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null is the only failure signal, so callers must check for it before using the
                // result.
                return null;
            }

        }


    }
}
