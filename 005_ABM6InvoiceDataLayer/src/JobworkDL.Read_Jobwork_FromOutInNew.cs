/*
 * Loads one jobwork master record by id and maps its columns onto a new Jobwork object. The query
 * joins account_master twice, as A for the customer id and B for the supplier id, so both account
 * names come back with the master columns. The reader runs on the shared connection field cn,
 * opened through objCmp. On any exception the reader is closed if open, a message built from the
 * class and method names is shown and logged, and null is returned.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
	public partial class JobworkDL
	{

		/// <summary>
		/// Returns null only on failure; when no row matches, the loop never runs and a Jobwork
		/// with every field left at its default is returned, so callers must treat that case
		/// separately.
		/// </summary>
		public Jobwork Read_Jobwork_FromOutInNew(long Id)
		{
			MySqlDataReader reader = null;
			try
			{
				// The connection goes into the class-level cn field rather than a local, so other
				// members of the partial class share it.
				cn = objCmp.ConnectForReader(0L);				

				string qry = "";
				// Created before the query runs so that a query with no matching row still returns
				// an object.
				Jobwork oJobwork = new Jobwork();

				qry = qry + " select M.*,A.Am_AccName WorkerName  ,B.AM_AccName SuppName ";
				qry = qry + "  from jobwork_master M, account_master A, account_master B" ;
				// These are inner joins: a record whose IM_CustId or IM_SuppId has no
				// account_master row is not returned and yields the default object.
				qry = qry + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId=B.AM_AccId";
				// The long id is appended as decimal text, e.g. Id 42 gives "and M.IM_Id  = 42".
				qry = qry + " and M.IM_Id  = " + Id + "";


				MySqlCommand cmd = new MySqlCommand(qry, cn);
				reader = cmd.ExecuteReader();

				// If more than one row came back, each row overwrites the same object, so the last
				// row read wins.
				while (reader.Read())
				{

					// Numeric columns go through ToString first; a NULL column becomes "" and the
					// conversion throws FormatException, which lands in the catch and returns
					// null.
					oJobwork.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
					oJobwork.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
					oJobwork.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
					oJobwork.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
					oJobwork.Type__IM_Type = reader["IM_Type"].ToString();
					oJobwork.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
					oJobwork.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
					oJobwork.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
					// The empty-string check is what skips NULL dates, because a NULL value's text
					// is ""; the date property then keeps its default.
					if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
					{  oJobwork.Date__IM_Date =Convert.ToDateTime( reader["IM_Date"].ToString());
					}
					oJobwork.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
					if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
					{  oJobwork.EntryDate__IM_EntryDate =Convert.ToDateTime( reader["IM_EntryDate"].ToString());
					}
					oJobwork.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
					oJobwork.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
					if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
					{  oJobwork.ChallanDate__IM_ChallanDate =Convert.ToDateTime( reader["IM_ChallanDate"].ToString());
					}
					oJobwork.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
					if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
					{  oJobwork.LRDate__IM_LRDate =Convert.ToDateTime( reader["IM_LRDate"].ToString());
					}
					oJobwork.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
					oJobwork.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
					oJobwork.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
					oJobwork.NoOFBale__IM_NoOfBale =int.Parse( reader["IM_NoOfBale"].ToString());
					oJobwork.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
					oJobwork.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
					oJobwork.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
					oJobwork.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
					// CustName comes from the WorkerName alias, which is account A's name, i.e.
					// the customer account.
					oJobwork.CustName= reader["WorkerName"].ToString();
					oJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
					oJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
					oJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
					oJobwork.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
					// SuppName is account B's name, matched through IM_SuppId.
					oJobwork.SuppName= reader["SuppName"].ToString();
					oJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
					oJobwork.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
					oJobwork.TransportName__IM_Transport = reader["IM_Transport"].ToString();
					oJobwork.From__IM_From = reader["IM_From"].ToString();
					oJobwork.To__IM_To = reader["IM_To"].ToString();
					oJobwork.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
					oJobwork.Freight__IM_Freight = reader["IM_Freight"].ToString();
					oJobwork.Weight__IM_Weight = reader["IM_Weight"].ToString();
					oJobwork.Courier__IM_Courier = reader["IM_Courier"].ToString();
					oJobwork.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
					oJobwork.Rno__IM_RNo = reader["IM_Rno"].ToString();
					oJobwork.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
					oJobwork.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
					oJobwork.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
					oJobwork.Note1__IM_Note1 = reader["IM_Note1"].ToString();
					oJobwork.Note2__IM_Note2 = reader["IM_Note2"].ToString();
					oJobwork.Note3__IM_Note3 = reader["IM_Note3"].ToString();
					oJobwork.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
					oJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
					oJobwork.OrderId__IM_OrderId = Convert.ToInt64(reader["IM_OrderId"].ToString());
					oJobwork.RefId__IM_RefId = Convert.ToInt64(reader["IM_RefId"].ToString());
					oJobwork.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
					oJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
					oJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
					oJobwork.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
					oJobwork.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
					oJobwork.Paid__IM_Paid = reader["IM_Paid"].ToString();
					oJobwork.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();


				}

				// This line is reached only when every row parsed; a thrown exception skips it and
				// the catch closes the reader.
				reader.Close();
				return oJobwork;
			}
			catch (Exception ex)
			{
				// The reader is still null when the failure happens before ExecuteReader, for
				// example while connecting or building the command.
				if (reader != null && !reader.IsClosed)
					reader.Close();
				// For this class the message reads like "Err ~ JobworkDL ~
				// Read_Jobwork_FromOutInNew()  :   <message> Source : <source>"; GetType() reports
				// the runtime type.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				// The dialog is modal, so the log entry is written only after the user dismisses
				// it.
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return null;
			}
		}
	}
}
