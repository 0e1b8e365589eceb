/*
 * Loads one jobwork master record, chosen by its id and limited to suffix 'P1', into a new Jobwork
 * object, together with quantity totals summed from its transaction lines. A single SQL statement
 * inner-joins the master row to its account and item rows, then left-joins per-id sums from
 * jobwork_transaction. The reader's columns are copied one by one into the result. If no row
 * matches, the caller gets an object holding only default values; if reading or converting fails,
 * the error is shown, logged and null is returned instead.
 */
using System;
using System.Linq;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        ///  Purpose : READ RECORD FROM using PK_ID NUMBER
        /// </summary>
        public ABM6_Invoice.Defination.Jobwork Read_JobworkInNew_MST(Int64 Id)
        {
            // Declared outside the try so that the catch block can still see the reader and close
            // it after a failure part-way through reading.
            MySql.Data.MySqlClient.MySqlDataReader rdr = null;
            try
            {
                // cn is not declared in this method, so it is state of the class; the connection
                // assigned here is the one the command below runs on.
                cn = objCmp.ConnectForReader(0);
                string SQLCmd = "";

                // Created before the query runs, so a query that returns no rows still yields this
                // default-valued object rather than null.
                ABM6_Invoice.Defination.Jobwork recData = new ABM6_Invoice.Defination.Jobwork();
                // The outer select keeps every column of the inner master query (A.*) and adds the
                // seven transaction totals; IfNull turns a missing total into 0, so a master row
                // with no transaction lines still reads as zero quantities instead of NULL.
                SQLCmd += "select A.*,IfNull(TB.totalQty,0)totalQty,IfNull(TB.RcvdPcs,0)RcvdPcs,IfNull(TB.DamagedPcs,0)DamagedPcs,IfNull(TB.SortedPcs,0)SortedPcs,IfNull(TB.TotalPcs,0)TotalPcs,IfNull(TB.InvQty,0)InvQty,IfNull(TB.TotalRoundOff,0)TotalRoundOff";
                SQLCmd += "  from (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,I.IM_ItemName ItemName  ";
                // These are inner joins, so the master row comes back only when its customer,
                // supplier, customer detail, sales account and item rows all exist; if any one is
                // missing, no row is returned and the empty default object is the result.
                SQLCmd += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D,items I ";
                SQLCmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // The name read as AgentName below comes from the items table, matched on
                // IM_AgentId against IM_ItemId.
                SQLCmd += " and M.IM_SalesAccId = D.AM_AccID  and M.IM_AgentId = I.IM_ItemId";
                // The id is filtered by parameter, but the suffix is fixed in the text: a master
                // row with IM_Id 42 and suffix 'P2' gives no row, so Read_JobworkInNew_MST(42)
                // returns the empty object.
                SQLCmd += " and M.IM_Id  = @Id  and IM_Suffix = 'P1') A LEFT JOIN";
                // The grouped subquery makes one row of sums per IT_Id in jobwork_transaction, and
                // the LEFT JOIN picks the row whose IT_Id equals the master id. For example, three
                // lines for id 42 with IT_pcs 10, 5 and 0 give totalQty 15; with no lines the join
                // yields NULLs, which IfNull above turns into 0.
                SQLCmd += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id  from jobwork_transaction group by IT_ID) TB  ON  TB.IT_Id = A.IM_Id";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SQLCmd, cn);
                // The id goes in as a bound parameter rather than being pasted into the SQL text.
                cmd.Parameters.AddWithValue("@Id", Id);

                rdr = cmd.ExecuteReader();
                // Each row read overwrites every property, so if the joins produce more than one
                // row (for example several account_detail rows for one customer), the values of
                // the last row read are the ones returned.
                while (rdr.Read())
                {
                    recData.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
                    recData.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());
                    recData.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                    recData.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                    recData.Type__IM_Type = rdr["IM_Type"].ToString();
                    recData.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    recData.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    recData.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());
                    // The indexer returns DBNull.Value for a NULL column, and its ToString is an
                    // empty string, so the comparison with "" is the check that leaves a NULL date
                    // at the property's default instead of making Convert.ToDateTime throw.
                    if (rdr["IM_Date"] != null && rdr["IM_Date"].ToString() != "")
                    {
                        // The date is written to text and parsed back under the current culture,
                        // so both steps use the same format.
                        recData.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());
                    }
                    // Text columns have no guard because a NULL becomes an empty string here, not
                    // an error.
                    recData.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();
                    if (rdr["IM_EntryDate"] != null && rdr["IM_EntryDate"].ToString() != "")
                    {
                        recData.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());
                    }
                    recData.OrderNo__IM_OrderNo = rdr["IM_OrderNo"].ToString();
                    recData.ChallanNo__IM_ChallanNo = rdr["IM_ChallanNo"].ToString();
                    if (rdr["IM_ChallanDate"] != null && rdr["IM_ChallanDate"].ToString() != "")
                    {
                        recData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString());
                    }
                    recData.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();
                    if (rdr["IM_LRDate"] != null && rdr["IM_LRDate"].ToString() != "")
                    {
                        recData.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());
                    }
                    recData.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();
                    recData.OtherRef__IM_OtherRef = rdr["IM_OtherRef"].ToString();
                    recData.BaleNo__IM_BaleNo = rdr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 act the same on these digit strings; both
                    // throw on an empty or non-numeric value.
                    recData.NoOFBale__IM_NoOfBale = int.Parse(rdr["IM_NoOfBale"].ToString());
                    recData.CashCredit__IM_CashCredit = rdr["IM_CashCredit"].ToString();
                    recData.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
                    recData.CustomerAdd__IM_CustAdd = rdr["IM_CustAdd"].ToString();
                    recData.CustomerId__IM_CustId = int.Parse(rdr["IM_CustId"].ToString());
                    // The customer's name arrives under the alias WorkerName, taken from
                    // account_master A through IM_CustId.
                    recData.CustName = rdr["WorkerName"].ToString();
                    recData.AgentId__IM_AgentId = int.Parse(rdr["IM_AgentId"].ToString());
                    recData.AgentName = rdr["ItemName"].ToString();
                    recData.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdr["IM_SPartyId"].ToString());
                    recData.SalesAccName = rdr["SalesAcc"].ToString();
                    recData.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());
                    recData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
                    recData.SuppId__IM_SuppId = Convert.ToInt32(rdr["IM_SuppId"].ToString());
                    recData.SuppName = rdr["SuppName"].ToString();
                    recData.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
                    recData.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
                    recData.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    recData.From__IM_From = rdr["IM_From"].ToString();
                    recData.To__IM_To = rdr["IM_To"].ToString();
                    recData.DeliveryAt__IM_DeliveryAt = rdr["IM_DeliveryAt"].ToString();
                    recData.Freight__IM_Freight = rdr["IM_Freight"].ToString();
                    recData.Weight__IM_Weight = rdr["IM_Weight"].ToString();
                    recData.Courier__IM_Courier = rdr["IM_Courier"].ToString();
                    recData.Insurance__IM_Insurance = rdr["IM_Insurance"].ToString();
                    recData.Rno__IM_RNo = rdr["IM_Rno"].ToString();
                    recData.Remarks1__IM_Remarks1 = rdr["IM_Remarks1"].ToString();
                    recData.Remarks2__IM_Remarks2 = rdr["IM_Remarks2"].ToString();
                    recData.Remarks3__IM_Remarks3 = rdr["IM_Remarks3"].ToString();
                    recData.Note1__IM_Note1 = rdr["IM_Note1"].ToString();
                    recData.Note2__IM_Note2 = rdr["IM_Note2"].ToString();
                    recData.Note3__IM_Note3 = rdr["IM_Note3"].ToString();
                    // Totals and amounts are read as doubles, while the matching Desc and Perc
                    // columns stay strings, so a percentage comes back as text and is never parsed
                    // here.
                    recData.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdr["IM_TotalAmt01"].ToString());
                    recData.Charges01Desc__IM_Charges01Desc = rdr["IM_Charges01Desc"].ToString();
                    // Because percentages are kept as strings, a NULL percentage becomes an empty
                    // string without throwing, unlike the Amt column next to it.
                    recData.Charges01Perc__IM_Charges01Perc = rdr["IM_Charges01Perc"].ToString();
                    recData.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdr["IM_Charges01Amt"].ToString());
                    recData.Charges02Desc__IM_Charges02Desc = rdr["IM_Charges02Desc"].ToString();
                    recData.Charges02Perc__IM_Charges02Perc = rdr["IM_Charges02Perc"].ToString();
                    recData.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdr["IM_Charges02Amt"].ToString());
                    recData.Charges03Desc__IM_Charges03Desc = rdr["IM_Charges03Desc"].ToString();
                    recData.Charges03Perc__IM_Charges03Perc = rdr["IM_Charges03Perc"].ToString();
                    recData.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdr["IM_Charges03Amt"].ToString());
                    recData.Charges04Desc__IM_Charges04Desc = rdr["IM_Charges04Desc"].ToString();
                    recData.Charges04Perc__IM_Charges04Perc = rdr["IM_Charges04Perc"].ToString();
                    recData.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdr["IM_Charges04Amt"].ToString());
                    recData.Charges05Desc__IM_Charges05Desc = rdr["IM_Charges05Desc"].ToString();
                    recData.Charges05Perc__IM_Charges05Perc = rdr["IM_Charges05Perc"].ToString();
                    recData.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdr["IM_Charges05Amt"].ToString());
                    recData.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdr["IM_TotalAmt02"].ToString());
                    recData.Tax01Desc__IM_Tax01Desc = rdr["IM_Tax01Desc"].ToString();
                    recData.Tax01Perc__IM_Tax01Perc = rdr["IM_Tax01Perc"].ToString();
                    recData.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdr["IM_Tax01Amt"].ToString());
                    recData.Tax02Desc__IM_Tax02Desc = rdr["IM_Tax02Desc"].ToString();
                    recData.Tax02Perc__IM_Tax02Perc = rdr["IM_Tax02Perc"].ToString();
                    recData.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdr["IM_Tax02Amt"].ToString());
                    recData.Tax03Des__IM_Tax03Desc = rdr["IM_Tax03Desc"].ToString();
                    recData.Tax03Perc__IM_Tax03Perc = rdr["IM_Tax03Perc"].ToString();
                    recData.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdr["IM_Tax03Amt"].ToString());
                    recData.Tax04Desc__IM_Tax04Desc = rdr["IM_Tax04Desc"].ToString();
                    recData.Tax04Perc__IM_Tax04Perc = rdr["IM_Tax04Perc"].ToString();
                    recData.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdr["IM_Tax04Amt"].ToString());
                    recData.Tax05Desc__IM_Tax05Desc = rdr["IM_Tax05Desc"].ToString();
                    recData.Tax05Perc__IM_Tax05Perc = rdr["IM_Tax05Perc"].ToString();
                    recData.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdr["IM_Tax05Amt"].ToString());
                    recData.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdr["IM_TotalAmt03"].ToString());
                    recData.Charges06Desc__IM_Charges06Desc = rdr["IM_Charges06Desc"].ToString();
                    recData.Charges06Perc__IM_Charges06Perc = rdr["IM_Charges06Perc"].ToString();
                    recData.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdr["IM_Charges06Amt"].ToString());
                    recData.Charges07Desc__IM_Charges07Desc = rdr["IM_Charges07Desc"].ToString();
                    recData.Charges07Perc__IM_Charges07Perc = rdr["IM_Charges07Perc"].ToString();
                    recData.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdr["IM_Charges07Amt"].ToString());
                    recData.Charges08Desc__IM_Charges08Desc = rdr["IM_Charges08Desc"].ToString();
                    recData.Charges08Perc__IM_Charges08Perc = rdr["IM_Charges08Perc"].ToString();
                    recData.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdr["IM_Charges08Amt"].ToString());
                    recData.Charges09Desc__IM_Charges09Desc = rdr["IM_Charges09Desc"].ToString();
                    recData.Charges09Perc__IM_Charges09Perc = rdr["IM_Charges09Perc"].ToString();
                    recData.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdr["IM_Charges09Amt"].ToString());
                    recData.Charges10Desc__IM_Charges10Desc = rdr["IM_Charges10Desc"].ToString();
                    recData.Charges10Perc__IM_Charges10Perc = rdr["IM_Charges10Perc"].ToString();
                    recData.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdr["IM_Charges10Amt"].ToString());
                    recData.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdr["IM_TotalAmt04"].ToString());
                    // The Tax06 to Tax10 description properties begin with a lower-case letter,
                    // unlike the other properties; any code that reads them must use these exact
                    // names.
                    recData.tax06Desc__IM_Tax06Desc = rdr["IM_Tax06Desc"].ToString();
                    recData.Tax06Perc__IM_Tax06Perc = rdr["IM_Tax06Perc"].ToString();
                    recData.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdr["IM_Tax06Amt"].ToString());
                    recData.tax07Desc__IM_Tax07Desc = rdr["IM_Tax07Desc"].ToString();
                    recData.Tax07Perc__IM_Tax07Perc = rdr["IM_Tax07Perc"].ToString();
                    recData.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdr["IM_Tax07Amt"].ToString());
                    recData.tax08Desc__IM_Tax08Desc = rdr["IM_Tax08Desc"].ToString();
                    recData.Tax08Perc__IM_Tax08Perc = rdr["IM_Tax08Perc"].ToString();
                    recData.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdr["IM_Tax08Amt"].ToString());
                    recData.tax09Desc__IM_Tax09Desc = rdr["IM_Tax09Desc"].ToString();
                    recData.Tax09Perc__IM_Tax09Perc = rdr["IM_Tax09Perc"].ToString();
                    recData.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdr["IM_Tax09Amt"].ToString());
                    recData.tax10Desc__IM_Tax10Desc = rdr["IM_Tax10Desc"].ToString();
                    recData.Tax10Perc__IM_Tax10Perc = rdr["IM_Tax10Perc"].ToString();
                    recData.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdr["IM_Tax10Amt"].ToString());
                    recData.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdr["IM_TotalAmt05"].ToString());
                    recData.Charges11Desc__IM_Charges11Desc = rdr["IM_Charges11Desc"].ToString();
                    recData.Charges11Perc__IM_Charges11Perc = rdr["IM_Charges11Perc"].ToString();
                    recData.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdr["IM_Charges11Amt"].ToString());
                    recData.Charges12Desc__IM_Charges12Desc = rdr["IM_Charges12Desc"].ToString();
                    recData.Charges12Perc__IM_Charges12Perc = rdr["IM_Charges12Perc"].ToString();
                    recData.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdr["IM_Charges12Amt"].ToString());
                    recData.Charges13Desc__IM_Charges13Desc = rdr["IM_Charges13Desc"].ToString();
                    recData.Charges13Perc__IM_Charges13Perc = rdr["IM_Charges13Perc"].ToString();
                    recData.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdr["IM_Charges13Amt"].ToString());
                    recData.Charges14Desc__IM_Charges14Desc = rdr["IM_Charges14Desc"].ToString();
                    recData.Charges14Perc__IM_Charges14Perc = rdr["IM_Charges14Perc"].ToString();
                    recData.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdr["IM_Charges14Amt"].ToString());
                    recData.Charges15Desc__IM_Charges15Desc = rdr["IM_Charges15Desc"].ToString();
                    recData.Charges15Perc__IM_Charges15Perc = rdr["IM_Charges15Perc"].ToString();
                    recData.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdr["IM_Charges15Amt"].ToString());
                    recData.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdr["IM_TotalAmt06"].ToString());
                    // Round-off, bill amount and the ids below are plain master columns; each goes
                    // through the same parse, so a NULL in any of them fails the whole read.
                    recData.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
                    recData.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());
                    // RefId and VoucherId are parsed as 64-bit values, while the other ids above
                    // are 32-bit, so a value above Int32's range is accepted only in these two.
                    recData.RefId__IM_RefId = Convert.ToInt64(rdr["IM_RefId"].ToString());
                    recData.AddInStock__IM_AddInStock = rdr["IM_AddInStock"].ToString();
                    recData.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());
                    recData.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
                    recData.PaymentRemarks__IM_PaymentRemarks = rdr["IM_PaymentRemarks"].ToString();
                    // The challan ids are copied as one raw string with no splitting or parsing
                    // here.
                    recData.ChallanId__IM_ChallanIds = rdr["IM_ChallanIds"].ToString();
                    recData.Paid__IM_Paid = rdr["IM_Paid"].ToString();
                    recData.Cleared__IM_Cleared = rdr["IM_Cleared"].ToString();

                    // These seven values come from the left-joined sums, not from jobwork_master;
                    // IfNull in the query means they read as 0 rather than failing when the record
                    // has no transaction lines.
                    recData.InvQty = Convert.ToDouble(rdr["InvQty"].ToString());
                    recData.TotalQty = Convert.ToDouble(rdr["totalQty"].ToString());
                    recData.RcvdQty = Convert.ToDouble(rdr["RcvdPcs"].ToString());
                    recData.DamagedQty = Convert.ToDouble(rdr["DamagedPcs"].ToString());
                    recData.SortedQty = Convert.ToDouble(rdr["SortedPcs"].ToString());
                    // NetRcvdQty is filled from the summed IT_TotalPcs column (alias TotalPcs),
                    // not worked out from the received, damaged and sorted totals.
                    recData.NetRcvdQty = Convert.ToDouble(rdr["TotalPcs"].ToString());
                    recData.TotalRoundOff = Convert.ToDouble(rdr["TotalRoundOff"].ToString());
                }
                // The reader is closed here on success; when a conversion throws, control skips
                // this line and the catch block closes the reader instead.
                rdr.Close();
                // On success the result is never null: it is the filled object when a row matched,
                // or the default object when none did.
                return recData;
            }
            catch (Exception exp)
            {
                // The reader may still be open when a conversion inside the loop throws, so it is
                // closed here; the IsClosed test avoids closing it twice when the failure comes
                // after the close in the try block.
                if (rdr != null && !rdr.IsClosed) rdr.Close();
                // The message names the class and the method that failed, followed by the
                // exception text and source, so the same text serves both the dialog and the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                            exp.Message + " Source : " + exp.Source;
                // MessageBox.Show is modal, so the log entry on the next line is written only
                // after the user closes the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only sign of failure that callers receive, and they must tell it
                // apart from the default object returned when no record matched.
                return null;
            }
        }
    }
}
