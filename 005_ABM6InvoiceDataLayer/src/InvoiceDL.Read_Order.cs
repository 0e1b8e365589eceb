/*
 * Loads one order from order_master joined with order_transaction into an Invoice, in one of two
 * modes chosen by ItemId. With ItemId 0 it copies the header columns (IM_*) of the order whose
 * IM_Id equals Id into the Invoice's own properties, and turns several ids into names through
 * GetAgentName. With any other ItemId it reads the transaction columns (IT_*) of the rows for that
 * item and appends each row as an InvoiceTransaction to InvoiceItemDetail, leaving the header
 * properties at their defaults. Both modes open a reader on the shared cn field through
 * objCmp.ConnectForReader(0L) and close the reader in a finally block. Any exception is shown in a
 * message box, written to oGlobal.objLog and turned into a null return.
 */
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;
using System;
using MySql.Data.MySqlClient;
namespace ABM6_Invoice.DataLayer
{
	public partial class InvoiceDL
	{
		/// <summary>
		/// Id is matched against OM.IM_Id in both modes. ItemId picks the mode and, when nonzero,
		/// also filters OT.IT_ItemId. The result is an Invoice in every case except an exception,
		/// which gives null.
		/// </summary>
		public Invoice Read_Order(long Id, int ItemId)
		{
			try
			{
				// The Invoice is created before any query runs and is returned even when no row
				// matches. A missing order therefore comes back as an Invoice with default values,
				// or with no added items, rather than as null.
				Invoice invoice = new Invoice();
				// Only exactly 0 selects the header read. Every other value, negative ones
				// included, takes the item branch and is used as an item id.
				if (ItemId == 0)
				{
					// The connection is stored in the class field cn, which the other members of
					// this partial class can also see. This method closes only the reader it
					// creates, not cn.
					cn = objCmp.ConnectForReader(0L);
					// Id is concatenated as its decimal digits, so Id 42 gives "OM.IM_Id=42". The
					// inner join drops an order that has no transaction rows. Because IM_Id is
					// fixed to one value and the query groups by it, the query yields at most one
					// row.
					string text = "Select * From order_master OM  ,order_transaction OT  where   OM.IM_Id=OT.IT_Id and    OM.IM_Id=" + Id + "  group by    OM.IM_Id";
					MySqlCommand mySqlCommand = new MySqlCommand(text, cn);
					MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();
					try
					{
					// If more than one row arrived, each would assign the same properties again
					// and the last row's values would remain. With the grouping above the loop
					// body runs at most once.
					while (mySqlDataReader.Read())
					{
						// Numeric columns are read as text and then parsed. A NULL column comes
						// back as DBNull, whose ToString is the empty string, and
						// Convert.ToInt64("") throws FormatException. The whole read then ends in
						// the catch and returns null, so every numeric IM_ column read here must
						// be non-NULL.
						invoice.Id__IM_Id = Convert.ToInt64(mySqlDataReader["IM_Id"].ToString());
						invoice.MacId__IM_MacId = Convert.ToInt32(mySqlDataReader["IM_MacId"].ToString());
						invoice.RecordId__IM_RecId = Convert.ToInt32(mySqlDataReader["IM_RecId"].ToString());
						invoice.UserId__IM_UserId = Convert.ToInt32(mySqlDataReader["IM_UserId"].ToString());
						// Text columns need no guard, because a NULL one simply becomes the empty
						// string.
						invoice.Type__IM_Type = mySqlDataReader["IM_Type"].ToString();
						invoice.Prefix__IM_Prefix = mySqlDataReader["IM_Prefix"].ToString();
						invoice.Suffix__IM_Suffix = mySqlDataReader["IM_Suffix"].ToString();
						invoice.InvNo__IM_InvNo = Convert.ToInt32(mySqlDataReader["IM_InvNo"].ToString());
						invoice.InvoiceNumber__IM_InvoiceNo = mySqlDataReader["IM_InvoiceNo"].ToString();
						// The indexer returns DBNull rather than null for a NULL column, so the
						// empty-string test is the one that skips NULL dates. Date__IM_Date then
						// keeps its default value. Non-NULL values round-trip through ToString and
						// Convert.ToDateTime, and both steps use the current culture.
						if (mySqlDataReader["IM_Date"] != null && mySqlDataReader["IM_Date"].ToString() != "")
						{
							invoice.Date__IM_Date = Convert.ToDateTime(mySqlDataReader["IM_Date"].ToString());
						}
						invoice.OrderNo__IM_OrderNo = mySqlDataReader["IM_OrderNo"].ToString();
						if (mySqlDataReader["IM_OrderDate"] != null && mySqlDataReader["IM_OrderDate"].ToString() != "")
						{
							invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(mySqlDataReader["IM_OrderDate"].ToString());
						}
						invoice.ChallanNo__IM_ChallanNo = mySqlDataReader["IM_ChallanNo"].ToString();
						if (mySqlDataReader["IM_ChallanDate"] != null && mySqlDataReader["IM_ChallanDate"].ToString() != "")
						{
							invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mySqlDataReader["IM_ChallanDate"].ToString());
						}
						invoice.LRNo__IM_LRNo = mySqlDataReader["IM_LRNo"].ToString();
						if (mySqlDataReader["IM_LRDate"] != null && mySqlDataReader["IM_LRDate"].ToString() != "")
						{
							invoice.LRDate__IM_LRDate = Convert.ToDateTime(mySqlDataReader["IM_LRDate"].ToString());
						}
						invoice.CustRefNo__IM_CustRefNo = mySqlDataReader["IM_CustRefNo"].ToString();
						invoice.OtherRef__IM_OtherRef = mySqlDataReader["IM_OtherRef"].ToString();
						invoice.BaleNo__IM_BaleNo = mySqlDataReader["IM_BaleNo"].ToString();
						invoice.CashCredit__IM_CashCredit = mySqlDataReader["IM_CashCredit"].ToString();
						invoice.CustomerId__IM_CustId = Convert.ToInt32(mySqlDataReader["IM_CustId"].ToString());
						// Each related id is resolved through a separate GetAgentName call, which
						// makes five such lookups for one header read. The id passed is the one
						// converted on the line just above it.
						invoice.CustName = GetAgentName(invoice.CustomerId__IM_CustId);
						invoice.CustomerAdd__IM_CustAdd = mySqlDataReader["IM_CustAdd"].ToString();
						invoice.PartyId__IM_CPartyId = Convert.ToInt32(mySqlDataReader["IM_CPartyId"].ToString());
						invoice.CustName = GetAgentName(invoice.PartyId__IM_CPartyId);
						invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(mySqlDataReader["IM_SalesAccId"].ToString());
						invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mySqlDataReader["IM_SalesDrAccId"].ToString());
						invoice.AgentId__IM_AgentId = Convert.ToInt32(mySqlDataReader["IM_AgentId"].ToString());
						invoice.AgentName = GetAgentName(invoice.AgentId__IM_AgentId);
						invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(mySqlDataReader["IM_SPartyId"].ToString());
						invoice.ColumnName = GetAgentName(invoice.SuppPartyId__IM_SPartyId);
						invoice.SuppId__IM_SuppId = Convert.ToInt32(mySqlDataReader["IM_SuppId"].ToString());
						invoice.SuppName = GetAgentName(invoice.SuppId__IM_SuppId);
						invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(mySqlDataReader["IM_SubAgentId"].ToString());
						invoice.HasteId__IM_HasteId = Convert.ToInt32(mySqlDataReader["IM_HasteId"].ToString());
						invoice.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
						invoice.From__IM_From = mySqlDataReader["IM_From"].ToString();
						invoice.To__IM_To = mySqlDataReader["IM_To"].ToString();
						invoice.DeliveryAt__IM_DeliveryAt = mySqlDataReader["IM_DeliveryAt"].ToString();
						invoice.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
						invoice.Freight__IM_Freight = mySqlDataReader["IM_Freight"].ToString();
						invoice.Weight__IM_Weight = mySqlDataReader["IM_Weight"].ToString();
						invoice.Courier__IM_Courier = mySqlDataReader["IM_Courier"].ToString();
						invoice.Insurance__IM_Insurance = mySqlDataReader["IM_Insurance"].ToString();
						invoice.Rno__IM_RNo = mySqlDataReader["IM_Rno"].ToString();
						invoice.Remarks1__IM_Remarks1 = mySqlDataReader["IM_Remarks1"].ToString();
						invoice.Remarks2__IM_Remarks2 = mySqlDataReader["IM_Remarks2"].ToString();
						invoice.Remarks3__IM_Remarks3 = mySqlDataReader["IM_Remarks3"].ToString();
						invoice.Note1__IM_Note1 = mySqlDataReader["IM_Note1"].ToString();
						invoice.Note2__IM_Note2 = mySqlDataReader["IM_Note2"].ToString();
						invoice.Note3__IM_Note3 = mySqlDataReader["IM_Note3"].ToString();
						invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt01"].ToString());
						invoice.Charges01Desc__IM_Charges01Desc = mySqlDataReader["IM_Charges01Desc"].ToString();
						// Percentage columns are kept as strings and never parsed here, so a NULL
						// or non-numeric percentage cannot make the read fail.
						invoice.Charges01Perc__IM_Charges01Perc = mySqlDataReader["IM_Charges01Perc"].ToString();
						invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mySqlDataReader["IM_Charges01Amt"].ToString());
						invoice.Charges02Desc__IM_Charges02Desc = mySqlDataReader["IM_Charges02Desc"].ToString();
						invoice.Charges02Perc__IM_Charges02Perc = mySqlDataReader["IM_Charges02Perc"].ToString();
						invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mySqlDataReader["IM_Charges02Amt"].ToString());
						invoice.Charges03Desc__IM_Charges03Desc = mySqlDataReader["IM_Charges03Desc"].ToString();
						invoice.Charges03Perc__IM_Charges03Perc = mySqlDataReader["IM_Charges03Perc"].ToString();
						invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mySqlDataReader["IM_Charges03Amt"].ToString());
						invoice.Charges04Desc__IM_Charges04Desc = mySqlDataReader["IM_Charges04Desc"].ToString();
						invoice.Charges04Perc__IM_Charges04Perc = mySqlDataReader["IM_Charges04Perc"].ToString();
						invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mySqlDataReader["IM_Charges04Amt"].ToString());
						invoice.Charges05Desc__IM_Charges05Desc = mySqlDataReader["IM_Charges05Desc"].ToString();
						invoice.Charges05Perc__IM_Charges05Perc = mySqlDataReader["IM_Charges05Perc"].ToString();
						invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mySqlDataReader["IM_Charges05Amt"].ToString());
						// TotalAmt01 to TotalAmt06 are copied as stored. Nothing here recomputes
						// them from the charge and tax amounts read around them, so they agree
						// only if the code that saved the order kept them in step.
						invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt02"].ToString());
						invoice.Tax01Desc__IM_Tax01Desc = mySqlDataReader["IM_Tax01Desc"].ToString();
						invoice.Tax01Perc__IM_Tax01Perc = mySqlDataReader["IM_Tax01Perc"].ToString();
						invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mySqlDataReader["IM_Tax01Amt"].ToString());
						invoice.Tax02Desc__IM_Tax02Desc = mySqlDataReader["IM_Tax02Desc"].ToString();
						invoice.Tax02Perc__IM_Tax02Perc = mySqlDataReader["IM_Tax02Perc"].ToString();
						invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mySqlDataReader["IM_Tax02Amt"].ToString());
						invoice.Tax03Des__IM_Tax03Desc = mySqlDataReader["IM_Tax03Desc"].ToString();
						invoice.Tax03Perc__IM_Tax03Perc = mySqlDataReader["IM_Tax03Perc"].ToString();
						invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mySqlDataReader["IM_Tax03Amt"].ToString());
						invoice.Tax04Desc__IM_Tax04Desc = mySqlDataReader["IM_Tax04Desc"].ToString();
						invoice.Tax04Perc__IM_Tax04Perc = mySqlDataReader["IM_Tax04Perc"].ToString();
						invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mySqlDataReader["IM_Tax04Amt"].ToString());
						invoice.Tax05Desc__IM_Tax05Desc = mySqlDataReader["IM_Tax05Desc"].ToString();
						invoice.Tax05Perc__IM_Tax05Perc = mySqlDataReader["IM_Tax05Perc"].ToString();
						invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mySqlDataReader["IM_Tax05Amt"].ToString());
						invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt03"].ToString());
						invoice.Charges06Desc__IM_Charges06Desc = mySqlDataReader["IM_Charges06Desc"].ToString();
						invoice.Charges06Perc__IM_Charges06Perc = mySqlDataReader["IM_Charges06Perc"].ToString();
						invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mySqlDataReader["IM_Charges06Amt"].ToString());
						invoice.Charges07Desc__IM_Charges07Desc = mySqlDataReader["IM_Charges07Desc"].ToString();
						invoice.Charges07Perc__IM_Charges07Perc = mySqlDataReader["IM_Charges07Perc"].ToString();
						invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mySqlDataReader["IM_Charges07Amt"].ToString());
						invoice.Charges08Desc__IM_Charges08Desc = mySqlDataReader["IM_Charges08Desc"].ToString();
						invoice.Charges08Perc__IM_Charges08Perc = mySqlDataReader["IM_Charges08Perc"].ToString();
						invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mySqlDataReader["IM_Charges08Amt"].ToString());
						invoice.Charges09Desc__IM_Charges09Desc = mySqlDataReader["IM_Charges09Desc"].ToString();
						invoice.Charges09Perc__IM_Charges09Perc = mySqlDataReader["IM_Charges09Perc"].ToString();
						invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mySqlDataReader["IM_Charges09Amt"].ToString());
						invoice.Charges10Desc__IM_Charges10Desc = mySqlDataReader["IM_Charges10Desc"].ToString();
						invoice.Charges10Perc__IM_Charges10Perc = mySqlDataReader["IM_Charges10Perc"].ToString();
						invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mySqlDataReader["IM_Charges10Amt"].ToString());
						invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt04"].ToString());
						invoice.tax06Desc__IM_Tax06Desc = mySqlDataReader["IM_Tax06Desc"].ToString();
						invoice.Tax06Perc__IM_Tax06Perc = mySqlDataReader["IM_Tax06Perc"].ToString();
						invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mySqlDataReader["IM_Tax06Amt"].ToString());
						invoice.tax07Desc__IM_Tax07Desc = mySqlDataReader["IM_Tax07Desc"].ToString();
						invoice.Tax07Perc__IM_Tax07Perc = mySqlDataReader["IM_Tax07Perc"].ToString();
						invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mySqlDataReader["IM_Tax07Amt"].ToString());
						invoice.tax08Desc__IM_Tax08Desc = mySqlDataReader["IM_Tax08Desc"].ToString();
						invoice.Tax08Perc__IM_Tax08Perc = mySqlDataReader["IM_Tax08Perc"].ToString();
						invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mySqlDataReader["IM_Tax08Amt"].ToString());
						invoice.tax09Desc__IM_Tax09Desc = mySqlDataReader["IM_Tax09Desc"].ToString();
						invoice.Tax09Perc__IM_Tax09Perc = mySqlDataReader["IM_Tax09Perc"].ToString();
						invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mySqlDataReader["IM_Tax09Amt"].ToString());
						invoice.tax10Desc__IM_Tax10Desc = mySqlDataReader["IM_Tax10Desc"].ToString();
						invoice.Tax10Perc__IM_Tax10Perc = mySqlDataReader["IM_Tax10Perc"].ToString();
						invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mySqlDataReader["IM_Tax10Amt"].ToString());
						invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt05"].ToString());
						invoice.Charges11Desc__IM_Charges11Desc = mySqlDataReader["IM_Charges11Desc"].ToString();
						invoice.Charges11Perc__IM_Charges11Perc = mySqlDataReader["IM_Charges11Perc"].ToString();
						invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mySqlDataReader["IM_Charges11Amt"].ToString());
						invoice.Charges12Desc__IM_Charges12Desc = mySqlDataReader["IM_Charges12Desc"].ToString();
						invoice.Charges12Perc__IM_Charges12Perc = mySqlDataReader["IM_Charges12Perc"].ToString();
						invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mySqlDataReader["IM_Charges12Amt"].ToString());
						invoice.Charges13Desc__IM_Charges13Desc = mySqlDataReader["IM_Charges13Desc"].ToString();
						invoice.Charges13Perc__IM_Charges13Perc = mySqlDataReader["IM_Charges13Perc"].ToString();
						invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mySqlDataReader["IM_Charges13Amt"].ToString());
						invoice.Charges14Desc__IM_Charges14Desc = mySqlDataReader["IM_Charges14Desc"].ToString();
						invoice.Charges14Perc__IM_Charges14Perc = mySqlDataReader["IM_Charges14Perc"].ToString();
						invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mySqlDataReader["IM_Charges14Amt"].ToString());
						invoice.Charges15Desc__IM_Charges15Desc = mySqlDataReader["IM_Charges15Desc"].ToString();
						invoice.Charges15Perc__IM_Charges15Perc = mySqlDataReader["IM_Charges15Perc"].ToString();
						invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mySqlDataReader["IM_Charges15Amt"].ToString());
						invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt06"].ToString());
						// RoundOff and BillAmt are likewise taken as stored, not derived from the
						// totals.
						invoice.RoundOff__IM_RndOff = Convert.ToDouble(mySqlDataReader["IM_RndOff"].ToString());
						invoice.BillAmt__IM_BillAmt = Convert.ToDouble(mySqlDataReader["IM_BillAmt"].ToString());
						invoice.AddInStock__IM_AddInStock = mySqlDataReader["IM_AddInStock"].ToString();
						// VoucherId is parsed as Int64, like IM_Id, while the other id columns use
						// Int32. A value above 2147483647 in one of those Int32 columns throws
						// OverflowException, which the catch turns into null.
						invoice.VoucherId__IM_VoucherId = Convert.ToInt64(mySqlDataReader["IM_VoucherId"].ToString());
						invoice.PymtDays__IM_PymtDays = Convert.ToInt32(mySqlDataReader["IM_PymtDays"].ToString());
						invoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(mySqlDataReader["IM_NetPymtDays"].ToString());
						invoice.DiscPer__IM_DiscPer = Convert.ToDouble(mySqlDataReader["IM_DiscPer"].ToString());
						invoice.PaymentRemarks__IM_PaymentRemarks = mySqlDataReader["IM_PaymentRemarks"].ToString();
						invoice.ChallanId__IM_ChallanIds = mySqlDataReader["IM_ChallanIds"].ToString();
						invoice.Paid__IM_Paid = mySqlDataReader["IM_Paid"].ToString();
						invoice.Cleared__IM_Cleared = mySqlDataReader["IM_Cleared"].ToString();
					}
					}
					finally
					{
					// The reader is closed on both the success and the exception path.
					mySqlDataReader.Close();
					}
				}
				else
				{
					// The item branch opens its reader the same way and stores the connection in
					// the same cn field as the header branch.
					cn = objCmp.ConnectForReader(0L);
					// This query has no grouping, so each transaction row of order Id whose
					// IT_ItemId equals ItemId becomes its own entry. For example, an order with
					// three lines for item 7, read with Read_Order(Id, 7), yields three
					// InvoiceTransaction objects.
					string text = "select * from order_master OM ,order_transaction OT  where   OM.IM_Id=OT.IT_Id and OT.IT_ItemId=" + ItemId + " and OM.IM_Id=" + Id;
					MySqlCommand mySqlCommand = new MySqlCommand(text, cn);
					MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();
					try
					{
					// Only IT_ columns are copied in this loop. The invoice's header properties
					// stay at their defaults, so a caller that needs both the header and the items
					// has to call twice, once with ItemId 0.
					while (mySqlDataReader.Read())
					{
						InvoiceTransaction invoiceTransaction = new InvoiceTransaction();
						// The same ToString-then-Convert pattern applies here, so a NULL in any
						// numeric IT_ column throws and makes the whole call return null.
						invoiceTransaction.Id__IT_Id = Convert.ToInt64(mySqlDataReader["IT_Id"].ToString());
						string text2 = (invoiceTransaction.GrpName = "");
						invoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(mySqlDataReader["IT_SrNo"].ToString());
						invoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(mySqlDataReader["IT_ItemId"].ToString());
						int itemId__IT_ItemId = invoiceTransaction.ItemId__IT_ItemId;
						string agentName = GetAgentName(itemId__IT_ItemId);
						invoiceTransaction.ItemName = agentName.ToString();
						// ItemName is filled by passing the item id to GetAgentName, the same
						// lookup used for the header's party, agent and supplier names.
						invoiceTransaction.ItemName = GetAgentName(invoiceTransaction.ItemId__IT_ItemId);
						// Pcs, Cut, Mtrs, StockQty, InvQty, Rate and SubTotal are all parsed as
						// double under the current culture. As in the header, SubTotal is read as
						// stored and not recomputed from quantity and rate.
						invoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(mySqlDataReader["IT_Pcs"].ToString());
						invoiceTransaction.Cut__IT_Cut = Convert.ToDouble(mySqlDataReader["IT_Cut"].ToString());
						invoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(mySqlDataReader["IT_Mtrs"].ToString());
						invoiceTransaction.RateType__IT_RateType = mySqlDataReader["IT_RateType"].ToString();
						invoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(mySqlDataReader["IT_StockQty"].ToString());
						invoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(mySqlDataReader["IT_InvQty"].ToString());
						invoiceTransaction.Rate__IT_Rate = Convert.ToDouble(mySqlDataReader["IT_Rate"].ToString());
						invoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(mySqlDataReader["IT_SubTotal"].ToString());
						// The reader keys must match the schema's column names as written, and
						// some differ from the property names: IT_Desc_1 has an underscore,
						// Remark1 reads IT_Remarks, and the cleared flags use the spelling
						// IT_CLeared. A key that names no column makes the reader throw, which
						// ends in the catch.
						invoiceTransaction.Desc1__IT_Desc1 = mySqlDataReader["IT_Desc_1"].ToString();
						invoiceTransaction.Desc2__IT_Desc2 = mySqlDataReader["IT_Desc_2"].ToString();
						invoiceTransaction.Desc3__IT_Desc3 = mySqlDataReader["IT_Desc_3"].ToString();
						invoiceTransaction.Remark1__IT_Remark1 = mySqlDataReader["IT_Remarks"].ToString();
						invoiceTransaction.Extra1__IT_Extra1 = mySqlDataReader["IT_Extra1"].ToString();
						invoiceTransaction.Extra2__IT_Extra2 = mySqlDataReader["IT_Extra2"].ToString();
						invoiceTransaction.Extra3__IT_Extra3 = mySqlDataReader["IT_Extra3"].ToString();
						invoiceTransaction.StockRemarks__IT_StockRemarks = mySqlDataReader["IT_StockRemarks"].ToString();
						invoiceTransaction.RefType__IT_RefType = mySqlDataReader["IT_RefType"].ToString();
						invoiceTransaction.Cleared__IT_Cleared = mySqlDataReader["IT_CLeared"].ToString();
						invoiceTransaction.ManualClear__IT_ManualCLeared = mySqlDataReader["IT_ManualCLeared"].ToString();
						// This relies on InvoiceItemDetail being a non-null collection on a newly
						// constructed Invoice. Entries are appended in the order the reader
						// returns them, and the query sets no explicit ORDER BY.
						invoice.InvoiceItemDetail.Add(invoiceTransaction);
					}
					}
					finally
					{
					mySqlDataReader.Close();
					}
				}
				// Both branches reach this point only after their reader has been closed by its
				// finally block.
				return invoice;
			}
			catch (Exception ex)
			{
				// LogMessage is a class member, so the last error text stays readable after the
				// call. GetType().Name gives the runtime class name, producing text such as "Err ~
				// InvoiceDL ~  Read_Order()  :   <message> Source : <source>".
				LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				// MessageBox.Show blocks until the user dismisses it. The log write and the null
				// return therefore happen only after that.
				System.Windows.Forms.MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Whatever was already filled into the invoice is discarded, and callers see null
				// as the only sign of failure. They must check for it before using the result.
				return null;
			}
		}
	}
}
