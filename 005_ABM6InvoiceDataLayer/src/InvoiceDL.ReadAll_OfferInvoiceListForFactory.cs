/*
 * Reads invoices from invoice_master by building one SQL query from an invoice filter and mapping
 * each result row into a Defination.Invoice. The query joins each invoice to account names for its
 * customer, agent, sales account, counterparty and haste, and to the customer's city. It then
 * narrows the rows by date range, optional year, account, prefix, number, LR number, transport,
 * amount range, cash/credit, city, sales account and user. Text filters are bound as
 * MySqlParameter values, while ids, amounts, dates and the year are written into the SQL text. On
 * any exception it shows and logs a message and returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
namespace ABM6_Invoice.DataLayer
{
	public partial class InvoiceDL
	{
		/// <summary>
		/// Returns every matching invoice ordered by invoice number, an empty list when nothing
		/// matches, and null when anything throws, so callers must tell null from empty. Each
		/// optional filter is skipped by its own sentinel: CustId 0, empty strings, -1 for amounts,
		/// and zero or less for SalesId and UserId.
		/// </summary>
		public List<Defination.Invoice> ReadAll_OfferInvoiceListForFactory(Weldano.InvoiceFilter ObjInvoiceFilter)
		{
			// Declared outside the try so the catch block can close a reader that was opened
			// before the failure.
			MySqlDataReader objRs = null;
			try {
             
				// Stores the connection in the shared cn field, and the command built below runs
				// on it.
				cn = objCmp.ConnectForReader(0);
				List<Defination.Invoice> ArrList = new List<Defination.Invoice>();
				List<MySqlParameter> SqlParams = new List<MySqlParameter>();
				string SelectSql = "";
				// Dates are formatted as four-digit year, month and day joined by hyphens, the
				// form MySQL reads as a date literal, and are inserted into the SQL text below.
				string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
				string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
				// The aliases CustName, AgentName, City, SalesAcc, DriverName and Transport are
				// the names the reader loop reads back, so renaming one here means changing it
				// there too.
				SelectSql = SelectSql + " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName DriverName,T.AM_AccName Transport  ";
				SelectSql = SelectSql + "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E,account_master T ";
				// The joins are written as WHERE conditions, so they act as inner joins: an
				// invoice is left out unless its customer, agent, sales account, counterparty and
				// haste ids all match an account_master row and its customer has an account_detail
				// row. A customer with several account_detail rows returns the invoice once per
				// row.
				SelectSql = SelectSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_CPartyId and M.IM_HasteId = T.AM_AccId";
					// The year filter is added only when the requested range lies inside the
					// company's range, inclusive at both ends. A range that starts before it or
					// ends after it searches all years, limited only by the dates.
					if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)) {
						SelectSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
					}
				// date() drops the time part, and BETWEEN includes both ends, so an invoice
				// stamped late on ToDate still matches.
				SelectSql = SelectSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

				// The same CustId is applied to the customer, agent or counterparty column
				// depending on FilterAccType; any other type, or a CustId of 0, adds no account
				// filter.
				if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer") {
					if ((ObjInvoiceFilter.CustId != 0)) {
						SelectSql = SelectSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId +  "";
					}
				} else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent") {
					if ((ObjInvoiceFilter.CustId != 0)) {
						SelectSql = SelectSql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "";
					}
				} else if (ObjInvoiceFilter.FilterAccType.ToString() == "Driver") {
					if ((ObjInvoiceFilter.CustId != 0)) {
						SelectSql = SelectSql + " and M.IM_CpartyId=" + ObjInvoiceFilter.CustId + "";
					}
				}
				
				// Adds the prefix filter only when InvType is neither null nor empty. The single &
				// evaluates both comparisons, and neither one dereferences InvType.
				if (ObjInvoiceFilter.InvType != null & ObjInvoiceFilter.InvType != "") {
					SelectSql = SelectSql + " and M.IM_Prefix = @InvType";
					SqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
				}
				// Compares on the text form of InvoiceNo, so the filter is skipped when that text
				// is empty.
				if (ObjInvoiceFilter.InvoiceNo.ToString() != "") {
					SelectSql = SelectSql + " and M.IM_InvoiceNo = @InvoiceNo";
					SqlParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
				}
				// The text "null" asks for invoices whose LR number is stored as a single space.
				// Any other value is a prefix match, so "12" becomes "12%" and matches "12", "120"
				// and "12A".
				if ((ObjInvoiceFilter.LRNo != "")) {
					if (ObjInvoiceFilter.LRNo == "null") {
						SelectSql += " and M.IM_LRNo  = ' ' ";
					} else {
						SelectSql = SelectSql + " and M.IM_LRNo like @LRNo";
						SqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
					}
				}
				if ((ObjInvoiceFilter.TransportName.ToString() != "")) {
					// Uses the same "null" convention as LRNo, but a transport name other than
					// "null" must match exactly rather than as a prefix.
					if (ObjInvoiceFilter.TransportName == "null") {
						SelectSql += " and M.IM_Transport  = ' ' ";
					} else {
						SelectSql = SelectSql + " and M.IM_Transport = @TransportName";
						SqlParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
					}
				}
				// -1 marks an open bound. For example, AmountFrom 500 with AmountTo -1 adds only
				// IM_BillAmt >= 500, and giving both bounds yields an inclusive range. The number
				// goes into the SQL through its default ToString.
				if ((ObjInvoiceFilter.AmountFrom != -1)) {
					SelectSql = SelectSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom +  "";
				}
				if ((ObjInvoiceFilter.AmountTo != -1)) {
					SelectSql = SelectSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
				}
				// A null CashCredit passes the first test and stops at the second, so no clause is
				// added for it.
				if ((ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)) {
					SelectSql += " and M.IM_CashCredit = @CashCredit";
					SqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
				}
				// Filters on the customer's city from account_detail, with the same "null"
				// convention and an exact match otherwise.
				if ((ObjInvoiceFilter.City != "")) {
					if (ObjInvoiceFilter.City == "null") {
						SelectSql += " and C.AD_City  = ' ' ";
					} else {
						SelectSql = SelectSql + " and C.AD_City = @City";
						SqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
					}
				}
				// Zero or negative means no filter. The id is written inside quotes, and MySQL
				// converts it when comparing it with the column.
				if ((ObjInvoiceFilter.SalesId > 0)) {
					SelectSql = SelectSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
				}

				// Same rule as SalesId: only a positive user id adds a clause.
				if ((ObjInvoiceFilter.UserId > 0)) {
					SelectSql = SelectSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
				}

				SelectSql = SelectSql + " Order by M.IM_InvoiceNo";

				MySqlCommand ObjCmd = new MySqlCommand(SelectSql, cn);
				// SqlParams holds only the parameters whose clauses were appended, so every @
				// placeholder in SelectSql has exactly one value.
				ObjCmd.Parameters.AddRange(SqlParams.ToArray());
				objRs = ObjCmd.ExecuteReader();
				while (objRs.Read()) {
					Defination.Invoice Invoice = new Defination.Invoice();
					Invoice.Id__IM_Id = Convert.ToInt64(objRs["IM_Id"].ToString());
					Invoice.MacId__IM_MacId = Convert.ToInt32(objRs["IM_MacId"].ToString());
					Invoice.RecordId__IM_RecId = Convert.ToInt32(objRs["IM_RecId"].ToString());
					Invoice.UserId__IM_UserId = Convert.ToInt32(objRs["IM_UserId"].ToString());
					Invoice.Type__IM_Type = objRs["IM_Type"].ToString();
					// The reader returns DBNull rather than null for a NULL column, so the
					// empty-string test is what skips it and leaves the property at its default.
					// The same guard is used for the other optional ids and dates below.
					if (objRs["IM_TaxTypeId"] != null && objRs["IM_TaxTypeId"].ToString() != "") {
						Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objRs["IM_TaxTypeId"].ToString());
					}
					if (objRs["IM_InvoiceTypeId"] != null && objRs["IM_InvoiceTypeId"].ToString() != "") {
						Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(objRs["IM_InvoiceTypeId"].ToString());
					}
					Invoice.Prefix__IM_Prefix = objRs["IM_Prefix"].ToString();
					Invoice.Suffix__IM_Suffix = objRs["IM_Suffix"].ToString();
					Invoice.InvNo__IM_InvNo = Convert.ToInt32(objRs["IM_InvNo"].ToString());
					if (objRs["IM_Date"] != null && objRs["IM_Date"].ToString() != "") {
						Invoice.Date__IM_Date = Convert.ToDateTime(objRs["IM_Date"].ToString());
					}
					Invoice.InvoiceNumber__IM_InvoiceNo = objRs["IM_InvoiceNo"].ToString();
					if (objRs["IM_EntryDate"] != null && objRs["IM_EntryDate"].ToString() != "") {
						Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(objRs["IM_EntryDate"].ToString());
					}
					Invoice.OrderNo__IM_OrderNo = objRs["IM_OrderNo"].ToString();
					Invoice.ChallanNo__IM_ChallanNo = objRs["IM_ChallanNo"].ToString();
					if (objRs["IM_ChallanDate"] != null && objRs["IM_ChallanDate"].ToString() != "") {
						Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objRs["IM_ChallanDate"].ToString());
					}
					Invoice.LRNo__IM_LRNo = objRs["IM_LRNo"].ToString();
					if (objRs["IM_LRDate"] != null && objRs["IM_LRDate"].ToString() != "") {
						Invoice.LRDate__IM_LRDate = Convert.ToDateTime(objRs["IM_LRDate"].ToString());
					}
					Invoice.CustRefNo__IM_CustRefNo = objRs["IM_CustRefNo"].ToString();
					Invoice.OtherRef__IM_OtherRef = objRs["IM_OtherRef"].ToString();
					Invoice.BaleNo__IM_BaleNo = objRs["IM_BaleNo"].ToString();
					Invoice.NoOFBale__IM_NoOfBale = int.Parse(objRs["IM_NoOfBale"].ToString());
					Invoice.CashCredit__IM_CashCredit = objRs["IM_CashCredit"].ToString();
					Invoice.PartyId__IM_CPartyId = Convert.ToInt32(objRs["IM_CPartyId"].ToString());
					Invoice.CustomerAdd__IM_CustAdd = objRs["IM_CustAdd"].ToString();
					Invoice.CustomerId__IM_CustId = int.Parse(objRs["IM_CustId"].ToString());
					// CustName and City come from the joined rows through the aliases set in the
					// SELECT, not from invoice_master columns.
					Invoice.CustName = objRs["CustName"].ToString();
					Invoice.City = objRs["City"].ToString();
					Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(objRs["IM_SPartyId"].ToString());
					Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(objRs["IM_SalesAccId"].ToString());
					Invoice.SalesAccName = objRs["SalesAcc"].ToString();
					if (objRs["IM_Tax1AccId"] != null && objRs["IM_Tax1AccId"].ToString() != "") {
						Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(objRs["IM_Tax1AccId"].ToString());
					}
					if (objRs["IM_Tax2AccId"] != null && objRs["IM_Tax2AccId"].ToString() != "") {
						Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(objRs["IM_Tax2AccId"].ToString());
					}
					Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objRs["IM_SalesDrAccId"].ToString());
					Invoice.AgentId__IM_AgentId = Convert.ToInt32(objRs["IM_AgentId"].ToString());
					Invoice.AgentName = objRs["AgentName"].ToString();
					Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(objRs["IM_SubAgentId"].ToString());
					Invoice.HasteId__IM_HasteId = Convert.ToInt32(objRs["IM_HasteId"].ToString());
					// HasteName is filled from the Transport alias, the account named by
					// IM_HasteId, while TransportName holds the invoice's own IM_Transport text.
					Invoice.HasteName = objRs["Transport"].ToString();
					// DriverName is the account behind IM_CPartyId, the same column the "Driver"
					// filter uses.
					Invoice.DriverName = objRs["DriverName"].ToString();
					Invoice.TransportName__IM_Transport = objRs["IM_Transport"].ToString();
					Invoice.From__IM_From = objRs["IM_From"].ToString();
					Invoice.To__IM_To = objRs["IM_To"].ToString();
					Invoice.DeliveryAt__IM_DeliveryAt = objRs["IM_DeliveryAt"].ToString();
					Invoice.Freight__IM_Freight = objRs["IM_Freight"].ToString();
					Invoice.Weight__IM_Weight = objRs["IM_Weight"].ToString();
					Invoice.Courier__IM_Courier = objRs["IM_Courier"].ToString();
					Invoice.Insurance__IM_Insurance = objRs["IM_Insurance"].ToString();
					Invoice.Rno__IM_RNo = objRs["IM_Rno"].ToString();
					Invoice.Remarks1__IM_Remarks1 = objRs["IM_Remarks1"].ToString();
					Invoice.Remarks2__IM_Remarks2 = objRs["IM_Remarks2"].ToString();
					Invoice.Remarks3__IM_Remarks3 = objRs["IM_Remarks3"].ToString();
					Invoice.Note1__IM_Note1 = objRs["IM_Note1"].ToString();
					Invoice.Note2__IM_Note2 = objRs["IM_Note2"].ToString();
					Invoice.Note3__IM_Note3 = objRs["IM_Note3"].ToString();
					// The charge and tax blocks repeat one pattern: description and percentage
					// stay as text, the amount is converted to double, and a running total column
					// sits between groups.
					Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objRs["IM_TotalAmt01"].ToString());
					Invoice.Charges01Desc__IM_Charges01Desc = objRs["IM_Charges01Desc"].ToString();
					Invoice.Charges01Perc__IM_Charges01Perc = objRs["IM_Charges01Perc"].ToString();
					Invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objRs["IM_Charges01Amt"].ToString());
					Invoice.Charges02Desc__IM_Charges02Desc = objRs["IM_Charges02Desc"].ToString();
					Invoice.Charges02Perc__IM_Charges02Perc = objRs["IM_Charges02Perc"].ToString();
					Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objRs["IM_Charges02Amt"].ToString());
					Invoice.Charges03Desc__IM_Charges03Desc = objRs["IM_Charges03Desc"].ToString();
					Invoice.Charges03Perc__IM_Charges03Perc = objRs["IM_Charges03Perc"].ToString();
					Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objRs["IM_Charges03Amt"].ToString());
					Invoice.Charges04Desc__IM_Charges04Desc = objRs["IM_Charges04Desc"].ToString();
					Invoice.Charges04Perc__IM_Charges04Perc = objRs["IM_Charges04Perc"].ToString();
					Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objRs["IM_Charges04Amt"].ToString());
					Invoice.Charges05Desc__IM_Charges05Desc = objRs["IM_Charges05Desc"].ToString();
					Invoice.Charges05Perc__IM_Charges05Perc = objRs["IM_Charges05Perc"].ToString();
					Invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objRs["IM_Charges05Amt"].ToString());
					Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objRs["IM_TotalAmt02"].ToString());
					Invoice.Tax01Desc__IM_Tax01Desc = objRs["IM_Tax01Desc"].ToString();
					Invoice.Tax01Perc__IM_Tax01Perc = objRs["IM_Tax01Perc"].ToString();
					Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objRs["IM_Tax01Amt"].ToString());
					Invoice.Tax02Desc__IM_Tax02Desc = objRs["IM_Tax02Desc"].ToString();
					Invoice.Tax02Perc__IM_Tax02Perc = objRs["IM_Tax02Perc"].ToString();
					Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objRs["IM_Tax02Amt"].ToString());
					Invoice.Tax03Des__IM_Tax03Desc = objRs["IM_Tax03Desc"].ToString();
					Invoice.Tax03Perc__IM_Tax03Perc = objRs["IM_Tax03Perc"].ToString();
					Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objRs["IM_Tax03Amt"].ToString());
					Invoice.Tax04Desc__IM_Tax04Desc = objRs["IM_Tax04Desc"].ToString();
					Invoice.Tax04Perc__IM_Tax04Perc = objRs["IM_Tax04Perc"].ToString();
					Invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objRs["IM_Tax04Amt"].ToString());
					Invoice.Tax05Desc__IM_Tax05Desc = objRs["IM_Tax05Desc"].ToString();
					Invoice.Tax05Perc__IM_Tax05Perc = objRs["IM_Tax05Perc"].ToString();
					Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objRs["IM_Tax05Amt"].ToString());
					Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objRs["IM_TotalAmt03"].ToString());
					Invoice.Charges06Desc__IM_Charges06Desc = objRs["IM_Charges06Desc"].ToString();
					Invoice.Charges06Perc__IM_Charges06Perc = objRs["IM_Charges06Perc"].ToString();
					Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objRs["IM_Charges06Amt"].ToString());
					Invoice.Charges07Desc__IM_Charges07Desc = objRs["IM_Charges07Desc"].ToString();
					Invoice.Charges07Perc__IM_Charges07Perc = objRs["IM_Charges07Perc"].ToString();
					Invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objRs["IM_Charges07Amt"].ToString());
					Invoice.Charges08Desc__IM_Charges08Desc = objRs["IM_Charges08Desc"].ToString();
					Invoice.Charges08Perc__IM_Charges08Perc = objRs["IM_Charges08Perc"].ToString();
					Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objRs["IM_Charges08Amt"].ToString());
					Invoice.Charges09Desc__IM_Charges09Desc = objRs["IM_Charges09Desc"].ToString();
					Invoice.Charges09Perc__IM_Charges09Perc = objRs["IM_Charges09Perc"].ToString();
					Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objRs["IM_Charges09Amt"].ToString());
					Invoice.Charges10Desc__IM_Charges10Desc = objRs["IM_Charges10Desc"].ToString();
					Invoice.Charges10Perc__IM_Charges10Perc = objRs["IM_Charges10Perc"].ToString();
					Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objRs["IM_Charges10Amt"].ToString());
					Invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objRs["IM_TotalAmt04"].ToString());
					Invoice.tax06Desc__IM_Tax06Desc = objRs["IM_Tax06Desc"].ToString();
					Invoice.Tax06Perc__IM_Tax06Perc = objRs["IM_Tax06Perc"].ToString();
					Invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objRs["IM_Tax06Amt"].ToString());
					Invoice.tax07Desc__IM_Tax07Desc = objRs["IM_Tax07Desc"].ToString();
					Invoice.Tax07Perc__IM_Tax07Perc = objRs["IM_Tax07Perc"].ToString();
					Invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objRs["IM_Tax07Amt"].ToString());
					Invoice.tax08Desc__IM_Tax08Desc = objRs["IM_Tax08Desc"].ToString();
					Invoice.Tax08Perc__IM_Tax08Perc = objRs["IM_Tax08Perc"].ToString();
					Invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objRs["IM_Tax08Amt"].ToString());
					Invoice.tax09Desc__IM_Tax09Desc = objRs["IM_Tax09Desc"].ToString();
					Invoice.Tax09Perc__IM_Tax09Perc = objRs["IM_Tax09Perc"].ToString();
					Invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objRs["IM_Tax09Amt"].ToString());
					Invoice.tax10Desc__IM_Tax10Desc = objRs["IM_Tax10Desc"].ToString();
					Invoice.Tax10Perc__IM_Tax10Perc = objRs["IM_Tax10Perc"].ToString();
					Invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objRs["IM_Tax10Amt"].ToString());
					Invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objRs["IM_TotalAmt05"].ToString());
					Invoice.Charges11Desc__IM_Charges11Desc = objRs["IM_Charges11Desc"].ToString();
					Invoice.Charges11Perc__IM_Charges11Perc = objRs["IM_Charges11Perc"].ToString();
					Invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objRs["IM_Charges11Amt"].ToString());
					Invoice.Charges12Desc__IM_Charges12Desc = objRs["IM_Charges12Desc"].ToString();
					Invoice.Charges12Perc__IM_Charges12Perc = objRs["IM_Charges12Perc"].ToString();
					Invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objRs["IM_Charges12Amt"].ToString());
					Invoice.Charges13Desc__IM_Charges13Desc = objRs["IM_Charges13Desc"].ToString();
					Invoice.Charges13Perc__IM_Charges13Perc = objRs["IM_Charges13Perc"].ToString();
					Invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objRs["IM_Charges13Amt"].ToString());
					Invoice.Charges14Desc__IM_Charges14Desc = objRs["IM_Charges14Desc"].ToString();
					Invoice.Charges14Perc__IM_Charges14Perc = objRs["IM_Charges14Perc"].ToString();
					Invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objRs["IM_Charges14Amt"].ToString());
					Invoice.Charges15Desc__IM_Charges15Desc = objRs["IM_Charges15Desc"].ToString();
					Invoice.Charges15Perc__IM_Charges15Perc = objRs["IM_Charges15Perc"].ToString();
					Invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objRs["IM_Charges15Amt"].ToString());
					Invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objRs["IM_TotalAmt06"].ToString());
					Invoice.RoundOff__IM_RndOff = Convert.ToDouble(objRs["IM_RndOff"].ToString());
					Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(objRs["IM_BillAmt"].ToString());
					Invoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objRs["IM_Chrg1Amt"].ToString());
					Invoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objRs["IM_Chrg2Amt"].ToString());
					Invoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objRs["IM_Chrg3Amt"].ToString());
					Invoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objRs["IM_Chrg4Amt"].ToString());
					Invoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objRs["IM_Chrg5Amt"].ToString());
					Invoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(objRs["IM_Chrg6Amt"].ToString());
					Invoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(objRs["IM_Chrg7Amt"].ToString());
					Invoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(objRs["IM_Chrg8Amt"].ToString());
					Invoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objRs["IM_Chrg9Amt"].ToString());
					Invoice.NetAmt__IM_NetAmt = Convert.ToDouble(objRs["IM_NetAmt"].ToString());
					// ReceivedAmount is read from IM_NetAmt, the same column as NetAmt, so the two
					// always hold equal values here.
					Invoice.ReceivedAmount = Convert.ToDouble(objRs["IM_NetAmt"].ToString());
					if (objRs["IM_RcvdDate"] != null && objRs["IM_RcvdDate"].ToString() != "") {
						Invoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(objRs["IM_RcvdDate"].ToString());
					}
					// Pending is bill minus net. For example, BillAmt 1000 and NetAmt 600 give 400
					// pending, and ReceivedClear keeps its default. Equal amounts give 0 and set
					// it to "T". The test is an exact double comparison.
					Invoice.PendingAmount = Invoice.BillAmt__IM_BillAmt - Invoice.NetAmt__IM_NetAmt;
					if(Invoice.BillAmt__IM_BillAmt == Invoice.NetAmt__IM_NetAmt){
						Invoice.ReceivedClear = "T";
					}
					Invoice.AddInStock__IM_AddInStock = objRs["IM_AddInStock"].ToString();
					Invoice.VoucherId__IM_VoucherId = Convert.ToInt64(objRs["IM_VoucherId"].ToString());
					Invoice.PymtDays__IM_PymtDays = Convert.ToInt32(objRs["IM_PymtDays"].ToString());
					Invoice.PaymentRemarks__IM_PaymentRemarks = objRs["IM_PaymentRemarks"].ToString();
					// An empty or NULL challan list leaves ChallanId at its default instead of an
					// empty string.
					if (objRs["IM_ChallanIds"] != null && objRs["IM_ChallanIds"].ToString() != "") {
						Invoice.ChallanId__IM_ChallanIds = objRs["IM_ChallanIds"].ToString();
					}
					Invoice.Paid__IM_Paid = objRs["IM_Paid"].ToString();
					Invoice.Cleared__IM_Cleared = objRs["IM_Cleared"].ToString();
					ArrList.Add(Invoice);
				}
				// The reader is closed here on success, and in the catch block on failure.
				objRs.Close();
				return ArrList;
			} catch (Exception ex) {
				// objRs is still null if the failure happened before ExecuteReader returned, as in
				// the connection call or while the query was built.
				if (objRs != null) {
					objRs.Close();
				}
				// The message joins the runtime class name, this method's name, the exception
				// message and its source with tilde separators.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				// MessageBox.Show blocks the calling thread until the user dismisses it, so the
				// log write and the null return wait on that.
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Returning null rather than an empty list is how callers learn the read failed.
				return null;
			}
		}
	}
}
