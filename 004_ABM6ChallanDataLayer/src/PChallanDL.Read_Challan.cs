/*
 * Loads one purchase challan by its id and returns it as a PChallan. A single query joins the
 * challan master row to the customer, agent and haste account names, the customer's city, and the
 * summed metres of its transaction rows. The method copies each column into the object, then adds
 * the received quantity and the pending amount. It closes the reader and then fills in the line
 * items. Any exception shows a message box, writes the exception log and returns null instead of a
 * challan.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Reflection;

using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Item;

using ABM6_Challan.Defination;
using ABM6_Voucher;

namespace ABM6_Challan.DataLayer
{
	public partial class PChallanDL
	{
		#region "Create / Update"

		/// <summary>
		/// Returns a PChallan even when no master row matches the Id: its header fields keep their
		/// defaults and only the transaction load at the end adds data. Callers can tell a failed
		/// read only by the null that the catch block returns.
		/// </summary>
		public PChallan Read_Challan(Int64 Id)
		{
			// Declared outside the try so the catch block can close a reader that is still open
			// after a failure partway through reading.
			MySqlDataReader dr = null;
			try
			{

				// The connection goes into the shared field cn, which the command below runs on.
				cn = objCmp.ConnectForReader();
				PChallan _Chalan = new PChallan();

				string SQL = "";
				// The joins are implicit inner joins: account_master appears three times, as C, A
				// and H, so it can supply separate customer, agent and haste names. If the
				// customer, agent or haste account, or the customer's account_detail row, is
				// missing, no row comes back and the challan header stays at its defaults.
				SQL = "select  IM.*,TB.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
				SQL = SQL + "  from purchasechallan_master IM, account_master C, account_master A, account_master H ,  account_detail AD , ";
				// An aggregate subquery with no GROUP BY always yields exactly one row, so joining
				// TB never multiplies the master row. When the challan has no transaction rows,
				// the sum is NULL.
				SQL = SQL + "  (select sum(IT_Mtrs) Mtrs from purchasechallan_transaction where It_Id = " + Id + ") TB  ";
				// A customer with several account_detail rows gives one result row per detail row.
				// The loop below then overwrites the fields each time, so the City from the last
				// row read is the one kept.
				SQL = SQL + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
				// The Int64 Id is concatenated as plain digits into both the subquery and this
				// filter, so both parts of the query refer to the same challan.
				SQL = SQL + "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;

				MySqlCommand cmd = new MySqlCommand(SQL, cn);
				dr = cmd.ExecuteReader();
				// IM_Id selects a single challan, so normally this runs once. Zero rows skip the
				// loop entirely, and several rows (see the account_detail join) leave the values
				// from the last one.
				while (dr.Read())
				{
					// Each value is read through ToString and then converted. A NULL column
					// arrives as DBNull, whose text is "", and Convert.ToInt64("") throws a
					// FormatException that lands in the catch block. So every unguarded numeric or
					// date column like this one must be non-NULL for the read to succeed.
					_Chalan.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
					_Chalan.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
					_Chalan.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
					_Chalan.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
					_Chalan.Type__IM_Type = dr["IM_Type"].ToString();
					// For the guarded columns, the "" test is what catches a NULL value. The
					// property then keeps its default instead of the conversion throwing.
					if ((dr["IM_OrderId"].ToString() != "") && (dr["IM_OrderId"] != null))
					{
						_Chalan.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
					}
					if ((dr["IM_TaxTypeId"] != null) && (dr["IM_TaxTypeId"].ToString() != ""))
					{
						_Chalan.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
					}
					if ((dr["IM_InvoiceTypeId"] != null) && (dr["IM_InvoiceTypeId"].ToString() != ""))
					{
						_Chalan.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
					}

					_Chalan.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
					_Chalan.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
					_Chalan.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
					if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
					{
						// The date goes through its string form and back, so Convert.ToDateTime
						// parses it using the same current culture that produced the text.
						_Chalan.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
					}
					_Chalan.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
					if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
					{
						_Chalan.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
					}
					_Chalan.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
					if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
					{
						_Chalan.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
					}
					_Chalan.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
					if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
					{
						_Chalan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
					}
					_Chalan.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
					if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
					{
						_Chalan.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
					}
					_Chalan.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
					_Chalan.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
					_Chalan.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
					// The bale count is not guarded, so a NULL in IM_NoOfBale makes the whole read
					// fail.
					_Chalan.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
					_Chalan.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
					_Chalan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
					_Chalan.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
					if ((dr["IM_SubSalesManId"] != null) && (dr["IM_SubSalesManId"].ToString() != ""))
					{
						_Chalan.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());
					}
					_Chalan.CustName = dr["CustName"].ToString();
					_Chalan.City = dr["City"].ToString();
					_Chalan.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
					_Chalan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
					_Chalan.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
					_Chalan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
					if ((dr["IM_Tax1AccId"] != null) && (dr["IM_Tax1AccId"].ToString() != ""))
					{
						_Chalan.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
					}
					if ((dr["IM_Tax2AccId"] != null) && (dr["IM_Tax2AccId"].ToString() != ""))
					{
						_Chalan.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
					}
					_Chalan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
					_Chalan.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
					_Chalan.AgentName = dr["AgentName"].ToString();
					_Chalan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
					_Chalan.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
					_Chalan.HasteName = dr["HasteName"].ToString();
					_Chalan.TransportName__IM_Transport = dr["IM_Transport"].ToString();
					_Chalan.From__IM_From = dr["IM_From"].ToString();
					_Chalan.To__IM_To = dr["IM_To"].ToString();
					_Chalan.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
					_Chalan.Freight__IM_Freight = dr["IM_Freight"].ToString();
					_Chalan.Weight__IM_Weight = dr["IM_Weight"].ToString();
					_Chalan.Courier__IM_Courier = dr["IM_Courier"].ToString();
					_Chalan.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
					_Chalan.Rno__IM_RNo = dr["IM_Rno"].ToString();
					_Chalan.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
					_Chalan.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
					_Chalan.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
					_Chalan.Note1__IM_Note1 = dr["IM_Note1"].ToString();
					_Chalan.Note2__IM_Note2 = dr["IM_Note2"].ToString();
					_Chalan.Note3__IM_Note3 = dr["IM_Note3"].ToString();
					// The amount columns are parsed as doubles from their text using the current
					// culture. A NULL in any of them sends the method to the catch block.
					_Chalan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
					_Chalan.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
					// The percentage columns stay as strings with no parsing, so empty or
					// non-numeric values pass through without error.
					_Chalan.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
					_Chalan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
					_Chalan.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
					_Chalan.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
					_Chalan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
					_Chalan.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
					_Chalan.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
					_Chalan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
					_Chalan.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
					_Chalan.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
					_Chalan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
					_Chalan.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
					_Chalan.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
					_Chalan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
					_Chalan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
					_Chalan.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
					_Chalan.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
					_Chalan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
					_Chalan.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
					_Chalan.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
					_Chalan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
					_Chalan.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
					_Chalan.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
					_Chalan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
					_Chalan.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
					_Chalan.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
					_Chalan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
					_Chalan.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
					_Chalan.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
					_Chalan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
					_Chalan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
					_Chalan.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
					_Chalan.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
					_Chalan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
					_Chalan.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
					_Chalan.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
					_Chalan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
					_Chalan.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
					_Chalan.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
					_Chalan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
					_Chalan.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
					_Chalan.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
					_Chalan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
					_Chalan.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
					_Chalan.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
					_Chalan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
					_Chalan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
					_Chalan.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
					_Chalan.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
					_Chalan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
					_Chalan.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
					_Chalan.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
					_Chalan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
					_Chalan.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
					_Chalan.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
					_Chalan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
					_Chalan.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
					_Chalan.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
					_Chalan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
					_Chalan.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
					_Chalan.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
					_Chalan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
					_Chalan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
					_Chalan.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
					_Chalan.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
					_Chalan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
					_Chalan.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
					_Chalan.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
					_Chalan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
					_Chalan.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
					_Chalan.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
					_Chalan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
					_Chalan.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
					_Chalan.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
					_Chalan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
					_Chalan.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
					_Chalan.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
					_Chalan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
					_Chalan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
					// The round-off and the bill amount are read last among the totals. The bill
					// amount is used below to work out the pending amount.
					_Chalan.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
					_Chalan.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
					// Mtrs is NULL when the challan has no transaction rows, as noted for the TB
					// subquery. In that case TotalQty keeps its default instead of failing to
					// convert.
					if (dr["Mtrs"].ToString() != "")
					{
						_Chalan.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
					}
					// Uses the Id and Prefix just read from this row, so it must stay after those
					// assignments. The reader is still open on cn while this call runs.
					_Chalan.RcvdQty = Read_RcvdMTrs(_Chalan.Id__IM_Id, _Chalan.Prefix__IM_Prefix);
					// ReceivedAmount is not assigned in this method, so the value the object
					// already holds is subtracted. For example, BillAmt 1500 with ReceivedAmount 0
					// gives PendingAmount 1500.
					_Chalan.PendingAmount = (_Chalan.BillAmt__IM_BillAmt) - (_Chalan.ReceivedAmount);

					_Chalan.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();

					// Voucher id and payment days have no guard, so both columns must be non-NULL.
					_Chalan.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
					_Chalan.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
					_Chalan.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
					// A NULL or empty IM_ChallanIds leaves the property at its default, not at an
					// empty string.
					if ((dr["IM_ChallanIds"] != null) && (dr["IM_ChallanIds"].ToString() != ""))
					{
						_Chalan.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
					}
					_Chalan.Paid__IM_Paid = dr["IM_Paid"].ToString();
					_Chalan.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
					// Guarded like the other optional columns, so a NULL discount leaves DiscPer
					// at its default.
					if (((dr["IM_DiscPer"].ToString()) != "") && (dr["IM_DiscPer"] != null))
					{
						_Chalan.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
					}

					// Assigns AddInStock a second time, so this block sets the final value. A NULL
					// or empty column becomes an explicit "".
					if ((dr["IM_AddInStock"] != null) && (dr["IM_AddInStock"].ToString() != ""))
					{
						_Chalan.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
					}
					else
					{
						_Chalan.AddInStock__IM_AddInStock = "";
					}

					_Chalan.SubCategory__IM_SubCategory = dr["IM_SubCategory"].ToString();
					_Chalan.Category__IM_Category = dr["IM_Category"].ToString();
				}

				// Closes the reader before the line items are loaded, because a MySQL connection
				// supports only one open data reader at a time.
				dr.Close();
				// The object is passed by ref together with the same Id. This runs even when the
				// loop read no rows, so an unmatched Id can still return a challan with
				// transactions attached.
				Read_Transaction_Data_Invoice(ref _Chalan, Id);
				return _Chalan;
			}
			catch (Exception ex)
			{
				// dr is still null if the failure came before ExecuteReader, for example while
				// connecting, and it may already be closed if the failure came after the close
				// above. The check covers both cases.
				if ((dr != null) && (!dr.IsClosed))
				{
					dr.Close();
				}
				// Produces text such as "Err ~ PChallanDL ~  Read_Challan()  :   <message> Source
				// : <source>". GetType().Name reports the runtime type of the instance.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				// The message box is modal, so the caller's thread waits until the user dismisses
				// it; only then is the exception log written.
				System.Windows.Forms.MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Null is the only sign of failure that reaches the caller, so every caller must
				// check for it before using the result.
				return null;
			}

		}
		#endregion
	}
}
