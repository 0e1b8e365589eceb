/*
 * Loads one jobwork master record by its id into a Jobwork object, along with quantity totals
 * summed from its transaction rows and a net-received total from transactions that point back to
 * it. One SQL query joins the master row to three account-name lookups, a city lookup and a
 * per-record aggregate, then left-joins a second aggregate. Each column of the returned row is
 * copied into the object, with numbers and dates parsed from their text form. The reader uses the
 * class field cn, opened by objCmp.ConnectForReader(0). Any exception is shown in a message box,
 * written to the log, and turned into a null return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using LorraTor;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region General Function
        //inproce
        public ABM6_Invoice.Defination.Jobwork Read_JobworkInProcess(long Id, long EditId)
        {
            // Declared outside the try block so the catch block can still close the reader if the
            // failure happens after it was opened.
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            try
            {
                // Connect to the DataBase
                cn = objCmp.ConnectForReader(0);
                // The query text is built by concatenation, and the numeric Id is inserted
                // directly as digits in two places: the inner filter and the JI subquery.
                string SQL = "";
                ABM6_Invoice.Defination.Jobwork M = new ABM6_Invoice.Defination.Jobwork();
                SQL = " select * from  ";
                // account_master is joined three times under different aliases. A gives the name
                // for IM_CustId, exposed as WorkerName. B gives the supplier name for IM_SuppId. D
                // gives the sales account name for IM_SalesAccId. C, from account_detail, supplies
                // the customer's city.
                SQL += " (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // These are inner joins written as a comma list with WHERE conditions. The master
                // row comes back only if every account lookup matches and at least one
                // jobwork_transaction row has IT_Id equal to the master id. Otherwise the reader
                // returns nothing and an unfilled Jobwork is returned.
                SQL += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // TB collapses transaction rows into one total row per IT_Id. For example, rows
                // with IT_Mtrs 10 and 15 give BillingQty 25. The aliases RvcdQty, Rejection,
                // Sortage and TotalQty are the column names read back further down, so renaming
                // them here breaks the mapping.
                SQL += "  (select sum(IT_Mtrs) BillingQty,sum(IT_RMMtrs) RvcdQty,sum(IT_RMcut) Rejection,sum(IT_Cut) Sortage   ,sum(IT_InvQty) TotalQty, IT_Id    from jobwork_transaction group by IT_ID) TB ";
                SQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                SQL += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                SQL += " and M.IM_Id  = " + Id + " ) JO";
                // JI sums IT_RMmtrs over transaction rows whose IT_RefId equals this Id. An
                // aggregate without GROUP BY still yields one row when nothing matches, with
                // NetRcvd and Id both NULL. The join on JO.Im_Id = NULL then fails, and the LEFT
                // JOIN keeps the master row with NetRcvd NULL.
                SQL += " left join (select  Sum(IT_RMmtrs) NetRcvd ,IT_RefId Id from jobwork_transaction where IT_REfId = " + Id + ") JI on  JO.Im_Id = JI.Id ";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SQL, cn);
                // Executes on the shared connection cn. The reader must be closed before cn can
                // run another command.
                dr = cmd.ExecuteReader();
                // Each row read overwrites the same fields of M, so if more than one row matched,
                // the last one wins.
                while (dr.Read())
                {
                    // invoice Maser Data
                    M.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    M.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    M.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    M.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    M.Type__IM_Type = dr["IM_Type"].ToString();
                    M.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    M.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    M.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The != null test is always true for DBNull. The empty-string test is what
                    // skips NULL dates, leaving the property at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // The date goes through its text form. ToString and Convert.ToDateTime
                        // both use the current culture, so the round trip reads back the same
                        // value.
                        M.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    M.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        M.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    M.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    M.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        M.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    M.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        M.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    M.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    M.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    M.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        M.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    // int.Parse behaves like Convert.ToInt32 here. It succeeds on digits and
                    // throws on the empty string produced by a NULL column.
                    M.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    M.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    M.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    M.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    M.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName is filled from WorkerName, which is the account name matched
                    // through IM_CustId, not a separate worker column.
                    M.CustName = dr["WorkerName"].ToString();
                    M.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    M.SalesAccName = dr["SalesAcc"].ToString();
                    M.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    M.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    M.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    M.SuppName = dr["SuppName"].ToString();
                    M.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    M.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    M.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    M.From__IM_From = dr["IM_From"].ToString();
                    M.To__IM_To = dr["IM_To"].ToString();
                    M.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight, weight, courier and insurance are copied as text with no numeric
                    // parsing. Any value, including an empty one from NULL, is accepted.
                    M.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    M.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    M.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    M.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    M.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    M.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    M.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    M.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    M.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    M.Note2__IM_Note2 = dr["IM_Note2"].ToString(); ;
                    M.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amounts and totals are parsed as doubles from text formatted in the current
                    // culture. A NULL in any of these columns throws and makes the method return
                    // null.
                    M.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    M.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString(); ;
                    // Percentage columns stay strings, unlike the matching Amt columns. A NULL
                    // percentage becomes an empty string rather than an error.
                    M.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString(); ;
                    M.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    M.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString(); ;
                    M.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    M.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    M.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    M.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    M.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    M.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    M.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    M.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    M.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    M.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    M.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    M.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    M.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    M.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    M.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    M.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    M.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    M.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    // This property's name uses Tax03Des, not Tax03Desc, while the column read is
                    // IM_Tax03Desc.
                    M.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    M.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    M.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    M.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    M.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    M.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    M.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    M.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    M.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    M.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    M.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    M.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    M.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    M.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    M.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    M.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    M.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    M.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    M.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    M.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    M.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    M.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    M.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    M.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    M.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    M.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // Tax06 through Tax10 description properties start with a lowercase tax
                    // prefix. The columns they read follow the usual IM_Tax naming.
                    M.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    M.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    M.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    M.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    M.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    M.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    M.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    M.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    M.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    M.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    M.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    M.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    M.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    M.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    M.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    M.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    M.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    M.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    M.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    M.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    M.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    M.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    M.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    M.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    M.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    M.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    M.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    M.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    M.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    M.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    M.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    M.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff is read from the column IM_RndOff, whose name differs from the
                    // property's.
                    M.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    M.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RefId and VoucherId are parsed as 64-bit values, matching Id. Most other id
                    // columns are parsed as 32-bit ints, and those throw OverflowException on
                    // values above int.MaxValue.
                    M.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    M.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    M.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    M.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    M.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as one raw string, so any list it holds is not split
                    // here.
                    M.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    M.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    M.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // These four totals come from the TB aggregate, not from the master table.
                    // They always have values because the inner join requires at least one
                    // transaction row.
                    M.TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    // The column is spelled RvcdQty in the query alias, and this lookup must use
                    // that exact spelling.
                    M.RcvdQty = Convert.ToDouble(dr["RvcdQty"].ToString());
                    M.DamagedQty = Convert.ToDouble(dr["Rejection"].ToString());
                    M.SortedQty = Convert.ToDouble(dr["Sortage"].ToString());
                    // NetRcvd is NULL when no transaction refers back to this Id. In that case
                    // NetRcvdQty keeps its default instead of throwing.
                    if (dr["NetRcvd"] != null && dr["NetRcvd"].ToString() != "")
                    {
                        M.NetRcvdQty = Convert.ToDouble(dr["NetRcvd"].ToString());
                    }
                    // Mtrs takes BillingQty, the sum of IT_Mtrs over this record's transactions.
                    M.Mtrs = Convert.ToDouble(dr["BillingQty"].ToString());
                }
                // Closes the reader on the success path. The connection in cn is not closed in
                // this method.
                dr.Close();
                // When no row matched the joins, M comes back with only default field values
                // rather than null. A null result signals only an exception.
                return M;
            }
            catch (Exception Ex)
            {
                // Closes the reader only if it was opened and is still open. A failure inside
                // ConnectForReader or ExecuteReader leaves dr null.
                if (dr != null && !dr.IsClosed) dr.Close();
                // Produces text like "Err ~ JobworkDL ~  Read_JobworkInProcess()  :   " followed
                // by the exception message and its Source. GetType() reports the runtime type of
                // this instance.
                LogMessage = "Err ~ " + GetType().Name
                            + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                            + Ex.Message + " Source : " + Ex.Source;

                // The modal message box blocks until the user dismisses it. Only then is the same
                // text written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, since every failure, including a single unparsable
                // column, ends here.
                return null;
            }
        }

        #endregion

    }

}
