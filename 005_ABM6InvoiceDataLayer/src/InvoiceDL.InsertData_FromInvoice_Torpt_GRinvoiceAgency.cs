/*
 * Loads one invoice by its master id, together with its transaction lines and the names of its
 * item, unit, customer, supplier and agent, and turns each joined row into an rpt_invoice record.
 * All rows are read through a MySQL reader on the shared connection field cn. Header and line
 * columns are copied onto each record, two charge-percentage texts are reshaped for display, and
 * the bill amount is added in words. Each record is stamped with the machine id and the caller's
 * Flag. The list is handed to SaveTo_rpt_invoiceAgency only after the reader is closed, and any
 * exception stops the run, is shown in a message box and is written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Reference;
using ABM6_Reference.DataLayer;
using ABM6_Account;
using Weldano;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
	public partial class InvoiceDL
	{
		/// <summary>
		/// Id selects the invoice_master row and Flag is copied unchanged into the Visible field of
		/// every record. Nothing is returned: output goes through SaveTo_rpt_invoiceAgency, and a
		/// failure shows only as a message box and a log entry, after which the method returns
		/// normally.
		/// </summary>
		public void InsertData_FromInvoice_Torpt_GRinvoiceAgency(long Id, char Flag)
		{
			try
			{
				// Collects one record per joined row. It is saved only after the loop ends, so an
				// exception on any row means nothing is saved for this invoice.
				List<rpt_invoice> invoiceRows = new List<rpt_invoice>();
				// cn is a class field shared with the rest of InvoiceDL, and the reader below runs
				// on whatever connection ConnectForReader returns.
				cn = objCmp.ConnectForReader(0L);
				string sql = "";
				// The aliases AgentName, CustName, SuppName, ItemName and UnitName are read back
				// by name further down, so renaming one here needs the matching reader lookup
				// changed too.
				sql += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName    ";
				// account_master is listed three times, as C, S and A, so that one query fetches
				// the customer, supplier and agent names.
				sql += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master S, account_master A,unit_master UM  ";
				// These comma-style joins are inner joins. A line whose item, unit, customer,
				// supplier or agent row is missing drops out of the result, and an invoice with no
				// lines yields no rows, so an empty list is passed to the save.
				sql += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
				sql += " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID  and UM.UM_Id = I.IM_UnitId   ";
				sql += " and   OM.IM_Id = @Id  ";
				MySqlCommand command = new MySqlCommand(sql, cn);
				// Id is bound as a parameter, so its value never becomes part of the SQL text.
				command.Parameters.AddWithValue("@Id", Id);
				MySqlDataReader reader = command.ExecuteReader();
				// Each row is one transaction line with the invoice header columns repeated, so
				// every record carries its own copy of the header fields.
				while (reader.Read())
				{
					rpt_invoice invoiceRow = new rpt_invoice();
					// Numeric columns are converted through their string form. A NULL reads as an
					// empty string, which Convert rejects with a FormatException that ends the run
					// in the catch block. Only the columns wrapped in a DBNull check tolerate
					// NULL.
					invoiceRow.Id__IM_Id = Convert.ToInt64(((DbDataReader)reader)["IM_Id"].ToString());
					// MacId comes from oGlobal, not from the row, so every record carries the id
					// of the machine running this code.
					invoiceRow.MacId__IM_MacId = oGlobal.MacId;
					invoiceRow.RecordId__IM_RecId = Convert.ToInt32(((DbDataReader)reader)["IM_RecId"].ToString());
					invoiceRow.UserId__IM_UserId = Convert.ToInt32(((DbDataReader)reader)["IM_UserId"].ToString());
					invoiceRow.Type__IM_Type = ((DbDataReader)reader)["IM_Type"].ToString();
					invoiceRow.InvNo__IM_InvNo = Convert.ToInt32(((DbDataReader)reader)["IM_InvNo"].ToString());
					// Dates are assigned only when the column is neither NULL nor empty. Otherwise
					// the record keeps the value rpt_invoice already holds for that field.
					if (((DbDataReader)reader)["IM_Date"] != DBNull.Value && ((DbDataReader)reader)["IM_Date"].ToString() != "")
					{
						invoiceRow.Date__IM_Date = Convert.ToDateTime(((DbDataReader)reader)["IM_Date"].ToString());
					}
					invoiceRow.InvoiceNumber__IM_InvoiceNo = ((DbDataReader)reader)["IM_InvoiceNo"].ToString();
					if (((DbDataReader)reader)["IM_EntryDate"] != DBNull.Value && ((DbDataReader)reader)["IM_EntryDate"].ToString() != "")
					{
						invoiceRow.EntryDate__IM_EntryDate = Convert.ToDateTime(((DbDataReader)reader)["IM_EntryDate"].ToString());
					}

					invoiceRow.OrderNo__IM_OrderNo = ((DbDataReader)reader)["IM_OrderNo"].ToString();

					if (((DbDataReader)reader)["IM_OrderDate"] != DBNull.Value && ((DbDataReader)reader)["IM_OrderDate"].ToString() != "")
					{
						invoiceRow.OrderDate__IM_OrderDate = Convert.ToDateTime(((DbDataReader)reader)["IM_OrderDate"].ToString());
					}
					invoiceRow.ChallanNo__IM_ChallanNo = ((DbDataReader)reader)["IM_ChallanNo"].ToString();

					if (((DbDataReader)reader)["IM_ChallanDate"] != DBNull.Value && ((DbDataReader)reader)["IM_ChallanDate"].ToString() != "")
					{
						invoiceRow.ChallanDate__IM_ChallanDate = Convert.ToDateTime(((DbDataReader)reader)["IM_ChallanDate"].ToString());
					}
					invoiceRow.LRNo__IM_LRNo = ((DbDataReader)reader)["IM_LRNo"].ToString();
					if (((DbDataReader)reader)["IM_LRDate"] != DBNull.Value && ((DbDataReader)reader)["IM_LRDate"].ToString() != "")
					{
						invoiceRow.LRDate__IM_LRDate = Convert.ToDateTime(((DbDataReader)reader)["IM_LRDate"].ToString());
					}
					invoiceRow.CustRefNo__IM_CustRefNo = ((DbDataReader)reader)["IM_CustRefNo"].ToString();
					invoiceRow.OtherRef__IM_OtherRef = ((DbDataReader)reader)["IM_OtherRef"].ToString();
					invoiceRow.BaleNo__IM_BaleNo = ((DbDataReader)reader)["IM_BaleNo"].ToString();
					invoiceRow.NoOfBale__IM_NoOfBale = ((DbDataReader)reader)["IM_NoOfBale"].ToString();
					invoiceRow.CashCredit__IM_CashCredit = ((DbDataReader)reader)["IM_CashCredit"].ToString();
					invoiceRow.PartyId__IM_CPartyId = Convert.ToInt32(((DbDataReader)reader)["IM_CPartyId"].ToString());
					invoiceRow.CustomerId__IM_CustId = Convert.ToInt32(((DbDataReader)reader)["IM_CustId"].ToString());
					// PrintingAddress is filled from IM_SuppAdd, not from a column of its own
					// name.
					invoiceRow.PrintingAddress__IM_PrintingAddress = ((DbDataReader)reader)["IM_SuppAdd"].ToString();
					if (((DbDataReader)reader)["IM_DeliverDate"] != DBNull.Value && ((DbDataReader)reader)["IM_DeliverDate"].ToString() != "")
					{
						invoiceRow.DeliverDate__IM_DeliverDate = Convert.ToDateTime(((DbDataReader)reader)["IM_DeliverDate"].ToString());
					}
					// CustomerAddress1 is filled from IM_CustAdd.
					invoiceRow.CustomerAddress1__IM_CustAdd1 = ((DbDataReader)reader)["IM_CustAdd"].ToString();
					invoiceRow.PartyId__IM_CPartyId = Convert.ToInt32(((DbDataReader)reader)["IM_CPartyId"].ToString());
					invoiceRow.SuppPartyId__IM_SPartyId = Convert.ToInt32(((DbDataReader)reader)["IM_SPartyId"].ToString());
					invoiceRow.SuppId__IM_SuppId = Convert.ToInt32(((DbDataReader)reader)["IM_SuppId"].ToString());
					invoiceRow.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(((DbDataReader)reader)["IM_SalesDrAccId"].ToString());
					invoiceRow.AgentId__IM_AgentId = Convert.ToInt32(((DbDataReader)reader)["IM_AgentId"].ToString());
					invoiceRow.SubAgentId__IM_SubAgentId = Convert.ToInt32(((DbDataReader)reader)["IM_SubAgentId"].ToString());
					invoiceRow.HasteId__IM_HasteId = Convert.ToInt32(((DbDataReader)reader)["IM_HasteId"].ToString());
					invoiceRow.TransportName__IM_Transport = ((DbDataReader)reader)["IM_Transport"].ToString();
					invoiceRow.From__IM_From = ((DbDataReader)reader)["IM_From"].ToString();
					invoiceRow.To__IM_To = ((DbDataReader)reader)["IM_To"].ToString();
					invoiceRow.DeliveryAt__IM_DeliveryAt = ((DbDataReader)reader)["IM_DeliveryAt"].ToString();
					invoiceRow.Freight__IM_Freight = ((DbDataReader)reader)["IM_Freight"].ToString();
					invoiceRow.Weight__IM_Weight = ((DbDataReader)reader)["IM_Weight"].ToString();
					invoiceRow.Courier__IM_Courier = ((DbDataReader)reader)["IM_Courier"].ToString();
					invoiceRow.Insurance__IM_Insurance = ((DbDataReader)reader)["IM_Insurance"].ToString();
					invoiceRow.Rno__IM_RNo = ((DbDataReader)reader)["IM_Rno"].ToString();
					invoiceRow.Remarks1__IM_Remarks1 = ((DbDataReader)reader)["IM_Remarks1"].ToString();
					invoiceRow.Remarks2__IM_Remarks2 = ((DbDataReader)reader)["IM_Remarks2"].ToString();
					invoiceRow.Remarks3__IM_Remarks3 = ((DbDataReader)reader)["IM_Remarks3"].ToString();
					invoiceRow.Note1__IM_Note1 = ((DbDataReader)reader)["IM_Note1"].ToString();
					invoiceRow.Note2__IM_Note2 = ((DbDataReader)reader)["IM_Note2"].ToString();
					invoiceRow.Note3__IM_Note3 = ((DbDataReader)reader)["IM_Note3"].ToString();
					invoiceRow.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt01"].ToString());
					invoiceRow.Charges01Desc__IM_Charges01Desc = ((DbDataReader)reader)["IM_Charges01Desc"].ToString();
					invoiceRow.Charges01Perc__IM_Charges01Perc = ((DbDataReader)reader)["IM_Charges01Perc"].ToString();
					// A second copy of the raw text is reshaped, and when it is long enough the
					// result overwrites the value just assigned above.
					string chargesPerc = ((DbDataReader)reader)["IM_Charges01Perc"].ToString();
					int length = 0;
					length = chargesPerc.Length;
					// A stored value shorter than six characters keeps its raw text.
					if (length >= 6)
					{
						// Drops the last four characters. Example: the 11-character text
						// ab,cdefghij becomes ab,cdef.
						chargesPerc = chargesPerc.Substring(0, length - 4);
						// The search starts at index 2, so a comma at index 0 or 1 is passed over.
						// In the example the comma at index 2 is found. When no comma is found,
						// commaPos is -1.
						int commaPos = chargesPerc.IndexOf(",", 2);
						// With commaPos 2 and seven characters left, length is 5, and Substring(3,
						// 4) yields cdef. With commaPos -1, length becomes the text length plus
						// one, and Substring(0, text length) keeps the whole trimmed text.
						length = chargesPerc.Length - commaPos;
						chargesPerc = chargesPerc.Substring(commaPos + 1, length - 1);
						// The kept text is wrapped for printing; the example gives "  @ cdef %".
						invoiceRow.Charges01Perc__IM_Charges01Perc = "  @ " + chargesPerc + " %";
					}
					invoiceRow.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges01Amt"].ToString());
					invoiceRow.Charges02Desc__IM_Charges02Desc = ((DbDataReader)reader)["IM_Charges02Desc"].ToString();
					// Unlike charges 01 and 06, the percent texts for the other charges and for
					// every tax are copied raw, without reshaping.
					invoiceRow.Charges02Perc__IM_Charges02Perc = ((DbDataReader)reader)["IM_Charges02Perc"].ToString();
					invoiceRow.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges02Amt"].ToString());
					invoiceRow.Charges03Desc__IM_Charges03Desc = ((DbDataReader)reader)["IM_Charges03Desc"].ToString();
					invoiceRow.Charges03Perc__IM_Charges03Perc = ((DbDataReader)reader)["IM_Charges03Perc"].ToString();
					invoiceRow.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges03Amt"].ToString());
					invoiceRow.Charges04Desc__IM_Charges04Desc = ((DbDataReader)reader)["IM_Charges04Desc"].ToString();
					invoiceRow.Charges04Perc__IM_Charges04Perc = ((DbDataReader)reader)["IM_Charges04Perc"].ToString();
					invoiceRow.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges04Amt"].ToString());
					invoiceRow.Charges05Desc__IM_Charges05Desc = ((DbDataReader)reader)["IM_Charges05Desc"].ToString();
					invoiceRow.Charges05Perc__IM_Charges05Perc = ((DbDataReader)reader)["IM_Charges05Perc"].ToString();
					invoiceRow.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges05Amt"].ToString());
					invoiceRow.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt02"].ToString());
					invoiceRow.Tax01Desc__IM_Tax01Desc = ((DbDataReader)reader)["IM_Tax01Desc"].ToString();
					invoiceRow.Tax01Perc__IM_Tax01Perc = ((DbDataReader)reader)["IM_Tax01Perc"].ToString();
					invoiceRow.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax01Amt"].ToString());
					invoiceRow.Tax02Desc__IM_Tax02Desc = ((DbDataReader)reader)["IM_Tax02Desc"].ToString();
					invoiceRow.Tax02Perc__IM_Tax02Perc = ((DbDataReader)reader)["IM_Tax02Perc"].ToString();
					invoiceRow.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax02Amt"].ToString());
					invoiceRow.Tax03Des__IM_Tax03Desc = ((DbDataReader)reader)["IM_Tax03Desc"].ToString();
					invoiceRow.Tax03Perc__IM_Tax03Perc = ((DbDataReader)reader)["IM_Tax03Perc"].ToString();
					invoiceRow.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax03Amt"].ToString());
					invoiceRow.Tax04Desc__IM_Tax04Desc = ((DbDataReader)reader)["IM_Tax04Desc"].ToString();
					invoiceRow.Tax04Perc__IM_Tax04Perc = ((DbDataReader)reader)["IM_Tax04Perc"].ToString();
					invoiceRow.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax04Amt"].ToString());
					invoiceRow.Tax05Desc__IM_Tax05Desc = ((DbDataReader)reader)["IM_Tax05Desc"].ToString();
					invoiceRow.Tax05Perc__IM_Tax05Perc = ((DbDataReader)reader)["IM_Tax05Perc"].ToString();
					invoiceRow.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax05Amt"].ToString());
					invoiceRow.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt03"].ToString());
					invoiceRow.Charges06Desc__IM_Charges06Desc = ((DbDataReader)reader)["IM_Charges06Desc"].ToString();
					invoiceRow.Charges06Perc__IM_Charges06Perc = ((DbDataReader)reader)["IM_Charges06Perc"].ToString();
					// Same reshaping as for charge 01, applied to IM_Charges06Perc: six or more
					// characters, last four dropped, and the text after the first comma found from
					// index 2 kept.
					string chargesPerc2 = ((DbDataReader)reader)["IM_Charges06Perc"].ToString();
					int length2 = 0;
					length2 = chargesPerc2.Length;
					if (length2 >= 6)
					{
						chargesPerc2 = chargesPerc2.Substring(0, length2 - 4);
						int commaPos2 = chargesPerc2.IndexOf(",", 2);
						length2 = chargesPerc2.Length - commaPos2;
						chargesPerc2 = chargesPerc2.Substring(commaPos2 + 1, length2 - 1);
						invoiceRow.Charges06Perc__IM_Charges06Perc = "  @ " + chargesPerc2 + " %";
					}
					invoiceRow.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges06Amt"].ToString());
					invoiceRow.Charges07Desc__IM_Charges07Desc = ((DbDataReader)reader)["IM_Charges07Desc"].ToString();
					invoiceRow.Charges07Perc__IM_Charges07Perc = ((DbDataReader)reader)["IM_Charges07Perc"].ToString();
					invoiceRow.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges07Amt"].ToString());
					invoiceRow.Charges08Desc__IM_Charges08Desc = ((DbDataReader)reader)["IM_Charges08Desc"].ToString();
					invoiceRow.Charges08Perc__IM_Charges08Perc = ((DbDataReader)reader)["IM_Charges08Perc"].ToString();
					invoiceRow.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges08Amt"].ToString());
					invoiceRow.Charges09Desc__IM_Charges09Desc = ((DbDataReader)reader)["IM_Charges09Desc"].ToString();
					invoiceRow.Charges09Perc__IM_Charges09Perc = ((DbDataReader)reader)["IM_Charges09Perc"].ToString();
					invoiceRow.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges09Amt"].ToString());
					invoiceRow.Charges10Desc__IM_Charges10Desc = ((DbDataReader)reader)["IM_Charges10Desc"].ToString();
					invoiceRow.Charges10Perc__IM_Charges10Perc = ((DbDataReader)reader)["IM_Charges10Perc"].ToString();
					invoiceRow.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges10Amt"].ToString());
					invoiceRow.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt04"].ToString());
					invoiceRow.tax06Desc__IM_Tax06Desc = ((DbDataReader)reader)["IM_Tax06Desc"].ToString();
					invoiceRow.Tax06Perc__IM_Tax06Perc = ((DbDataReader)reader)["IM_Tax06Perc"].ToString();
					invoiceRow.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax06Amt"].ToString());
					invoiceRow.tax07Desc__IM_Tax07Desc = ((DbDataReader)reader)["IM_Tax07Desc"].ToString();
					invoiceRow.Tax07Perc__IM_Tax07Perc = ((DbDataReader)reader)["IM_Tax07Perc"].ToString();
					invoiceRow.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax07Amt"].ToString());
					invoiceRow.tax08Desc__IM_Tax08Desc = ((DbDataReader)reader)["IM_Tax08Desc"].ToString();
					invoiceRow.Tax08Perc__IM_Tax08Perc = ((DbDataReader)reader)["IM_Tax08Perc"].ToString();
					invoiceRow.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax08Amt"].ToString());
					invoiceRow.tax09Desc__IM_Tax09Desc = ((DbDataReader)reader)["IM_Tax09Desc"].ToString();
					invoiceRow.Tax09Perc__IM_Tax09Perc = ((DbDataReader)reader)["IM_Tax09Perc"].ToString();
					invoiceRow.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax09Amt"].ToString());
					invoiceRow.tax10Desc__IM_Tax10Desc = ((DbDataReader)reader)["IM_Tax10Desc"].ToString();
					invoiceRow.Tax10Perc__IM_Tax10Perc = ((DbDataReader)reader)["IM_Tax10Perc"].ToString();
					invoiceRow.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Tax10Amt"].ToString());
					invoiceRow.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt05"].ToString());
					invoiceRow.Charges11Desc__IM_Charges11Desc = ((DbDataReader)reader)["IM_Charges11Desc"].ToString();
					invoiceRow.Charges11Perc__IM_Charges11Perc = ((DbDataReader)reader)["IM_Charges11Perc"].ToString();
					invoiceRow.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges11Amt"].ToString());
					invoiceRow.Charges12Desc__IM_Charges12Desc = ((DbDataReader)reader)["IM_Charges12Desc"].ToString();
					invoiceRow.Charges12Perc__IM_Charges12Perc = ((DbDataReader)reader)["IM_Charges12Perc"].ToString();
					invoiceRow.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges12Amt"].ToString());
					invoiceRow.Charges13Desc__IM_Charges13Desc = ((DbDataReader)reader)["IM_Charges13Desc"].ToString();
					invoiceRow.Charges13Perc__IM_Charges13Perc = ((DbDataReader)reader)["IM_Charges13Perc"].ToString();
					invoiceRow.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges13Amt"].ToString());
					invoiceRow.Charges14Desc__IM_Charges14Desc = ((DbDataReader)reader)["IM_Charges14Desc"].ToString();
					invoiceRow.Charges14Perc__IM_Charges14Perc = ((DbDataReader)reader)["IM_Charges14Perc"].ToString();
					invoiceRow.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges14Amt"].ToString());
					invoiceRow.Charges15Desc__IM_Charges15Desc = ((DbDataReader)reader)["IM_Charges15Desc"].ToString();
					invoiceRow.Charges15Perc__IM_Charges15Perc = ((DbDataReader)reader)["IM_Charges15Perc"].ToString();
					invoiceRow.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(((DbDataReader)reader)["IM_Charges15Amt"].ToString());
					invoiceRow.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(((DbDataReader)reader)["IM_TotalAmt06"].ToString());
					// The round-off and bill amounts are converted without a NULL check. BillAmt
					// is reused below to build the amount in words.
					invoiceRow.RoundOff__IM_RndOff = Convert.ToDouble(((DbDataReader)reader)["IM_RndOff"].ToString());
					invoiceRow.BillAmt__IM_BillAmt = Convert.ToDouble(((DbDataReader)reader)["IM_BillAmt"].ToString());
					invoiceRow.AddInStock__IM_AddInStock = ((DbDataReader)reader)["IM_AddInStock"].ToString();
					// VoucherId is read as a 64-bit value, like the two id columns IM_Id and
					// IT_Id.
					invoiceRow.VoucherId__IM_VoucherId = Convert.ToInt64(((DbDataReader)reader)["IM_VoucherId"].ToString());
					invoiceRow.PymtDays__IM_PymtDays = Convert.ToInt32(((DbDataReader)reader)["IM_PymtDays"].ToString());
					invoiceRow.PaymentRemarks__IM_PaymentRemarks = ((DbDataReader)reader)["IM_PaymentRemarks"].ToString();
					// ChallanIds and Cleared are assigned only when present, leaving the record's
					// field as it was for NULL or empty values.
					if (((DbDataReader)reader)["IM_ChallanIds"] != DBNull.Value && ((DbDataReader)reader)["IM_ChallanIds"].ToString() != "")
					{
						invoiceRow.ChallanId__IM_ChallanIds = ((DbDataReader)reader)["IM_ChallanIds"].ToString();
					}
					invoiceRow.Paid__IM_Paid = ((DbDataReader)reader)["IM_Paid"].ToString();
					if (((DbDataReader)reader)["IM_Cleared"] != DBNull.Value && ((DbDataReader)reader)["Im_Cleared"].ToString() != "")
					{
						invoiceRow.Cleared__IM_Cleared = ((DbDataReader)reader)["IM_Cleared"].ToString();
					}
					// From here the columns come from the invoice_transaction side of the join,
					// describing the single line this record stands for.
					invoiceRow.Id__IT_Id = Convert.ToInt64(((DbDataReader)reader)["IT_Id"].ToString());
					invoiceRow.SrNo__IT_SrNo = Convert.ToInt32(((DbDataReader)reader)["IT_SrNo"].ToString());
					invoiceRow.ItemId__IT_ItemId = Convert.ToInt32(((DbDataReader)reader)["IT_ItemId"].ToString());
					// Quantities, rate and subtotal are converted to double without a NULL check,
					// so a missing value on any line ends the run.
					invoiceRow.Pcs__IT_Pcs = Convert.ToDouble(((DbDataReader)reader)["IT_Pcs"].ToString());
					invoiceRow.Cut__IT_Cut = Convert.ToDouble(((DbDataReader)reader)["IT_Cut"].ToString());
					invoiceRow.Mtrs__IT_Mtrs = Convert.ToDouble(((DbDataReader)reader)["IT_Mtrs"].ToString());
					invoiceRow.RateType__IT_RateType = ((DbDataReader)reader)["IT_RateType"].ToString();
					invoiceRow.StockQty__IT_StockQty = Convert.ToDouble(((DbDataReader)reader)["IT_StockQty"].ToString());
					invoiceRow.InvQty__IT_InvQty = Convert.ToDouble(((DbDataReader)reader)["IT_InvQty"].ToString());
					invoiceRow.Rate__IT_Rate = Convert.ToDouble(((DbDataReader)reader)["IT_Rate"].ToString());
					invoiceRow.SubTotal__IT_SubTotal = Convert.ToDouble(((DbDataReader)reader)["IT_SubTotal"].ToString());
					invoiceRow.Desc1__IT_Desc1 = ((DbDataReader)reader)["IT_Desc1"].ToString();
					invoiceRow.Desc2__IT_Desc2 = ((DbDataReader)reader)["IT_Desc2"].ToString();
					invoiceRow.Desc3__IT_Desc3 = ((DbDataReader)reader)["IT_Desc3"].ToString();
					invoiceRow.Desc4__IT_Desc4 = ((DbDataReader)reader)["IT_Desc4"].ToString();
					invoiceRow.Remark1__IT_Remark1 = ((DbDataReader)reader)["IT_Remark1"].ToString();
					invoiceRow.Remark2__IT_Remark2 = ((DbDataReader)reader)["IT_Remark2"].ToString();
					invoiceRow.Remark3__IT_Remark3 = ((DbDataReader)reader)["IT_Remark3"].ToString();
					invoiceRow.Remark4__IT_Remark4 = ((DbDataReader)reader)["IT_Remark4"].ToString();
					invoiceRow.Extra1__IT_Extra1 = ((DbDataReader)reader)["IT_Extra1"].ToString();
					invoiceRow.Extra2__IT_Extra2 = ((DbDataReader)reader)["IT_Extra2"].ToString();
					invoiceRow.Extra3__IT_Extra3 = ((DbDataReader)reader)["IT_Extra3"].ToString();
					invoiceRow.StockRemarks__IT_StockRemarks = ((DbDataReader)reader)["IT_StockRemarks"].ToString();
					// RefId is the only line reference guarded against NULL, and it is stored as a
					// double.
					if (((DbDataReader)reader)["IT_RefId"] != DBNull.Value && ((DbDataReader)reader)["IT_RefId"].ToString() != "")
					{
						invoiceRow.RefId__IT_refId = Convert.ToDouble(((DbDataReader)reader)["IT_RefId"].ToString());
					}

					invoiceRow.RefType__IT_RefType = ((DbDataReader)reader)["IT_RefType"].ToString();

					// Both clearing flags on the line are kept as text and are assigned only when
					// present.
					if (((DbDataReader)reader)["IT_CLeared"] != DBNull.Value && ((DbDataReader)reader)["IT_CLeared"].ToString() != "")
					{
						invoiceRow.Cleared__IT_Cleared = ((DbDataReader)reader)["IT_CLeared"].ToString();
					}
					if (((DbDataReader)reader)["IT_ManualCLeared"] != DBNull.Value && ((DbDataReader)reader)["IT_ManualCLeared"].ToString() != "")
					{
						invoiceRow.ManualClear__IT_ManualCLeared = ((DbDataReader)reader)["IT_ManualCLeared"].ToString();
					}

					// DiscPer and NetPymtDays may be NULL and are then skipped. IM_PymtDays is
					// converted again without a check, so a NULL there ends the run.
					if (((DbDataReader)reader)["IM_DiscPer"] != DBNull.Value && ((DbDataReader)reader)["IM_DiscPer"].ToString() != "")
					{
						invoiceRow.DiscPer__IM_DiscPer = Convert.ToDouble(((DbDataReader)reader)["IM_DiscPer"].ToString());
					}
					invoiceRow.PymtDays__IM_PymtDays = Convert.ToInt32(((DbDataReader)reader)["IM_PymtDays"].ToString());

					if (((DbDataReader)reader)["IM_NetPymtDays"] != DBNull.Value && ((DbDataReader)reader)["IM_NetPymtDays"].ToString() != "")
					{
						invoiceRow.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(((DbDataReader)reader)["IM_NetPymtDays"].ToString());
					}

					// Extra4 receives the unit code from unit_master, read through the UnitName
					// alias, instead of the IT_Extra4 column.
					invoiceRow.Extra4__IT_Extra4 = ((DbDataReader)reader)["UnitName"].ToString();
					AmiGridView amiGridView = new AmiGridView();
					// The words come from the static CurrencyToWord with an empty second argument,
					// and " only /-" is appended for printing.
					string amountInWords = AmiGridView.CurrencyToWord(invoiceRow.BillAmt__IM_BillAmt, "");
					invoiceRow.BillAmountInWords__IM_BillAountInWords = amountInWords + " only /-";
					// The three account names and the item name come from the aliased joined
					// columns, not from the invoice tables themselves.
					invoiceRow.CustomerName__IM_CustName = ((DbDataReader)reader)["CustName"].ToString();
					invoiceRow.AgentName__IM_AgentName = ((DbDataReader)reader)["AgentName"].ToString();
					invoiceRow.SuppName__IM_SuppName = ((DbDataReader)reader)["SuppName"].ToString();
					invoiceRow.ItemName__IT_ItemName = ((DbDataReader)reader)["ItemName"].ToString();
					// Flag goes into Visible unchanged for every record produced by this call.
					invoiceRow.Visible__IM_Visible = Flag;
					invoiceRows.Add(invoiceRow);
				}
				// The reader is closed before the save, because a MySQL connection allows only one
				// open reader at a time and cn would otherwise stay busy.
				reader.Close();
				// The whole list is passed in one call together with the fixed list name
				// SalesReturnAgencyList.
				SaveTo_rpt_invoiceAgency(invoiceRows, "SalesReturnAgencyList");
			}
			catch (Exception ex)
			{
				// The message names the class and method and carries the exception text and
				// source. It is shown to the user and then written to the exception log.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
	}
}
