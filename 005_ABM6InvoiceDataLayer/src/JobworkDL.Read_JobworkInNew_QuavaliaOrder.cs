/*
 * Loads one jobwork master record by its id and returns it as a Defination.Jobwork. A single SQL
 * query joins the master row to the names of the customer, supplier and sales account, the
 * customer's address detail, the item, and piece totals summed from jobwork_transaction. The
 * reader's columns are then copied field by field onto the object. The method uses the partial
 * class's shared cn, objCmp, LogMessage and oGlobal members. It returns a filled object when a row
 * matches, a blank object when none matches, and null after any exception, which is shown in a
 * message box and logged.
 */
using System;
using System.Linq;

namespace ABM6_Invoice.DataLayer
{
    using MySql.Data.MySqlClient;
    using LorraTor;
    using System.Windows.Forms;
    using Weldano;
    using ABM6_Invoice.Defination;
    public partial class JobworkDL
    {




        /// <summary>
        /// Callers must handle three outcomes. A filled Jobwork means the joined row was found. A
        /// Jobwork with default values means the query produced no row. A null means an exception
        /// was caught, reported and logged.
        /// </summary>
        public Jobwork Read_JobworkInNew_QuavaliaOrder(long Id)
        {
            // This is declared outside the try so the catch can still see the reader and close it
            // if it was opened before the failure.
            MySqlDataReader sdr = null;
            try
            {

                // The connection is stored in the class-level cn field rather than a local, so it
                // is shared with the class's other methods and stays open after this method
                // returns.
                cn = objCmp.ConnectForReader();


                string sql = "";
                // The object is created before the query runs, so when no row comes back the
                // caller still gets this empty instance and not null.
                Defination.Jobwork Jobwork = new Defination.Jobwork();


                // M.* and TB.* bring every master column and the aggregate aliases into one row.
                // A.Am_AccName and B.AM_AccName are renamed to WorkerName and SuppName so the two
                // account_master lookups do not clash.
                sql += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName Itemname ";
                // These are comma joins, so they behave as inner joins through the WHERE clause.
                // If any lookup row is missing, such as the supplier account, the item or the
                // account_detail entry, the whole record is dropped and the method returns the
                // empty Jobwork.
                sql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , Items I,";
                // The derived table sums the piece columns per IT_Id across jobwork_transaction,
                // giving one total row per jobwork. A master with no transaction rows has no TB
                // row and so is not returned at all.
                sql += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id  from jobwork_transaction group by IT_ID) TB ";
                // The customer id is matched against both account_master and account_detail. If
                // account_detail holds several rows for that customer, the query yields several
                // rows, and the loop below keeps the last one.
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and I.IM_ItemId = M.IM_HasteId";
                sql += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";




                // The id goes through a parameter rather than being concatenated into the SQL, so
                // its value never becomes part of the statement text.
                sql += " and M.IM_Id  = @Id";




                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                // AddWithValue infers the MySQL type from the long argument.
                cmd1.Parameters.AddWithValue("@Id", Id);

                sdr = cmd1.ExecuteReader();
                // Every row writes into the same Jobwork instance, so with more than one row only
                // the last row's values survive. With exactly one row it is a plain copy.
                while (sdr.Read())
                {

                    // Each numeric column is read as text and then converted. A NULL column reads
                    // as DBNull, whose ToString is an empty string, so Convert throws a
                    // FormatException and the method ends in the catch and returns null.
                    Jobwork.Id__IM_Id = Convert.ToInt64(sdr["IM_Id"].ToString());
                    Jobwork.MacId__IM_MacId = Convert.ToInt32(sdr["IM_MacId"].ToString());

                    Jobwork.RecordId__IM_RecId = Convert.ToInt32(sdr["IM_RecId"].ToString());
                    Jobwork.UserId__IM_UserId = Convert.ToInt32(sdr["IM_UserId"].ToString());
                    Jobwork.Type__IM_Type = sdr["IM_Type"].ToString();
                    Jobwork.Prefix__IM_Prefix = sdr["IM_Prefix"].ToString();
                    Jobwork.Suffix__IM_Suffix = sdr["IM_Suffix"].ToString();
                    Jobwork.InvNo__IM_InvNo = Convert.ToInt32(sdr["IM_InvNo"].ToString());
                    // The date columns are guarded because NULL comes back as DBNull, which
                    // converts to an empty string. The check on an empty string therefore skips
                    // NULL dates and leaves the property at its default instead of throwing.
                    if (sdr["IM_Date"] != null && sdr["IM_Date"].ToString() != "")
                    {
                        Jobwork.Date__IM_Date = Convert.ToDateTime(sdr["IM_Date"].ToString());
                    }
                    Jobwork.InvoiceNumber__IM_InvoiceNo = sdr["IM_InvoiceNo"].ToString();
                    if (sdr["IM_EntryDate"] != null && sdr["IM_EntryDate"].ToString() != "")
                    {
                        Jobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(sdr["IM_EntryDate"].ToString());
                    }
                    Jobwork.OrderNo__IM_OrderNo = sdr["IM_OrderNo"].ToString();
                    Jobwork.ChallanNo__IM_ChallanNo = sdr["IM_ChallanNo"].ToString();
                    if (sdr["IM_ChallanDate"] != null && sdr["IM_ChallanDate"].ToString() != "")
                    {
                        Jobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sdr["IM_ChallanDate"].ToString());
                    }
                    Jobwork.LRNo__IM_LRNo = sdr["IM_LRNo"].ToString();
                    if (sdr["IM_LRDate"] != null && sdr["IM_LRDate"].ToString() != "")
                    {
                        Jobwork.LRDate__IM_LRDate = Convert.ToDateTime(sdr["IM_LRDate"].ToString());
                    }
                    Jobwork.CustRefNo__IM_CustRefNo = sdr["IM_CustRefNo"].ToString();
                    Jobwork.OtherRef__IM_OtherRef = sdr["IM_OtherRef"].ToString();
                    Jobwork.BaleNo__IM_BaleNo = sdr["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 on a string here. An empty or
                    // non-numeric value throws, and control goes to the catch.
                    Jobwork.NoOFBale__IM_NoOfBale = int.Parse(sdr["IM_NoOfBale"].ToString());
                    Jobwork.CashCredit__IM_CashCredit = sdr["IM_CashCredit"].ToString();
                    Jobwork.PartyId__IM_CPartyId = Convert.ToInt32(sdr["IM_CPartyId"].ToString());
                    Jobwork.CustomerAdd__IM_CustAdd = sdr["IM_CustAdd"].ToString();
                    Jobwork.CustomerId__IM_CustId = int.Parse(sdr["IM_CustId"].ToString());
                    Jobwork.CustName = sdr["WorkerName"].ToString();
                    Jobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(sdr["IM_SPartyId"].ToString());
                    Jobwork.SalesAccName = sdr["SalesAcc"].ToString();
                    Jobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(sdr["IM_SalesAccId"].ToString());
                    Jobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sdr["IM_SalesDrAccId"].ToString());
                    Jobwork.SuppId__IM_SuppId = Convert.ToInt32(sdr["IM_SuppId"].ToString());
                    Jobwork.SuppName = sdr["SuppName"].ToString();
                    Jobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(sdr["IM_SubAgentId"].ToString());
                    Jobwork.HasteId__IM_HasteId = Convert.ToInt32(sdr["IM_HasteId"].ToString());
                    Jobwork.TransportName__IM_Transport = sdr["IM_Transport"].ToString();
                    Jobwork.From__IM_From = sdr["IM_From"].ToString();
                    Jobwork.To__IM_To = sdr["IM_To"].ToString();
                    Jobwork.DeliveryAt__IM_DeliveryAt = sdr["IM_DeliveryAt"].ToString();
                    Jobwork.Freight__IM_Freight = sdr["IM_Freight"].ToString();
                    Jobwork.Weight__IM_Weight = sdr["IM_Weight"].ToString();
                    Jobwork.Courier__IM_Courier = sdr["IM_Courier"].ToString();
                    Jobwork.Insurance__IM_Insurance = sdr["IM_Insurance"].ToString();
                    Jobwork.Rno__IM_RNo = sdr["IM_Rno"].ToString();
                    Jobwork.Remarks1__IM_Remarks1 = sdr["IM_Remarks1"].ToString();
                    Jobwork.Remarks2__IM_Remarks2 = sdr["IM_Remarks2"].ToString();
                    Jobwork.Remarks3__IM_Remarks3 = sdr["IM_Remarks3"].ToString();
                    Jobwork.Note1__IM_Note1 = sdr["IM_Note1"].ToString();
                    Jobwork.Note2__IM_Note2 = sdr["IM_Note2"].ToString();
                    Jobwork.Note3__IM_Note3 = sdr["IM_Note3"].ToString();
                    // The amount fields are converted to double using the current culture's number
                    // format. A value such as "1250.50" parses as 1250.5 only where the period is
                    // the decimal separator.
                    Jobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sdr["IM_TotalAmt01"].ToString());
                    Jobwork.Charges01Desc__IM_Charges01Desc = sdr["IM_Charges01Desc"].ToString();
                    // The percentage fields are kept as raw strings, unlike the amounts, so any
                    // parsing of them is left to whoever uses the object.
                    Jobwork.Charges01Perc__IM_Charges01Perc = sdr["IM_Charges01Perc"].ToString();
                    Jobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sdr["IM_Charges01Amt"].ToString());
                    Jobwork.Charges02Desc__IM_Charges02Desc = sdr["IM_Charges02Desc"].ToString();
                    Jobwork.Charges02Perc__IM_Charges02Perc = sdr["IM_Charges02Perc"].ToString();
                    Jobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sdr["IM_Charges02Amt"].ToString());
                    Jobwork.Charges03Desc__IM_Charges03Desc = sdr["IM_Charges03Desc"].ToString();
                    Jobwork.Charges03Perc__IM_Charges03Perc = sdr["IM_Charges03Perc"].ToString();
                    Jobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sdr["IM_Charges03Amt"].ToString());
                    Jobwork.Charges04Desc__IM_Charges04Desc = sdr["IM_Charges04Desc"].ToString();
                    Jobwork.Charges04Perc__IM_Charges04Perc = sdr["IM_Charges04Perc"].ToString();
                    Jobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sdr["IM_Charges04Amt"].ToString());
                    Jobwork.Charges05Desc__IM_Charges05Desc = sdr["IM_Charges05Desc"].ToString();
                    Jobwork.Charges05Perc__IM_Charges05Perc = sdr["IM_Charges05Perc"].ToString();
                    Jobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sdr["IM_Charges05Amt"].ToString());
                    Jobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sdr["IM_TotalAmt02"].ToString());
                    Jobwork.Tax01Desc__IM_Tax01Desc = sdr["IM_Tax01Desc"].ToString();
                    Jobwork.Tax01Perc__IM_Tax01Perc = sdr["IM_Tax01Perc"].ToString();
                    Jobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sdr["IM_Tax01Amt"].ToString());
                    Jobwork.Tax02Desc__IM_Tax02Desc = sdr["IM_Tax02Desc"].ToString();
                    Jobwork.Tax02Perc__IM_Tax02Perc = sdr["IM_Tax02Perc"].ToString();
                    Jobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sdr["IM_Tax02Amt"].ToString());
                    // The property name here is spelled Tax03Des, not Tax03Desc, and any change to
                    // the Jobwork class must keep this assignment in step.
                    Jobwork.Tax03Des__IM_Tax03Desc = sdr["IM_Tax03Desc"].ToString();
                    Jobwork.Tax03Perc__IM_Tax03Perc = sdr["IM_Tax03Perc"].ToString();
                    Jobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sdr["IM_Tax03Amt"].ToString());
                    Jobwork.Tax04Desc__IM_Tax04Desc = sdr["IM_Tax04Desc"].ToString();
                    Jobwork.Tax04Perc__IM_Tax04Perc = sdr["IM_Tax04Perc"].ToString();
                    Jobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sdr["IM_Tax04Amt"].ToString());
                    Jobwork.Tax05Desc__IM_Tax05Desc = sdr["IM_Tax05Desc"].ToString();
                    Jobwork.Tax05Perc__IM_Tax05Perc = sdr["IM_Tax05Perc"].ToString();
                    Jobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sdr["IM_Tax05Amt"].ToString());
                    Jobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sdr["IM_TotalAmt03"].ToString());
                    Jobwork.Charges06Desc__IM_Charges06Desc = sdr["IM_Charges06Desc"].ToString();
                    Jobwork.Charges06Perc__IM_Charges06Perc = sdr["IM_Charges06Perc"].ToString();
                    Jobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sdr["IM_Charges06Amt"].ToString());
                    Jobwork.Charges07Desc__IM_Charges07Desc = sdr["IM_Charges07Desc"].ToString();
                    Jobwork.Charges07Perc__IM_Charges07Perc = sdr["IM_Charges07Perc"].ToString();
                    Jobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sdr["IM_Charges07Amt"].ToString());
                    Jobwork.Charges08Desc__IM_Charges08Desc = sdr["IM_Charges08Desc"].ToString();
                    Jobwork.Charges08Perc__IM_Charges08Perc = sdr["IM_Charges08Perc"].ToString();
                    Jobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sdr["IM_Charges08Amt"].ToString());
                    Jobwork.Charges09Desc__IM_Charges09Desc = sdr["IM_Charges09Desc"].ToString();
                    Jobwork.Charges09Perc__IM_Charges09Perc = sdr["IM_Charges09Perc"].ToString();
                    Jobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sdr["IM_Charges09Amt"].ToString());
                    Jobwork.Charges10Desc__IM_Charges10Desc = sdr["IM_Charges10Desc"].ToString();
                    Jobwork.Charges10Perc__IM_Charges10Perc = sdr["IM_Charges10Perc"].ToString();
                    Jobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sdr["IM_Charges10Amt"].ToString());
                    Jobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sdr["IM_TotalAmt04"].ToString());
                    // Tax06 to Tax10 descriptions use properties that start with a lowercase
                    // "tax", so a rename in Defination.Jobwork has to follow that casing.
                    Jobwork.tax06Desc__IM_Tax06Desc = sdr["IM_Tax06Desc"].ToString();
                    Jobwork.Tax06Perc__IM_Tax06Perc = sdr["IM_Tax06Perc"].ToString();
                    Jobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sdr["IM_Tax06Amt"].ToString());
                    Jobwork.tax07Desc__IM_Tax07Desc = sdr["IM_Tax07Desc"].ToString();
                    Jobwork.Tax07Perc__IM_Tax07Perc = sdr["IM_Tax07Perc"].ToString();
                    Jobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sdr["IM_Tax07Amt"].ToString());
                    Jobwork.tax08Desc__IM_Tax08Desc = sdr["IM_Tax08Desc"].ToString();
                    Jobwork.Tax08Perc__IM_Tax08Perc = sdr["IM_Tax08Perc"].ToString();
                    Jobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sdr["IM_Tax08Amt"].ToString());
                    Jobwork.tax09Desc__IM_Tax09Desc = sdr["IM_Tax09Desc"].ToString();
                    Jobwork.Tax09Perc__IM_Tax09Perc = sdr["IM_Tax09Perc"].ToString();
                    Jobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sdr["IM_Tax09Amt"].ToString());
                    Jobwork.tax10Desc__IM_Tax10Desc = sdr["IM_Tax10Desc"].ToString();
                    Jobwork.Tax10Perc__IM_Tax10Perc = sdr["IM_Tax10Perc"].ToString();
                    Jobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sdr["IM_Tax10Amt"].ToString());
                    Jobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sdr["IM_TotalAmt05"].ToString());
                    Jobwork.Charges11Desc__IM_Charges11Desc = sdr["IM_Charges11Desc"].ToString();
                    Jobwork.Charges11Perc__IM_Charges11Perc = sdr["IM_Charges11Perc"].ToString();
                    Jobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sdr["IM_Charges11Amt"].ToString());
                    Jobwork.Charges12Desc__IM_Charges12Desc = sdr["IM_Charges12Desc"].ToString();
                    Jobwork.Charges12Perc__IM_Charges12Perc = sdr["IM_Charges12Perc"].ToString();
                    Jobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sdr["IM_Charges12Amt"].ToString());
                    Jobwork.Charges13Desc__IM_Charges13Desc = sdr["IM_Charges13Desc"].ToString();
                    Jobwork.Charges13Perc__IM_Charges13Perc = sdr["IM_Charges13Perc"].ToString();
                    Jobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sdr["IM_Charges13Amt"].ToString());
                    Jobwork.Charges14Desc__IM_Charges14Desc = sdr["IM_Charges14Desc"].ToString();
                    Jobwork.Charges14Perc__IM_Charges14Perc = sdr["IM_Charges14Perc"].ToString();
                    Jobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sdr["IM_Charges14Amt"].ToString());
                    Jobwork.Charges15Desc__IM_Charges15Desc = sdr["IM_Charges15Desc"].ToString();
                    Jobwork.Charges15Perc__IM_Charges15Perc = sdr["IM_Charges15Perc"].ToString();
                    Jobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sdr["IM_Charges15Amt"].ToString());
                    Jobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sdr["IM_TotalAmt06"].ToString());
                    // The round-off value comes from the master column IM_RndOff. The separate
                    // TotalRoundOff further down is the sum of IT_PTS over the transaction rows.
                    Jobwork.RoundOff__IM_RndOff = Convert.ToDouble(sdr["IM_RndOff"].ToString());
                    Jobwork.BillAmt__IM_BillAmt = Convert.ToDouble(sdr["IM_BillAmt"].ToString());
                    // The reference ids are converted to 64-bit longs, matching the long Id
                    // parameter, while most other ids use Int32. A stored value beyond the Int32
                    // range in those other columns would throw an OverflowException.
                    Jobwork.OrderId__IM_OrderId = Convert.ToInt64(sdr["IM_OrderId"].ToString());
                    Jobwork.RefId__IM_RefId = Convert.ToInt64(sdr["IM_RefId"].ToString());
                    Jobwork.AddInStock__IM_AddInStock = sdr["IM_AddInStock"].ToString();
                    Jobwork.VoucherId__IM_VoucherId = Convert.ToInt64(sdr["IM_VoucherId"].ToString());
                    Jobwork.PymtDays__IM_PymtDays = Convert.ToInt32(sdr["IM_PymtDays"].ToString());
                    Jobwork.PaymentRemarks__IM_PaymentRemarks = sdr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as one raw string, and any list it holds is not
                    // split here.
                    Jobwork.ChallanId__IM_ChallanIds = sdr["IM_ChallanIds"].ToString();
                    Jobwork.Paid__IM_Paid = sdr["IM_Paid"].ToString();
                    Jobwork.Cleared__IM_Cleared = sdr["IM_Cleared"].ToString();
                    // HasteId is assigned again from the same column it was set from earlier, so
                    // both assignments hold the same value. The item name beside it comes from the
                    // Items join on that id.
                    Jobwork.HasteId__IM_HasteId = Convert.ToInt32(sdr["IM_HasteId"].ToString());
                    Jobwork.HasteName = sdr["Itemname"].ToString();
                    // These totals come from the TB aggregate aliases, not from the master row.
                    // For example, two transaction rows with IT_pcs 40 and 60 give TotalQty 100.
                    // SUM over columns that are all NULL yields NULL, which would make this
                    // conversion throw.
                    Jobwork.InvQty = Convert.ToDouble(sdr["InvQty"].ToString());
                    Jobwork.TotalQty = Convert.ToDouble(sdr["totalQty"].ToString());
                    Jobwork.RcvdQty = Convert.ToDouble(sdr["RcvdPcs"].ToString());
                    Jobwork.DamagedQty = Convert.ToDouble(sdr["DamagedPcs"].ToString());
                    Jobwork.SortedQty = Convert.ToDouble(sdr["SortedPcs"].ToString());
                    // NetRcvdQty is read from the TotalPcs alias, which is the summed IT_TotalPcs,
                    // and not from RcvdPcs.
                    Jobwork.NetRcvdQty = Convert.ToDouble(sdr["TotalPcs"].ToString());
                    Jobwork.TotalRoundOff = Convert.ToDouble(sdr["TotalRoundOff"].ToString());
                }
                // The reader is closed here, or in the catch if a read throws. The connection
                // itself is not closed in this method.
                sdr.Close();

                // The object is returned after the reader is closed. Rows can only be read while
                // the reader is open, so this order keeps the copy loop above complete.
                return Jobwork;
            }
            catch (Exception Ex)
            {
                // The IsClosed check keeps the reader from being closed twice when the exception
                // happened after the Close call, and the null check covers failures that happen
                // before ExecuteReader returns.
                if (sdr != null && !sdr.IsClosed)
                {
                    sdr.Close();
                }
                // The message puts together the runtime class name, this method's name from
                // reflection, and the exception's message and source. The result is stored in the
                // shared LogMessage field, which is overwritten on every failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal. The calling thread waits here until the user dismisses
                // the dialog, and the log write below happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only signal of failure given to the caller. The exception itself is
                // not rethrown, so the caller never sees its type or stack trace.
                return null;
            }
        }

    }
}
