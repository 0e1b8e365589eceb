/*
 * Loads jobwork master records for a comma-separated list of reference ids or, if none is given,
 * of job ids, and turns each row into a Jobwork entity. The query joins each master row to three
 * account names, the customer's city row and a per-job roll-up of transaction quantities.
 * Read_JobworkNewFOrDirectNew first has BuildInParameters fill a shared parameter list and return
 * the matching placeholder names, and only then builds and runs the command. A failure is shown in
 * a message box, written to the exception log, and reported to the caller as null rather than as
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
         /// <summary>
         /// Id takes precedence, and JID is used only when Id is exactly "". A null Id still takes
         /// the Id branch, gets no parameters and so yields an empty list. The result is an empty
         /// list when no id survives parsing or no row matches, and null when any step throws.
         /// </summary>
         public List<Jobwork> Read_JobworkNewFOrDirectNew(string Id,string JID)
         {
             // Declared outside the try so the catch block can close a reader left open by a
             // failure partway through the loop.
             MySqlDataReader dr = null;
             try
             {
                 // The connection is stored in the class-level cn field, not in a local, so it is
                 // shared with the rest of the class.
                 cn = objCmp.ConnectForReader(0);
                 string sqlCmd = "";
                 List<Jobwork> list = new List<Jobwork>();
                 // M.* and TB.* bring in every master column and the summed quantities under their
                 // own names. The aliases WorkerName, SuppName and SalesAcc are the names the loop
                 // below reads.
                 sqlCmd += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                 // These are comma joins, so a master row appears only if every account lookup
                 // finds a match. A customer with several account_detail rows yields one output
                 // row per detail row.
                 sqlCmd += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                 // One row per IT_Id with the summed quantities. A job with no transaction rows
                 // has no TB row and is left out entirely. IT_Rate and IT_SubTotal are summed
                 // under the aliases totalMtrs and totalRMMtrs.
                 sqlCmd += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Rate) totalMtrs,sum(IT_SubTotal) totalRMMtrs, IT_Id   from jobwork_transaction group by IT_ID) TB  ";
                 // Account A is joined on the customer id, B on the supplier id and C on the
                 // customer id again. This fixes which name lands in CustName and which lands in
                 // SuppName.
                 sqlCmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                 sqlCmd += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                 List<MySqlParameter> parameters = new List<MySqlParameter>();
                 // For example, Id "5, 9" appends " and M.IM_RefId in (@refId0,@refId1)" and adds
                 // two parameters holding "5" and "9".
                 if (Id != "")
                 {
                     sqlCmd = sqlCmd + " and M.IM_RefId  in (" + BuildInParameters(Id, "refId", parameters) + ")";
                 }
                 else
                 {
                     // Runs when Id is "". The job ids are filtered against IM_Id in the same way,
                     // using @jobId placeholders.
                     sqlCmd = sqlCmd + " and M.IM_Id  in (" + BuildInParameters(JID, "jobId", parameters) + ")";
                 }

                 // Without this guard an input such as "" or "," would produce "in ()", which is
                 // invalid SQL. The caller gets an empty list instead of a logged error.
                 if (parameters.Count == 0)
                     return list;
                 MySqlCommand cmd = new MySqlCommand(sqlCmd, cn);
                 // Placeholder names are unique because BuildInParameters is called only once per
                 // call, so a single prefix and counter cover every parameter.
                 cmd.Parameters.AddRange(parameters.ToArray());
                 dr = cmd.ExecuteReader();
                 while (dr.Read())
                 {
                     Jobwork Entity = new Jobwork();
                     // Each column goes through ToString() before conversion. A NULL column
                     // becomes "" and Convert.ToInt64("") throws, so one NULL numeric field sends
                     // the whole call to the catch block and it returns null.
                     Entity.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                     Entity.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                     Entity.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                     Entity.Type__IM_Type = dr["IM_Type"].ToString();
                     Entity.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                     Entity.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                     Entity.InvNo__IM_InvNo = Convert .ToInt32 (dr["IM_InvNo"].ToString());
                     // The reader returns DBNull for NULL, not null, so the empty-string test is
                     // what actually skips NULL dates. A skipped date keeps its default value on
                     // the entity instead of throwing.
                     if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                         Entity.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                     Entity.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                     if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                         Entity.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                     Entity.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                     Entity.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                     if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                         Entity.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                     Entity.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                     if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                         Entity.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                     Entity.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                     Entity.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                     Entity.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                     // int.Parse throws on "", just like the Convert calls, so IM_NoOfBale must
                     // not be NULL.
                     Entity.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                     Entity.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                     Entity.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                     Entity.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                     Entity.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                     // CustName comes from account A, which is joined on IM_CustId and aliased
                     // WorkerName in the select.
                     Entity.CustName = dr["WorkerName"].ToString();
                     Entity.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                     // SalesAccName comes from account D, which is joined on IM_SalesAccId.
                     // IM_SalesDrAccId on the next line is read as a bare id with no name lookup.
                     Entity.SalesAccName = dr["SalesAcc"].ToString();
                     Entity.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                     Entity.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                     Entity.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                     Entity.SuppName = dr["SuppName"].ToString();
                     Entity.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                     Entity.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                     Entity.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                     Entity.From__IM_From = dr["IM_From"].ToString();
                     Entity.To__IM_To = dr["IM_To"].ToString();
                     Entity.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                     Entity.Freight__IM_Freight = dr["IM_Freight"].ToString();
                     Entity.Weight__IM_Weight = dr["IM_Weight"].ToString();
                     Entity.Courier__IM_Courier = dr["IM_Courier"].ToString();
                     Entity.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                     Entity.Rno__IM_RNo = dr["IM_Rno"].ToString();
                     Entity.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                     Entity.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                     Entity.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                     Entity.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                     Entity.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                     Entity.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                     Entity.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                     Entity.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                     // Percentages are copied as raw text and are not parsed, so a NULL percentage
                     // becomes "" without an error.
                     Entity.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                     Entity.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                     Entity.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                     Entity.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                     Entity.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                     Entity.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                     Entity.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                     Entity.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                     Entity.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                     Entity.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                     Entity.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                     Entity.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                     Entity.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                     Entity.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                     Entity.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                     Entity.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                     Entity.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                     Entity.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                     Entity.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                     Entity.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                     Entity.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                     Entity.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                     Entity.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                     Entity.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                     Entity.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                     Entity.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                     Entity.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                     Entity.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                     Entity.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                     Entity.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                     Entity.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                     Entity.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                     Entity.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                     Entity.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                     Entity.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                     Entity.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                     Entity.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                     Entity.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                     Entity.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                     Entity.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                     Entity.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                     Entity.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                     Entity.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                     Entity.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                     Entity.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                     Entity.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                     Entity.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                     Entity.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                     Entity.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                     Entity.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                     Entity.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                     Entity.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                     Entity.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                     Entity.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                     Entity.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                     Entity.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                     Entity.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                     Entity.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                     Entity.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                     Entity.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                     Entity.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                     Entity.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                     Entity.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                     Entity.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                     Entity.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                     Entity.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                     Entity.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                     Entity.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                     Entity.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                     Entity.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                     Entity.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                     Entity.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                     Entity.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                     Entity.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                     Entity.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                     Entity.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                     Entity.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                     Entity.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                     Entity.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                     Entity.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                     Entity.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                     // IM_RefId is the same column that the Id branch filters on, so every entity
                     // returned by that branch carries one of the requested reference ids.
                     Entity.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                     Entity.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                     Entity.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                     Entity.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                     Entity.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                     // The challan id column is copied verbatim as a string; any list inside it is
                     // not split here.
                     Entity.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                     Entity.Paid__IM_Paid = dr["IM_Paid"].ToString();
                     Entity.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                     // These totals come from the TB roll-up, not from the master row, so every
                     // entity of the same job carries the same sums. A SUM over only NULL values
                     // is NULL and makes this conversion throw.
                     Entity.TotalQty = Convert.ToDouble( dr["totalQty"].ToString ());
                     Entity.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                     Entity.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                     Entity.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                     // NetRcvdQty is filled from the summed IT_TotalPcs, and Mtrs and RMMtrs below
                     // come from the sums of IT_Rate and IT_SubTotal.
                     Entity.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                     Entity.Mtrs=Convert.ToDouble(dr["totalMtrs"].ToString());
                     Entity.RMMtrs = Convert.ToDouble(dr["totalRMMtrs"].ToString());


                     // Entities are added in the order the reader returns rows; the query has no
                     // ORDER BY, so no order is guaranteed.
                     list.Add(Entity);
                 }
                 // The reader is closed here, or in the catch below on error.
                 dr.Close();
                 // The reader is already closed at this point, but the shared connection in cn is
                 // left as it is.
                 return list;
             }
             catch (Exception err)
             {
                 // IsClosed avoids a second Close when the error happened after the reader was
                 // closed. The null check covers failures that occur before ExecuteReader returns.
                 if (dr != null && !dr.IsClosed)
                     dr.Close();
                 // GetType().Name gives the runtime type name, so the message reads like "Err ~
                 // JobworkDL ~  Read_JobworkNewFOrDirectNew()  :   <message> Source : <source>".
                 this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + err.Message + " Source : " + err.Source;
                 // The message box blocks until the user dismisses it, and only then is the entry
                 // written to the exception log.
                 MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                 // Callers can tell a failure (null) apart from a successful query with no matches
                 // (an empty list).
                 return null;
             }

         }

         private string BuildInParameters(string ids, string prefix, List<MySqlParameter> parameters)
         {
             List<string> names = new List<string>();
             // This check runs before Split, which would otherwise fail on a null string.
             if (ids == null)
                 return "";
             foreach (string part in ids.Split(','))
             {
                 string value = part.Trim();
                 // Pieces that are empty after trimming are skipped, whether they come from a
                 // doubled comma or a trailing comma.
                 if (value == "")
                     continue;
                 // The counter is names.Count rather than the loop position, so skipped pieces
                 // leave no gaps: "3,,7" numbers its values 0 and 1, not 0 and 2.
                 string name = "@" + prefix + names.Count;
                 names.Add(name);
                 // Each value is bound as text and is never parsed here, so a non-numeric piece
                 // reaches the database as a parameter value rather than as SQL text.
                 parameters.Add(new MySqlParameter(name, value));
             }
             // With no accepted values this returns "" and the parameter list is left unchanged,
             // which is the case the caller's Count check catches.
             return string.Join(",", names);
         }
    }
}
