/*
 * Reads one jobwork master record by id from MySQL and copies its columns into a new Jobwork. The
 * query joins the record with three account_master rows, one account_detail row and per-record
 * quantity totals summed from jobwork_transaction. The reader is walked row by row, and each row
 * overwrites the same object. If no row matches, the empty, default-valued Jobwork is returned. If
 * any step throws, the error is shown in a message box, written to the log through oGlobal.objLog,
 * and null is returned, so callers can tell a failed read from a record that was not found.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Reference;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL 
    {

      

     
      /// <summary>
      /// Because every join is an inner join, a master row with no jobwork_transaction rows, or
      /// whose customer, supplier or sales account has no match in account_master or
      /// account_detail, produces no row, and the caller gets the empty Jobwork.
      /// </summary>
      public Jobwork Read_JobworkInNew_Dyeing(long Id ) 
	{

		// Declared outside the try so the catch block can reach it and close it when the failure
		// happens after ExecuteReader.
		MySqlDataReader dr = null;
		try {
			// The connection is kept in the class field cn rather than a local, so it belongs to
			// this JobworkDL instance and not just to this call.
			cn = objCmp.ConnectForReader(0L);
            string qry = "";
			// Created before the query runs, so that if no row is read this default-valued object
			// is what gets returned.
			Jobwork objClass=new Jobwork();

        

            // M.* and TB.* bring every master and aggregate column. The aliases WorkerName,
            // SuppName and SalesAcc are looked up by name below, so renaming one here breaks its
            // lookup.
            qry += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
            // account_master appears three times, as A for the customer, B for the supplier and D
            // for the sales account, in a comma join whose conditions all sit in the WHERE clause.
            qry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
            // TB sums each quantity column per IT_Id across the whole transaction table, giving
            // one row per jobwork before the outer filter picks one. For example, two rows with
            // IT_pcs 10 and 15 give totalQty 25.
            qry += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id  from jobwork_transaction group by IT_ID) TB ";
            // C is matched on the customer id through AD_AccId. If account_detail holds several
            // rows for that account, the result has one row per detail row.
            qry += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
            qry += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";

            // The id is bound as a parameter, so its value never enters the SQL text.
            qry += " and M.IM_Id  = @Id";

            MySqlCommand cmd = new MySqlCommand(qry,cn);
            cmd.Parameters.AddWithValue("@Id", Id);
            dr = cmd.ExecuteReader();
			// There is no ORDER BY, so when several rows come back, the server decides which one
			// is read last and ends up in the result.
			while (dr.Read()) {
                // Each value is turned into a string before conversion. A NULL column becomes an
                // empty string, which the Convert and Parse calls reject with a FormatException,
                // so a NULL in any numeric column sends the whole read to the catch block and
                // returns null.
                objClass.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
				
objClass.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
objClass.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
objClass.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
objClass.Type__IM_Type = dr["IM_Type"].ToString();
objClass.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
objClass.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
objClass.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());

			// DBNull.ToString() gives an empty string, so the second test is what skips a database
			// NULL and leaves the date at its default. The null comparison alone does not catch
			// it.
			if (!(dr["IM_Date"]==null) && dr["IM_Date"].ToString()!="" ) {
			// The date is formatted to text and parsed back, using the current culture both times.
			objClass.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
			}
objClass.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                       if (!(dr["IM_EntryDate"] == null) && dr["IM_EntryDate"].ToString() != "")
                       {
                           objClass.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                       }
objClass.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
objClass.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
			if (!(dr["IM_ChallanDate"]==null) && dr["IM_ChallanDate"].ToString()!="" ) {
			objClass.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
			}
objClass.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
			if (!(dr["IM_LRDate"]==null) && dr["IM_LRDate"].ToString()!="" ) {
			objClass.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
			}
objClass.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
objClass.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
objClass.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
objClass.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
objClass.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
objClass.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
objClass.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
objClass.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
// CustName is filled from the WorkerName alias, which is the account_master row matched on
// IM_CustId.
objClass.CustName = dr["WorkerName"].ToString();
objClass.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
// SalesAccName comes from the D row, which is matched on IM_SalesAccId.
objClass.SalesAccName = dr["SalesAcc"].ToString();
objClass.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
objClass.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
objClass.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
objClass.SuppName = dr["SuppName"].ToString();
objClass.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
objClass.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
objClass.TransportName__IM_Transport = dr["IM_Transport"].ToString();
objClass.From__IM_From = dr["IM_From"].ToString();
objClass.To__IM_To = dr["IM_To"].ToString();
objClass.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
objClass.Freight__IM_Freight = dr["IM_Freight"].ToString();
objClass.Weight__IM_Weight = dr["IM_Weight"].ToString();
objClass.Courier__IM_Courier = dr["IM_Courier"].ToString();
objClass.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
objClass.Rno__IM_RNo = dr["IM_Rno"].ToString();
objClass.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
objClass.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
objClass.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
objClass.Note1__IM_Note1 = dr["IM_Note1"].ToString();
objClass.Note2__IM_Note2 = dr["IM_Note2"].ToString();
objClass.Note3__IM_Note3 = dr["IM_Note3"].ToString();
// The amounts are read in blocks: TotalAmt01, charges 01-05, TotalAmt02, taxes 01-05, TotalAmt03,
// charges 06-10, TotalAmt04, taxes 06-10, TotalAmt05, charges 11-15, and TotalAmt06, followed by
// round-off and bill amount.
objClass.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
objClass.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
// Each percentage column is kept as a string, while its matching amount is parsed to double. The
// same split holds for every charge and tax slot.
objClass.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
objClass.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
objClass.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
objClass.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
objClass.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
objClass.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
objClass.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
objClass.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
objClass.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
objClass.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
objClass.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
objClass.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
objClass.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
objClass.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
objClass.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
objClass.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
objClass.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
objClass.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
objClass.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
objClass.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
objClass.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
objClass.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
objClass.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
objClass.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
objClass.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
objClass.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
objClass.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
objClass.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
objClass.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
objClass.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
objClass.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
objClass.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
objClass.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
objClass.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
objClass.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
objClass.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
objClass.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
objClass.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
objClass.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
objClass.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
objClass.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
objClass.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
objClass.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
objClass.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
objClass.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
objClass.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
objClass.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
objClass.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
objClass.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
objClass.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
objClass.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
objClass.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
objClass.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
objClass.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
objClass.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
objClass.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
objClass.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
objClass.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
objClass.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
objClass.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
objClass.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
objClass.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
objClass.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
objClass.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
objClass.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
objClass.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
objClass.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
objClass.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
objClass.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
objClass.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
objClass.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
objClass.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
objClass.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
objClass.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
objClass.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
objClass.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
objClass.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
objClass.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
objClass.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
objClass.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
objClass.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
objClass.RefId__IM_RefId = System.Convert.ToInt64(dr["IM_RefId"].ToString());
objClass.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
objClass.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
objClass.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
objClass.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
// IM_ChallanIds is stored as the raw column text, with no splitting or parsing here.
objClass.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
objClass.Paid__IM_Paid = dr["IM_Paid"].ToString();
objClass.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
// From here on, the values come from the TB aggregates rather than the master row. SUM returns
// NULL when every summed value in the group is NULL, and that NULL fails conversion just like a
// NULL master column.
objClass.InvQty = System.Convert.ToDouble(dr["InvQty"].ToString());
                objClass.TotalQty = System.Convert.ToDouble(dr["totalQty"].ToString());
                objClass.RcvdQty = System.Convert.ToDouble(dr["RcvdPcs"].ToString());
                objClass.DamagedQty = System.Convert.ToDouble(dr["DamagedPcs"].ToString());
                objClass.SortedQty = System.Convert.ToDouble(dr["SortedPcs"].ToString());
                // NetRcvdQty is read from the TotalPcs alias, the sum of IT_TotalPcs.
                objClass.NetRcvdQty = System.Convert.ToDouble(dr["TotalPcs"].ToString());
                // TotalRoundOff is the sum of IT_PTS over the jobwork's transaction rows.
                objClass.TotalRoundOff = System.Convert.ToDouble(dr["TotalRoundOff"].ToString());
			}
			// The reader is closed here on the success path, and in the catch block otherwise.
			dr.Close();
		
			// When the loop never ran, this is the default-valued object created at the start, not
			// null.
			return(objClass);
		
		} catch (Exception err) {
			// The null check covers a failure before ExecuteReader, when no reader exists yet. The
			// IsClosed check avoids closing a reader twice.
			if (dr != null && !dr.IsClosed) dr.Close();

			// LogMessage is a member field, so the text stays available on the instance after this
			// method returns. It combines the class name, this method's name found by reflection,
			// the exception message and its source.
			LogMessage  = "Err ~ " + GetType().Name + " ~  " +  System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
			// MessageBox.Show is modal and blocks this call until the user dismisses it, so
			// logging and the null return happen only afterward.
			MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog (LogMessage);
			// A null result marks a failed read, as opposed to the empty object returned for a
			// record that was not found. Callers need to check for it before using any field.
			return(null);
		}	
	}
    }
}
