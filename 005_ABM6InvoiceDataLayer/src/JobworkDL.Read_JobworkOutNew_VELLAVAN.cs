/*
 * Loads one jobwork entry by its id into a Jobwork object. A single MySQL query joins the
 * jobwork_master row to three account_master names, an account_detail city, quantity totals summed
 * from the entry's own jobwork_transaction rows, and a left-joined meter total from transaction
 * rows whose IT_RefId points back to the entry. The reader's columns are then copied into the
 * object field by field. The method returns the filled object when a row is found, a Jobwork left
 * at its defaults when the joins match nothing, and null after any exception, which is first shown
 * in a message box and written to the log.
 */
using System;
using LorraTor;
using ABM6_Account;

using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Runs the query for the given master id and reads the result into a new Jobwork. Callers
        /// have to tell three outcomes apart: a filled object, an object with default values when
        /// no row matched, and null when anything in the try block threw.
        /// </summary>
        public Jobwork Read_JobworkOutNew_VELLAVAN(long Id)
        {
            // Declared outside the try so the catch block can still reach the reader and close it.
            MySqlDataReader dr = null;
            try
            {
                // The reader runs on whatever connection objCmp.ConnectForReader(0) returns. That
                // connection is stored in the class field cn and is not closed in this method.
                cn = objCmp.ConnectForReader(0);
                string sSql = "";
                // Created before the query runs, so an empty result still returns this object with
                // its default values rather than null.
                Jobwork Purchase = new global::ABM6_Invoice.Defination.Jobwork();
                
                sSql += " select  * from ";
                // All four account lookups are inner joins in the WHERE clause. If the customer,
                // the supplier, the customer's account_detail row or the sales account is missing,
                // the master row drops out and no row is read.
                sSql += " (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                sSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // TB totals the transaction rows that belong to each jobwork through IT_ID. It is
                // also inner-joined, so an entry with no transaction rows returns nothing at all.
                sSql += "  (select sum(IT_Mtrs) BillingQty,sum(IT_RMMtrs) RvcdQty,sum(IT_RMcut) Rejection,sum(IT_Cut) Sortage   ,sum(IT_InvQty) TotalQty, IT_Id    from jobwork_transaction group by IT_ID) TB ";
                sSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                sSql += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // The id is written straight into the SQL text. For Id = 42 the inner query ends
                // "and M.IM_Id = 42 )JO".
                sSql += " and M.IM_Id  = " + Id + " )JO";
                // JI sums IT_RMMtrs over transaction rows whose IT_RefId is this id. Without GROUP
                // BY it yields one row; with no matches its Id is NULL, the left join finds no
                // partner and Processing comes back NULL. For example, two referring rows with 8
                // and 4 give Processing 12.
                sSql += "   left join (select sum(IT_RMMtrs) Processing,IT_RefId Id from jobwork_transaction where IT_RefId = "+Id +") JI on JO.IM_Id = JI.Id ";


                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                // Because the query selects JO.*, the columns include every jobwork_master column,
                // the TB totals and the aliases WorkerName, SuppName, City and SalesAcc.
                dr = cmd.ExecuteReader();

                // Each row read overwrites the same Purchase object, so if several rows come back,
                // the last one wins.
                while (dr.Read())
                {
                    // Numeric columns are converted from their string form. A NULL column gives
                    // DBNull, whose ToString() is "", and converting "" throws FormatException.
                    // Any such column that is NULL therefore sends the method to the catch block
                    // and makes it return null.
                    Purchase.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Purchase.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Purchase.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Purchase.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    // Text columns read through ToString() become "" when NULL, so they never
                    // throw.
                    Purchase.Type__IM_Type = dr["IM_Type"].ToString();

                    Purchase.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Purchase.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Purchase.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a NULL column, so the test
                    // against "" is what actually skips a NULL date. The property then keeps
                    // whatever value the new Jobwork gave it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    { Purchase.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    Purchase.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    { Purchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }

                    Purchase.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    Purchase.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    { Purchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }

                    Purchase.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    { Purchase.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }

                    Purchase.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Purchase.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Purchase.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    { Purchase.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    // int.Parse behaves like Convert.ToInt32 here and also throws on an empty
                    // string.
                    Purchase.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Purchase.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Purchase.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Purchase.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    Purchase.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // The customer's name comes from the account_master row joined through
                    // IM_CustId under the alias WorkerName, and it is stored as CustName.
                    Purchase.CustName = dr["WorkerName"].ToString();

                    Purchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    // SalesAcc is the account name joined through IM_SalesAccId.
                    Purchase.SalesAccName = dr["SalesAcc"].ToString();
                    Purchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    Purchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    Purchase.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // SuppName is the account name joined through IM_SuppId.
                    Purchase.SuppName = dr["SuppName"].ToString();

                    Purchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    Purchase.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Purchase.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Purchase.From__IM_From = dr["IM_From"].ToString();
                    Purchase.To__IM_To = dr["IM_To"].ToString();
                    Purchase.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Purchase.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Purchase.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Purchase.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Purchase.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Purchase.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    Purchase.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Purchase.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Purchase.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Purchase.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Purchase.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Purchase.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Amounts are parsed as double with the current culture's number format, so a
                    // decimal separator that doesn't match that format fails or misreads.
                    Purchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    Purchase.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as text, unlike the amount columns, so a
                    // NULL percentage becomes "" instead of throwing.
                    Purchase.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    Purchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    Purchase.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    Purchase.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    Purchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    Purchase.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    Purchase.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    Purchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    Purchase.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    Purchase.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    Purchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    Purchase.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    Purchase.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    Purchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    Purchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    Purchase.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    Purchase.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    Purchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    Purchase.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    Purchase.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    Purchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    // The column is IM_Tax03Desc, but it goes into the property spelled
                    // Tax03Des__IM_Tax03Desc.
                    Purchase.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    Purchase.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    Purchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    Purchase.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    Purchase.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    Purchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    Purchase.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    Purchase.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    Purchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());


                    Purchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    Purchase.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    Purchase.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    Purchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    Purchase.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    Purchase.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    Purchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    Purchase.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    Purchase.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    Purchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    Purchase.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    Purchase.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    Purchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    Purchase.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    Purchase.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    Purchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    Purchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    // The tax06 to tax10 description properties begin with a lower-case "t". They
                    // must be referenced with that exact spelling.
                    Purchase.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    Purchase.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    Purchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    Purchase.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    Purchase.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    Purchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    Purchase.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    Purchase.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    Purchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    Purchase.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    Purchase.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    Purchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    Purchase.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    Purchase.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    Purchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    Purchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());


                    Purchase.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    Purchase.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    Purchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    Purchase.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    Purchase.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    Purchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    Purchase.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    Purchase.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    Purchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    Purchase.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    Purchase.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    Purchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    Purchase.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    Purchase.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    Purchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    Purchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    Purchase.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Purchase.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    Purchase.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    Purchase.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Purchase.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Purchase.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Purchase.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as raw text into ChallanId and is not split or
                    // parsed here.
                    Purchase.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    Purchase.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    Purchase.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Purchase.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The TB aliases map to properties with different names. TotalQty sums
                    // IT_InvQty, RvcdQty (IT_RMMtrs) goes to RcvdQty, Rejection (IT_RMcut) goes to
                    // DamagedQty, and Sortage (IT_Cut) goes to SortedQty.
                    Purchase.TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    Purchase.RcvdQty = Convert.ToDouble(dr["RvcdQty"].ToString());
                    Purchase.DamagedQty = Convert.ToDouble(dr["Rejection"].ToString());
                    Purchase.SortedQty = Convert.ToDouble(dr["Sortage"].ToString());
                    // Processing is the only total that can be NULL, because it comes from the
                    // left join. When no transaction row refers to this id, NetRcvdQty keeps its
                    // default value.
                    if (dr["Processing"] != null && dr["Processing"].ToString() != "")
                    { 
                        Purchase.NetRcvdQty = Convert.ToDouble(dr["Processing"].ToString()); 
                    }
                    // BillingQty is the sum of IT_Mtrs over the entry's own transaction rows. For
                    // example, rows with 10 and 15 give Mtrs 25.
                    Purchase.Mtrs = Convert.ToDouble(dr["BillingQty"].ToString());


                }

                // The reader is closed here on the success path and in the catch block on failure.
                dr.Close();
                // Reached both when a row was read and when none matched. Only an exception
                // produces null.
                return Purchase;
            }
            catch (Exception ex)
            {
                // The reader may be null if connecting or executing failed before it was assigned,
                // or it may already be closed if the failure came after the success-path Close.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The log text has the form "Err ~ JobworkDL ~ Read_JobworkOutNew_VELLAVAN() : message
                // Source : source".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until it is dismissed, so the log
                // write below happens only afterwards.
                MessageBox.Show(LogMessage);
                // Logged through oGlobal.objLog after the message box returns.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller receives null for every failure, whether from a connection, SQL or
                // conversion error, with no exception propagated.
                return null;
            }
        }
    }
}
