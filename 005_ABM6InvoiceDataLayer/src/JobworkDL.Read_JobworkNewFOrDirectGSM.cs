/*
 * Reads jobwork master rows from MySQL for a set of reference ids or, failing that, a set of job
 * ids, joins each with account names and with quantity totals summed from its transaction rows,
 * and maps every result row to a Jobwork object. The SQL is built as text, a parameterised IN
 * filter is appended through AddInParameters on the same command, and the rows are read one by one
 * on the connection from objCmp.ConnectForReader. The method depends on state held by the partial
 * class: the connection field cn, the objects objCmp and oGlobal, and the LogMessage field. An
 * empty list means either that the filter added no parameters or that no row matched, while null
 * means an exception was caught, shown in a message box and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM6_Invoice.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        /// <summary>
        /// Id takes precedence: when it is not the empty string it alone filters on IM_RefId and
        /// JID is ignored; only when Id is exactly "" is JID used to filter on IM_Id. A null Id is
        /// not equal to "" and so also takes the IM_RefId branch. Callers must treat a null result
        /// as an error and an empty list as no data.
        /// </summary>
        public List<Jobwork> Read_JobworkNewFOrDirectGSM(string Id, string JID,ref System.Data.DataTable dt)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure; it stays null if the failure happens before ExecuteReader.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, so it is
                // shared with other members of the partial class; the command created below is
                // bound to it.
                cn = objCmp.ConnectForReader(0);
                string strSelect = "";
                List<Jobwork> Grid_data = new List<Jobwork>();
                // M.* and TB.* bring in every master column plus the aggregated totals; the three
                // aliases on account_master are needed because the same table supplies the
                // customer name, the supplier name and the sales account name under different
                // column names.
                strSelect = strSelect + " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                 // The comma-separated tables are inner joins, so a master row is returned only if
                 // its customer, supplier, customer detail and sales account all exist; a missing
                 // account drops the whole job from the result rather than leaving a blank name.
                 strSelect = strSelect +  "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                 // The derived table TB holds one row per IT_Id with sums over that job's
                 // transaction rows, for example two rows with IT_pcs 10 and 5 give totalQty 15.
                 // Because it is joined on IT_Id, a job with no transaction rows at all is not
                 // returned.
                 strSelect = strSelect + " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Rate) totalMtrs,sum(IT_SubTotal) totalRMMtrs, IT_Id   from jobwork_transaction group by IT_ID) TB  ";
                 // account_detail is matched on the customer id alone, so each detail row stored
                 // for that customer yields its own copy of the job in the result.
                 strSelect = strSelect +  " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                 strSelect = strSelect  + " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // The command starts with empty text so that AddInParameters can attach its
                // parameters to it before the final SQL string is known; the text is assigned only
                // after the filter is complete.
                MySqlCommand cmd = new MySqlCommand("", cn);
                if (Id != "")
                {
                    strSelect = strSelect + " and M.IM_RefId  in (" + AddInParameters(cmd, "refId", Id) + ")";
                }
                else
                {
                    // This branch runs for any Id equal to "", including the case where JID is
                    // also empty; the parameter count check below then decides whether the query
                    // runs.
                    strSelect = strSelect + " and M.IM_Id  in (" + AddInParameters(cmd, "jobId", JID) + ")";
                }
                // The parameter count is the only test used here of whether the IN list received
                // any values; with none, the query is never sent and an empty list is returned
                // instead of running an IN clause with nothing in it.
                if (cmd.Parameters.Count == 0)
                    return Grid_data;
                cmd.CommandText = strSelect;
                // ExecuteReader runs the joined query; a SQL or connection error thrown here goes
                // to the catch block and makes the method return null.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Jobwork obj = new Jobwork();
                    // Every value is read by column name and converted from its string form; for
                    // the numeric columns a NULL becomes an empty string, the Convert or Parse
                    // call throws FormatException, and the whole read fails into the catch rather
                    // than skipping that row.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The date columns are the only ones guarded: a NULL date reads as an empty
                    // string, the assignment is skipped and the property keeps whatever value a
                    // new Jobwork starts with.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = (dr["IM_CustAdd"].ToString());
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName is taken from WorkerName, the alias for the account_master row
                    // joined on IM_CustId, so the customer id and this name always refer to the
                    // same account.
                    obj.CustName = (dr["WorkerName"].ToString());
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccName = (dr["SalesAcc"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj.SuppName = (dr["SuppName"].ToString());
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = (dr["IM_Transport"].ToString());
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as strings exactly as read, while the
                    // matching amount columns are parsed to double, so only the amounts can fail
                    // on a NULL.
                    obj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount follow the five totals and all the charge and
                    // tax groups; they are copied as stored and not recomputed from the other
                    // amounts.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // IM_RefId is read as a 64-bit value, the same width as IM_Id, and is the
                    // column matched by the Id filter above.
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The remaining fields come from the TB aggregate and not from jobwork_master;
                    // each is a sum over all transaction rows of this job.
                    obj.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());
                    obj.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    obj.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                    obj.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                    // NetRcvdQty takes the sum of IT_TotalPcs, which is a separate column from the
                    // received, damaged and sorted sums read just above; no arithmetic between
                    // them is done here.
                    obj.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    // Mtrs is the sum of IT_Rate and RMMtrs the sum of IT_SubTotal, under the
                    // aliases totalMtrs and totalRMMtrs given in the query.
                    obj.Mtrs = Convert.ToDouble(dr["totalMtrs"].ToString());
                    obj.RMMtrs = Convert.ToDouble(dr["totalRMMtrs"].ToString());
                    // A row is added only after all of its fields have converted; one failing row
                    // aborts the loop, and the rows already collected are discarded because the
                    // catch returns null.
                    Grid_data.Add(obj);    
                }
                // The reader is closed here and also in the catch block. The connection comes from
                // objCmp.ConnectForReader and is neither closed nor disposed in this method.
                dr.Close();
                // The list is returned in the order the reader delivered the rows; the query has
                // no ORDER BY, so that order is not fixed by this code.
                return Grid_data;

            }
            catch (Exception ex)
            {
                // The message names the runtime type and this method, followed by the exception
                // text and source, and is both shown and logged below.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The reader is closed only if it was opened and is still open, which covers
                // failures both before ExecuteReader and partway through the loop.
                if (dr != null && !dr.IsClosed) dr.Close();
                // MessageBox.Show blocks until the user dismisses it, so the log entry on the next
                // line is written only after that, and the call must run where a message box can
                // be shown.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the error signal here, distinct from the empty list returned when the
                // filter added no parameters or no row matched.
                return null;
            }
        }

    }
}
