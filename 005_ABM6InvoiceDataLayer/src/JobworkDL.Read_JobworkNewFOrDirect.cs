/*
 * Loads jobwork master records for a comma-separated list of ids from MySQL, each one combined
 * with the worker, supplier, city and sales-account names and with quantity and metre totals
 * summed from its transaction rows. The id string is split into named parameters, one query joins
 * the master table to the account tables and to a grouped subquery over transactions, and each
 * result row is copied column by column into a Jobwork object. The connection comes from objCmp
 * and is kept in the shared field cn. On any error the method shows a message box, logs the
 * message through oGlobal.objLog and returns null instead of a partial list.
 */
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Variables



        #endregion

        #region Method

        /// <summary>
        /// Id is a comma-separated list of master ids, for example "12,15,20". The result holds one
        /// Jobwork per joined row, an empty list when nothing matches, or null when anything fails,
        /// so callers must tell null apart from an empty list.
        /// </summary>
        public List<Jobwork> Read_JobworkNewFOrDirect(string Id)
        {
            // Declared outside the try block so that the catch block can still close the reader
            // after a failure part way through the rows.
            MySqlDataReader sdr = null;
            try
            {

                // The connection is stored in the shared field cn rather than a local, so other
                // members of the class see the same object after this call.
                cn = objCmp.ConnectForReader(0);
                string str = "";
                List<Jobwork> Jobwork_List = new List<Jobwork>();

                // Splits on commas and drops empty pieces, so "12,,15," gives two ids. A null Id
                // is treated as "". That gives no pieces and an empty IN list below, which MySQL
                // rejects as a syntax error, so the call ends in the catch block and returns null.
                string[] idParts = (Id ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> idParams = new List<string>();
                // Builds one placeholder per id, @id0, @id1 and so on, so that the ids are sent as
                // parameter values and are never pasted into the SQL text.
                for (int idx = 0; idx < idParts.Length; idx++)
                    idParams.Add("@id" + idx);

                // M.* and TB.* return every master column plus the totals, and the readers below
                // pick them by name. WorkerName, SuppName, City and SalesAcc are aliases, so the
                // mapping code must use these exact names.
                str += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // These are comma joins with their conditions in the WHERE clause, so they act as
                // inner joins. A master row is returned only when its customer, supplier, customer
                // detail and sales account rows all exist.
                str += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // Sums the piece and metre columns per IT_ID over the whole transaction table
                // before the join. Each master then gets one row of totals and is not repeated
                // once for each of its transaction lines.
                str += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id   from jobwork_transaction group by IT_ID) TB  ";
                // A and C are both matched on IM_CustId: A supplies the customer's account name,
                // returned as WorkerName, and C supplies the city. If C has more than one
                // account_detail row for a customer, that master comes back once for each such
                // row.
                str += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // Joining on TB.IT_Id means a master with no transaction rows at all is left out
                // of the result entirely.
                str += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // With ids "12, '15'" the text becomes "in (@id0,@id1)".
                str += " and M.IM_Id  in (" + string.Join(",", idParams) + ")";


                MySqlCommand cmd = new MySqlCommand(str, cn);
                for (int idx = 0; idx < idParts.Length; idx++)
                    cmd.Parameters.AddWithValue(idParams[idx], idParts[idx].Trim(' ', '\''));
                sdr = cmd.ExecuteReader();
                // The loop makes one new object per result row and fills it from that row only.
                while (sdr.Read())
                {
                    Jobwork oJobwork = new Jobwork();

                    // Each numeric column is read as text and then parsed. A NULL comes back as
                    // DBNull, which gives "", and Convert.ToInt64("") throws. So a NULL in any
                    // numeric column fails the whole call and returns null, not just that row.
                    oJobwork.Id__IM_Id = Convert.ToInt64(sdr["IM_Id"].ToString());
                    oJobwork.MacId__IM_MacId = Convert.ToInt32(sdr["IM_MacId"].ToString());
                    oJobwork.RecordId__IM_RecId = Convert.ToInt32(sdr["IM_RecId"].ToString());
                    oJobwork.UserId__IM_UserId = Convert.ToInt32(sdr["IM_UserId"].ToString());
                    oJobwork.Type__IM_Type = sdr["IM_Type"].ToString();
                    oJobwork.Prefix__IM_Prefix = sdr["IM_Prefix"].ToString();
                    oJobwork.Suffix__IM_Suffix = sdr["IM_Suffix"].ToString();
                    oJobwork.InvNo__IM_InvNo = Convert.ToInt32(sdr["IM_InvNo"].ToString());
                    // The empty-string test is what skips NULL dates, because DBNull prints as "".
                    // When the date is NULL the property keeps whatever default Jobwork gives it.
                    if ((sdr["IM_Date"] != null) && (sdr["IM_Date"].ToString() != ""))
                        oJobwork.Date__IM_Date = Convert.ToDateTime(sdr["IM_Date"].ToString());
                    oJobwork.InvoiceNumber__IM_InvoiceNo = sdr["IM_InvoiceNo"].ToString();
                    if ((sdr["IM_EntryDate"] != null) && (sdr["IM_EntryDate"].ToString() != ""))
                        oJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(sdr["IM_EntryDate"].ToString());
                    oJobwork.OrderNo__IM_OrderNo = sdr["IM_OrderNo"].ToString();
                    oJobwork.ChallanNo__IM_ChallanNo = sdr["IM_ChallanNo"].ToString();
                    if ((sdr["IM_ChallanDate"] != null) && (sdr["IM_ChallanDate"].ToString() != ""))
                        oJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sdr["IM_ChallanDate"].ToString());
                    oJobwork.LRNo__IM_LRNo = sdr["IM_LRNo"].ToString();
                    if ((sdr["IM_LRDate"] != null) && (sdr["IM_LRDate"].ToString() != ""))
                        oJobwork.LRDate__IM_LRDate = Convert.ToDateTime(sdr["IM_LRDate"].ToString());
                    oJobwork.CustRefNo__IM_CustRefNo = sdr["IM_CustRefNo"].ToString();
                    oJobwork.OtherRef__IM_OtherRef = sdr["IM_OtherRef"].ToString();
                    oJobwork.BaleNo__IM_BaleNo = sdr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 act the same on these strings: both throw on
                    // "" or on text that is not a whole number, such as "2.5".
                    oJobwork.NoOFBale__IM_NoOfBale = int.Parse(sdr["IM_NoOfBale"].ToString());
                    oJobwork.CashCredit__IM_CashCredit = sdr["IM_CashCredit"].ToString();
                    oJobwork.PartyId__IM_CPartyId = Convert.ToInt32(sdr["IM_CPartyId"].ToString());
                    oJobwork.CustomerAdd__IM_CustAdd = sdr["IM_CustAdd"].ToString();
                    // IM_CustId is the same key the query joins to A and C, so CustName on the
                    // next line is the name of this account.
                    oJobwork.CustomerId__IM_CustId = int.Parse(sdr["IM_CustId"].ToString());
                    // The name comes from the WorkerName alias, which is account_master A matched
                    // on IM_CustId.
                    oJobwork.CustName = sdr["WorkerName"].ToString();
                    oJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(sdr["IM_SPartyId"].ToString());
                    // The name comes from alias D, which is matched on IM_SalesAccId.
                    oJobwork.SalesAccName = sdr["SalesAcc"].ToString();
                    oJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(sdr["IM_SalesAccId"].ToString());
                    oJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sdr["IM_SalesDrAccId"].ToString());
                    oJobwork.SuppId__IM_SuppId = Convert.ToInt32(sdr["IM_SuppId"].ToString());
                    // The name comes from alias B, which is matched on IM_SuppId.
                    oJobwork.SuppName = sdr["SuppName"].ToString();
                    oJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(sdr["IM_SubAgentId"].ToString());
                    oJobwork.HasteId__IM_HasteId = Convert.ToInt32(sdr["IM_HasteId"].ToString());
                    oJobwork.TransportName__IM_Transport = sdr["IM_Transport"].ToString();
                    oJobwork.From__IM_From = sdr["IM_From"].ToString();
                    oJobwork.To__IM_To = sdr["IM_To"].ToString();
                    oJobwork.DeliveryAt__IM_DeliveryAt = sdr["IM_DeliveryAt"].ToString();
                    oJobwork.Freight__IM_Freight = sdr["IM_Freight"].ToString();
                    oJobwork.Weight__IM_Weight = sdr["IM_Weight"].ToString();
                    oJobwork.Courier__IM_Courier = sdr["IM_Courier"].ToString();
                    oJobwork.Insurance__IM_Insurance = sdr["IM_Insurance"].ToString();
                    oJobwork.Rno__IM_RNo = sdr["IM_Rno"].ToString();
                    oJobwork.Remarks1__IM_Remarks1 = sdr["IM_Remarks1"].ToString();
                    oJobwork.Remarks2__IM_Remarks2 = sdr["IM_Remarks2"].ToString();
                    oJobwork.Remarks3__IM_Remarks3 = sdr["IM_Remarks3"].ToString();
                    oJobwork.Note1__IM_Note1 = sdr["IM_Note1"].ToString();
                    oJobwork.Note2__IM_Note2 = sdr["IM_Note2"].ToString();
                    oJobwork.Note3__IM_Note3 = sdr["IM_Note3"].ToString();
                    // Amounts are parsed as text with the current culture. The value was also
                    // turned into text with the current culture, so the decimal separator matches
                    // on both steps.
                    oJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sdr["IM_TotalAmt01"].ToString());
                    oJobwork.Charges01Desc__IM_Charges01Desc = sdr["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as strings and never parsed, so a NULL or
                    // non-numeric value here does not cause a failure.
                    oJobwork.Charges01Perc__IM_Charges01Perc = sdr["IM_Charges01Perc"].ToString();
                    oJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sdr["IM_Charges01Amt"].ToString());
                    oJobwork.Charges02Desc__IM_Charges02Desc = sdr["IM_Charges02Desc"].ToString();
                    oJobwork.Charges02Perc__IM_Charges02Perc = sdr["IM_Charges02Perc"].ToString();
                    oJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sdr["IM_Charges02Amt"].ToString());
                    oJobwork.Charges03Desc__IM_Charges03Desc = sdr["IM_Charges03Desc"].ToString();
                    oJobwork.Charges03Perc__IM_Charges03Perc = sdr["IM_Charges03Perc"].ToString();
                    oJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sdr["IM_Charges03Amt"].ToString());
                    oJobwork.Charges04Desc__IM_Charges04Desc = sdr["IM_Charges04Desc"].ToString();
                    oJobwork.Charges04Perc__IM_Charges04Perc = sdr["IM_Charges04Perc"].ToString();
                    oJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sdr["IM_Charges04Amt"].ToString());
                    oJobwork.Charges05Desc__IM_Charges05Desc = sdr["IM_Charges05Desc"].ToString();
                    oJobwork.Charges05Perc__IM_Charges05Perc = sdr["IM_Charges05Perc"].ToString();
                    oJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sdr["IM_Charges05Amt"].ToString());
                    oJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sdr["IM_TotalAmt02"].ToString());
                    oJobwork.Tax01Desc__IM_Tax01Desc = sdr["IM_Tax01Desc"].ToString();
                    oJobwork.Tax01Perc__IM_Tax01Perc = sdr["IM_Tax01Perc"].ToString();
                    oJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sdr["IM_Tax01Amt"].ToString());
                    oJobwork.Tax02Desc__IM_Tax02Desc = sdr["IM_Tax02Desc"].ToString();
                    oJobwork.Tax02Perc__IM_Tax02Perc = sdr["IM_Tax02Perc"].ToString();
                    oJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sdr["IM_Tax02Amt"].ToString());
                    oJobwork.Tax03Des__IM_Tax03Desc = sdr["IM_Tax03Desc"].ToString();
                    oJobwork.Tax03Perc__IM_Tax03Perc = sdr["IM_Tax03Perc"].ToString();
                    oJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sdr["IM_Tax03Amt"].ToString());
                    oJobwork.Tax04Desc__IM_Tax04Desc = sdr["IM_Tax04Desc"].ToString();
                    oJobwork.Tax04Perc__IM_Tax04Perc = sdr["IM_Tax04Perc"].ToString();
                    oJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sdr["IM_Tax04Amt"].ToString());
                    oJobwork.Tax05Desc__IM_Tax05Desc = sdr["IM_Tax05Desc"].ToString();
                    oJobwork.Tax05Perc__IM_Tax05Perc = sdr["IM_Tax05Perc"].ToString();
                    oJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sdr["IM_Tax05Amt"].ToString());
                    oJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sdr["IM_TotalAmt03"].ToString());
                    oJobwork.Charges06Desc__IM_Charges06Desc = sdr["IM_Charges06Desc"].ToString();
                    oJobwork.Charges06Perc__IM_Charges06Perc = sdr["IM_Charges06Perc"].ToString();
                    oJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sdr["IM_Charges06Amt"].ToString());
                    oJobwork.Charges07Desc__IM_Charges07Desc = sdr["IM_Charges07Desc"].ToString();
                    oJobwork.Charges07Perc__IM_Charges07Perc = sdr["IM_Charges07Perc"].ToString();
                    oJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sdr["IM_Charges07Amt"].ToString());
                    oJobwork.Charges08Desc__IM_Charges08Desc = sdr["IM_Charges08Desc"].ToString();
                    oJobwork.Charges08Perc__IM_Charges08Perc = sdr["IM_Charges08Perc"].ToString();
                    oJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sdr["IM_Charges08Amt"].ToString());
                    oJobwork.Charges09Desc__IM_Charges09Desc = sdr["IM_Charges09Desc"].ToString();
                    oJobwork.Charges09Perc__IM_Charges09Perc = sdr["IM_Charges09Perc"].ToString();
                    oJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sdr["IM_Charges09Amt"].ToString());
                    oJobwork.Charges10Desc__IM_Charges10Desc = sdr["IM_Charges10Desc"].ToString();
                    oJobwork.Charges10Perc__IM_Charges10Perc = sdr["IM_Charges10Perc"].ToString();
                    oJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sdr["IM_Charges10Amt"].ToString());
                    oJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sdr["IM_TotalAmt04"].ToString());
                    oJobwork.tax06Desc__IM_Tax06Desc = sdr["IM_Tax06Desc"].ToString();
                    oJobwork.Tax06Perc__IM_Tax06Perc = sdr["IM_Tax06Perc"].ToString();
                    oJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sdr["IM_Tax06Amt"].ToString());
                    oJobwork.tax07Desc__IM_Tax07Desc = sdr["IM_Tax07Desc"].ToString();
                    oJobwork.Tax07Perc__IM_Tax07Perc = sdr["IM_Tax07Perc"].ToString();
                    oJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sdr["IM_Tax07Amt"].ToString());
                    oJobwork.tax08Desc__IM_Tax08Desc = sdr["IM_Tax08Desc"].ToString();
                    oJobwork.Tax08Perc__IM_Tax08Perc = sdr["IM_Tax08Perc"].ToString();
                    oJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sdr["IM_Tax08Amt"].ToString());
                    oJobwork.tax09Desc__IM_Tax09Desc = sdr["IM_Tax09Desc"].ToString();
                    oJobwork.Tax09Perc__IM_Tax09Perc = sdr["IM_Tax09Perc"].ToString();
                    oJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sdr["IM_Tax09Amt"].ToString());
                    oJobwork.tax10Desc__IM_Tax10Desc = sdr["IM_Tax10Desc"].ToString();
                    oJobwork.Tax10Perc__IM_Tax10Perc = sdr["IM_Tax10Perc"].ToString();
                    oJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sdr["IM_Tax10Amt"].ToString());
                    oJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sdr["IM_TotalAmt05"].ToString());
                    oJobwork.Charges11Desc__IM_Charges11Desc = sdr["IM_Charges11Desc"].ToString();
                    oJobwork.Charges11Perc__IM_Charges11Perc = sdr["IM_Charges11Perc"].ToString();
                    oJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sdr["IM_Charges11Amt"].ToString());
                    oJobwork.Charges12Desc__IM_Charges12Desc = sdr["IM_Charges12Desc"].ToString();
                    oJobwork.Charges12Perc__IM_Charges12Perc = sdr["IM_Charges12Perc"].ToString();
                    oJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sdr["IM_Charges12Amt"].ToString());
                    oJobwork.Charges13Desc__IM_Charges13Desc = sdr["IM_Charges13Desc"].ToString();
                    oJobwork.Charges13Perc__IM_Charges13Perc = sdr["IM_Charges13Perc"].ToString();
                    oJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sdr["IM_Charges13Amt"].ToString());
                    oJobwork.Charges14Desc__IM_Charges14Desc = sdr["IM_Charges14Desc"].ToString();
                    oJobwork.Charges14Perc__IM_Charges14Perc = sdr["IM_Charges14Perc"].ToString();
                    oJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sdr["IM_Charges14Amt"].ToString());
                    oJobwork.Charges15Desc__IM_Charges15Desc = sdr["IM_Charges15Desc"].ToString();
                    oJobwork.Charges15Perc__IM_Charges15Perc = sdr["IM_Charges15Perc"].ToString();
                    oJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sdr["IM_Charges15Amt"].ToString());
                    oJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sdr["IM_TotalAmt06"].ToString());
                    oJobwork.RoundOff__IM_RndOff = Convert.ToDouble(sdr["IM_RndOff"].ToString());
                    oJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(sdr["IM_BillAmt"].ToString());
                    // IM_RefId and IM_VoucherId are read as 64-bit values. The other id columns
                    // are read as 32-bit and throw an OverflowException if a stored value is above
                    // Int32.MaxValue.
                    oJobwork.RefId__IM_RefId = Convert.ToInt64(sdr["IM_RefId"].ToString());
                    oJobwork.AddInStock__IM_AddInStock = sdr["IM_AddInStock"].ToString();
                    oJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(sdr["IM_VoucherId"].ToString());
                    oJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(sdr["IM_PymtDays"].ToString());
                    oJobwork.PaymentRemarks__IM_PaymentRemarks = sdr["IM_PaymentRemarks"].ToString();
                    oJobwork.ChallanId__IM_ChallanIds = sdr["IM_ChallanIds"].ToString();
                    oJobwork.Paid__IM_Paid = sdr["IM_Paid"].ToString();
                    oJobwork.Cleared__IM_Cleared = sdr["IM_Cleared"].ToString();
                    // These come from the TB subquery. SUM gives NULL only when every value in the
                    // group is NULL, and in that case this conversion throws and the whole call
                    // returns null.
                    oJobwork.TotalQty = Convert.ToDouble(sdr["totalQty"].ToString());
                    oJobwork.RcvdQty = Convert.ToDouble(sdr["RcvdPcs"].ToString());
                    oJobwork.DamagedQty = Convert.ToDouble(sdr["DamagedPcs"].ToString());
                    oJobwork.SortedQty = Convert.ToDouble(sdr["SortedPcs"].ToString());
                    // NetRcvdQty is filled from the summed IT_TotalPcs column, and RcvdQty above
                    // is filled from IT_RcvdPcs.
                    oJobwork.NetRcvdQty = Convert.ToDouble(sdr["TotalPcs"].ToString());
                    oJobwork.Mtrs = Convert.ToDouble(sdr["totalMtrs"].ToString());
                    oJobwork.RMMtrs = Convert.ToDouble(sdr["totalRMMtrs"].ToString());
                    // Rows are added in the order the reader returns them. The query has no ORDER
                    // BY, so callers must not rely on that order matching the order of the ids
                    // passed in.
                    Jobwork_List.Add(oJobwork);

                }

                // The reader is closed here on success; when a row fails to convert, control jumps
                // to the catch block, which closes it there.
                sdr.Close();
                // An empty list here means the query ran but no id passed the joins.
                return Jobwork_List;
            }
            catch (Exception err)
            {
                // The reader may still be null if the failure came before ExecuteReader, or may
                // already be closed if the failure came after the close on success, so both cases
                // are checked first.
                if (sdr != null && !sdr.IsClosed)
                    sdr.Close();
                // The message holds the runtime class name, this method's name, the exception text
                // and its source. It is written to the shared LogMessage field, replacing any
                // earlier value.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses it, so the
                // log entry and the null return only happen after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal the caller receives, because the exception
                // itself is not rethrown.
                return null;
            }
        }
        #endregion

    }
}
