/*
 * Reads one purchase invoice from MySQL: the header row, with the customer's account name, and its
 * line rows. Read_Invoice_CALRIVIO copies each header column into a Purchase object, converting
 * column text into numbers, dates and characters, and works out whether the bill counts as
 * received. Read_Transaction_Data_Invoice_Datatable loads the line rows, joined to the vehicle
 * table, into a DataTable supplied by the caller, sorted by serial number. Both methods open their
 * connection through objCmp.ConnectForReader(0) and store it in the shared field cn. On any
 * exception, both build the shared LogMessage, show it in a message box and write it to the
 * exception log.
 */
using System;
using System.Linq;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the header whose IM_Id equals Id. If no row matches, the result is a new
        /// Purchase with default values, not null. A null result means an exception was caught.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_Invoice_CALRIVIO(long Id, string RefType)
        {
            try
            {
                // The connection is stored in the class field cn, which the other method also
                // overwrites. The reader below runs on whatever connection cn holds at that
                // moment.
                cn = objCmp.ConnectForReader(0);
                Purchase oRecord = new Purchase();

                string Qry = "";
                // IM.* brings back every purchase_master column. The CustName alias is the only
                // column that comes from account_master, and it is read into oRecord.CustName
                // further down.
                Qry = "select  IM.*, C.AM_AccName CustName";

                Qry = Qry + "  from purchase_master IM , account_master C ";
                // The comma join with this WHERE test is an inner join. If a header's IM_CustId
                // has no matching AM_AccId, no row comes back and the caller gets a blank
                // Purchase.
                Qry = Qry + " where  IM.IM_CustId = C.AM_AccId ";
                Qry = Qry + "   and  IM.IM_Id=@Id";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // Id is bound as a parameter, not concatenated into the SQL text.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row read overwrites every assigned property. If more than one row matched,
                // the values of the last row remain.
                while (dr.Read())
                {
                    // Every column is turned into a string and then converted. A SQL NULL arrives
                    // as DBNull, whose string form is empty, and Convert.ToInt64("") throws
                    // FormatException. The catch below then returns null for the whole invoice, so
                    // unguarded numeric and date columns must not be NULL.
                    oRecord.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oRecord.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oRecord.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oRecord.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oRecord.Type__IM_Type = dr["IM_Type"].ToString();
                    // For SQL NULL the indexer returns DBNull.Value, not null, so the empty-string
                    // test is the one that skips the column. When it is skipped, TaxTypeId keeps
                    // whatever default a new Purchase holds. The same guard is used for every
                    // optional column below.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "") { oRecord.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString()); }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "") { oRecord.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString()); }
                    oRecord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oRecord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oRecord.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Convert.ToDateTime parses the text that DateTime.ToString produced, and both
                    // steps use the current culture, so the date reads back as it was stored. A
                    // NULL date leaves the property at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { oRecord.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    // Char.Parse needs exactly one character: "Y" parses, but a two-character
                    // value such as "YN" throws. That sends the whole read to the catch, which
                    // returns null.
                    if (dr["IM_CommFlag"] != null && dr["IM_CommFlag"].ToString() != "") { oRecord.CommFlag__IM_CommFlag = Char.Parse(dr["IM_CommFlag"].ToString()); }
                    oRecord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") { oRecord.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    oRecord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "") { oRecord.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    oRecord.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "") { oRecord.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    oRecord.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") { oRecord.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }
                    oRecord.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oRecord.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oRecord.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale has no NULL guard, so a NULL in this column makes the method
                    // return null.
                    oRecord.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oRecord.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oRecord.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oRecord.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName comes from the account_master join alias, not from purchase_master.
                    oRecord.CustName = dr["CustName"].ToString();
                    oRecord.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // Supplier id, sales account and the other ids up to IM_AgentId are converted
                    // without a guard, so each must hold an integer.
                    oRecord.SuppId__IM_SuppId =Convert.ToInt32(dr["IM_SuppId"].ToString());

                    oRecord.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "") { oRecord.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString()); }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "") { oRecord.Tax2AccId__IM_Tax2AccId =Convert.ToInt32(dr["IM_Tax2AccId"].ToString()); }
                    oRecord.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oRecord.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    if (dr["IM_RateListId"] != null && dr["IM_RateListId"].ToString() != "") { oRecord.RateListId__IM_RateListId = Convert.ToInt64(dr["IM_RateListId"].ToString()); }
                    oRecord.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oRecord.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oRecord.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString());
                    oRecord.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oRecord.From__IM_From = dr["IM_From"].ToString();
                    oRecord.To__IM_To = dr["IM_To"].ToString();
                    oRecord.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Transport and delivery fields such as freight and weight are copied as text
                    // with no conversion. A NULL here becomes an empty string, not an error.
                    oRecord.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oRecord.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oRecord.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oRecord.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oRecord.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oRecord.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oRecord.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oRecord.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oRecord.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oRecord.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oRecord.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    oRecord.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oRecord.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage columns are stored as strings, unlike the matching Amt columns,
                    // so a NULL percentage simply becomes "".
                    oRecord.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oRecord.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oRecord.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oRecord.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oRecord.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oRecord.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oRecord.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oRecord.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oRecord.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oRecord.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oRecord.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oRecord.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oRecord.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oRecord.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // The header repeats the same pattern block by block: charges 01–05, then
                    // totals, taxes 01–05, charges 06–10, taxes 06–10 and charges 11–15. Each
                    // block has a desc string, a perc string and a double amount, followed by its
                    // running total column.
                    oRecord.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oRecord.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oRecord.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oRecord.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oRecord.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oRecord.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oRecord.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oRecord.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oRecord.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oRecord.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oRecord.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oRecord.Tax04Perc__IM_Tax04Perc= dr["IM_Tax04Perc"].ToString();
                    oRecord.Tax04Amt__IM_Tax04Amt= Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oRecord.Tax05Desc__IM_Tax05Desc= dr["IM_Tax05Desc"].ToString();
                    oRecord.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oRecord.Tax05Amt__IM_Tax05Amt= Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oRecord.TotalAmt03__IM_TotalAmt03= Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oRecord.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oRecord.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oRecord.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oRecord.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oRecord.Charges07Perc__IM_Charges07Perc= dr["IM_Charges07Perc"].ToString();
                    oRecord.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oRecord.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oRecord.Charges08Perc__IM_Charges08Perc= dr["IM_Charges08Perc"].ToString();
                    oRecord.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oRecord.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oRecord.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oRecord.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oRecord.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oRecord.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oRecord.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oRecord.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // The description properties in this tax block begin with a lowercase "tax",
                    // unlike Tax01Desc–Tax05Desc. Use these names exactly as written.
                    oRecord.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oRecord.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oRecord.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oRecord.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oRecord.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oRecord.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oRecord.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oRecord.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oRecord.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oRecord.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oRecord.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oRecord.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oRecord.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oRecord.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oRecord.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oRecord.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oRecord.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oRecord.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oRecord.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oRecord.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oRecord.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oRecord.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oRecord.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oRecord.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oRecord.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oRecord.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oRecord.Charges14Perc__IM_Charges14Perc= dr["IM_Charges14Perc"].ToString();
                    oRecord.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oRecord.Charges15Desc__IM_Charges15Desc= dr["IM_Charges15Desc"].ToString();
                    oRecord.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oRecord.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oRecord.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are read as stored; nothing here recomputes
                    // them from the totals.
                    oRecord.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oRecord.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oRecord.VchNo__IM_VchNo = dr["IM_VchNo"].ToString();
                    oRecord.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GRAmt"].ToString());
                    if (dr["IM_GRDate"] != null && dr["IM_GRDate"].ToString() != "") { oRecord.GRDate__IM_GRDate = Convert.ToDateTime(dr["IM_GRDate"].ToString()); }
                    oRecord.GrNo__IM_GrNo =dr["IM_GrNo"].ToString();
                    oRecord.CommId__IM_CommId = Convert.ToInt64(dr["IM_CommId"].ToString());
                    oRecord.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    // ReceivedAmount is not read from the row in this method, so it holds whatever
                    // value the Purchase already has. The doubles are compared exactly. For
                    // example, BillAmt 1500 with ReceivedAmount 0 gives "F", and with
                    // ReceivedAmount 1500 gives "T".
                    if (oRecord.BillAmt__IM_BillAmt == oRecord.ReceivedAmount) { oRecord.ReceivedClear = "T"; } else { oRecord.ReceivedClear = "F"; }
                    // This derives the outstanding balance from the same two values. With BillAmt
                    // 1500 and ReceivedAmount 0, PendingAmount is 1500. A ReceivedAmount above
                    // BillAmt gives a negative result.
                    oRecord.PendingAmount = oRecord.BillAmt__IM_BillAmt - oRecord.ReceivedAmount;
                    oRecord.AddInStock__IM_AddInStock= dr["IM_AddInStock"].ToString();
                    // IM_VoucherId and IM_PymtDays are unguarded, so a NULL in either returns null
                    // for the invoice.
                    oRecord.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oRecord.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oRecord.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // A NULL or empty challan id list leaves the property at its default rather
                    // than setting it to "".
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "") { oRecord.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString(); }
                    oRecord.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oRecord.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "") { oRecord.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString()); }
                    oRecord.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "") { oRecord.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString()); }
                    // Chrg1Amt–Chrg9Amt are separate columns from the ChargesNN blocks above, and
                    // each one must be numeric.
                    oRecord.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    oRecord.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    oRecord.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    oRecord.Chrg4Amt__IM_Chrg4Amt= Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    oRecord.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    oRecord.Chrg6Amt__IM_Chrg6Amt= Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    oRecord.Chrg7Amt__IM_Chrg7Amt= Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    oRecord.Chrg8Amt__IM_Chrg8Amt= Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    oRecord.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    oRecord.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "") { oRecord.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString()); }
                    oRecord.ManualCLeared__IM_ManualCLeared = dr["IM_ManualCLeared"].ToString();
                    oRecord.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // RMClear falls back to "F" when the column is NULL or empty. A NULL value
                    // therefore reads the same as an explicit "F".
                    if (dr["IM_RMClear"] != null && dr["IM_RMClear"].ToString() != "") { oRecord.RMClear__IM_RMClear = dr["IM_RMClear"].ToString(); }
                    else
                    {
                        oRecord.RMClear__IM_RMClear = "F";
                    }
                   }

                // The reader is closed only after the loop. It must be closed before cn can run
                // another command.
                dr.Close();
                return oRecord;

            }
            catch (Exception Ex)
            {
                // The message takes the form "Err ~ <runtime type> ~  <method>()  :   <message>
                // Source : <source>". It is stored in the shared LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks the calling thread until the user dismisses it. Only
                // after that is the entry written to the log.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null tells the caller that an exception occurred, as distinct from a missing
                // invoice, which gives an empty Purchase.
                return null;
            }

        }

       
        /// <summary>
        /// Adds the line rows matching Id to dt, ordered by serial number. Errors are reported
        /// through the message box and log, and no exception reaches the caller.
        /// </summary>
        public void Read_Transaction_Data_Invoice_Datatable(ref DataTable dt, long Id)
        {
            try
            {
                // This overwrites the shared cn field, just as the header read does.
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                // V_No is aliased to ItemName, so the rows carry a column named ItemName next to
                // the purchase_transaction columns.
                Qry=" Select IT.*,I.V_No ItemName ";
                
                Qry = Qry+ " from purchase_transaction IT ,vehicle I ";

                // This is an inner join, so any line whose IT_ItemId has no vehicle row is left
                // out of the result.
                Qry = Qry + " WHERE I.V_Id = IT.IT_ItemId";
                    // The lines are matched on IT_Id, the same value the header method compares
                    // with IM_Id.
                    Qry = Qry + " and IT.IT_Id=@Id";
                // Sorting by IT_SRNo returns the lines in their entered serial order. Without it,
                // MySQL gives no guaranteed order.
                Qry = Qry + " order by IT.IT_SRNo ";
                MySql.Data.MySqlClient.MySqlDataAdapter adp = new MySqlDataAdapter(Qry, cn);
                adp.SelectCommand.Parameters.AddWithValue("@Id", Id);
                // Fill opens the connection if it is closed and appends rows to dt, adding any
                // missing columns. Rows already in dt stay, so filling the same table twice
                // duplicates the lines.
                adp.Fill(dt);

            }
            catch (Exception Ex)
            {
                // The message uses the same format as the header read. After the box and log
                // entry, control returns normally and dt keeps its rows.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
