/*
 * Builds an invoice listing from invoice_master for one date range, joined to account records that
 * supply customer, agent, sales-account, driver and transport names and the customer's city. The
 * filter object decides which WHERE clauses are appended. Text values are bound as MySQL
 * parameters, while ids, amounts and the year are written straight into the SQL text. Empty
 * strings, zero ids, -1 amounts and the literal word "null" act as markers for "no filter" or
 * "blank column". Each result row becomes an Invoice with a derived pending amount and clear flag,
 * and the list comes back in invoice-number order. Any failure closes the reader, shows and logs
 * the error through the shared LogMessage field, and yields null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns one Invoice per matching joined row, an empty list when nothing matches, and
        /// null when any step throws, so callers must treat null as failure rather than as no data.
        /// </summary>
        public List<Invoice> ReadAll_InvoiceListForFactory(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared before the try so the catch block can still see, and close, a reader that
            // was opened before the failure.
            MySqlDataReader drRead = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, and this
                // method does not close it; the command and reader below both run on it.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> theList = new List<Invoice>();
                // Collects one MySqlParameter per placeholder that the filter steps write into the
                // SQL; they are attached to the command only after the whole statement is built,
                // so every added name must match a placeholder.
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                string condMonth = "";
                // Only the date part is kept and the query compares date(M.IM_Date), so the range
                // covers whole days at both ends: a ToDate of some day still matches invoices
                // stamped late that evening.
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Besides every invoice_master column, the select adds six aliased columns
                // (CustName, AgentName, City, SalesAcc, DriverName, Transport) that the row
                // mapping reads by those alias names, so renaming an alias here means renaming its
                // reader lookup too.
                condMonth += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName DriverName,T.AM_AccName Transport  ";
                // account_master appears five times under different aliases because each invoice
                // refers to five separate accounts, each joined on a different invoice column.
                condMonth += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E,account_master T ";
                // These comma joins act as inner joins. An invoice is left out when any of its
                // customer, agent, sales, CParty or Haste ids has no account_master row, or when
                // its customer has no account_detail row. An invoice appears once per
                // account_detail row matching its customer.
                condMonth += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_CPartyId and M.IM_HasteId = T.AM_AccId";
                // The year restriction is added only when the requested range lies wholly inside
                // Company.FromDate..Company.ToDate; a range reaching outside it, for example
                // starting before Company.FromDate, searches all years and relies on the date
                // range alone.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    condMonth += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                condMonth += " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";
                // One CustId value serves three different columns depending on FilterAccType:
                // Customer tests IM_CustId, Agent tests IM_AgentId and Driver tests IM_CPartyId.
                // Any other type adds no account filter, and a CustId of 0 means every account in
                // all three cases.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        condMonth += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        condMonth += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Driver")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        condMonth += " and M.IM_CpartyId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // Both null and empty mean no prefix filter; otherwise the prefix must match
                // exactly.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    condMonth += " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // Exact match on the full invoice number text, bound as a parameter.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    condMonth += " and M.IM_InvoiceNo = @InvoiceNo";
                    sqlParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // An empty LRNo means no filter; the literal text "null" is a marker that selects
                // invoices whose IM_LRNo holds a single space.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        condMonth += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        // Any other value is a prefix match: "LR12" becomes "LR12%" and matches
                        // "LR123" or "LR12/A". A percent sign or underscore in the input keeps its
                        // LIKE meaning, since only the trailing % is added.
                        condMonth += " and M.IM_LRNo like @LRNo";
                        sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                // Same three-way rule as LRNo, except that a real name must equal IM_Transport
                // exactly rather than match as a prefix.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        condMonth += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        condMonth += " and M.IM_Transport = @TransportName";
                        sqlParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }
                // -1 marks an open bound, and both bounds are inclusive. With AmountFrom 500 and
                // AmountTo -1, only "IM_BillAmt >= 500" is added; with 500 and 900, invoices of
                // exactly 500 or 900 are kept.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    condMonth += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    condMonth += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Exact match on IM_CashCredit; null or empty skips it.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    condMonth += " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // The city filter tests the joined account_detail row (alias C), not an invoice
                // column, with the same "null" marker meaning a single-space city.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        condMonth += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        condMonth += " and C.AD_City = @City";
                        sqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // SalesAccIdNotIn is a comma-separated list whose entries each become their own
                // parameter. For "'12', 15" the split gives "'12'" and " 15", and trimming spaces
                // then quote marks gives "12" and "15". The clause becomes "not in
                // (@SalesAccIdNotIn0,@SalesAccIdNotIn1)". An empty entry, such as the one after a
                // trailing comma, is bound as an empty string. The string must not be null, since
                // Length is read first.
                if (ObjInvoiceFilter.SalesAccIdNotIn.Length > 0)
                {
                    List<string> notInNames = new List<string>();
                    string[] notInIds = ObjInvoiceFilter.SalesAccIdNotIn.Split(',');
                    for (int i = 0; i < notInIds.Length; i++)
                    {
                        // The index suffix keeps each parameter name unique within this command.
                        string paramName = "@SalesAccIdNotIn" + i;
                        notInNames.Add(paramName);
                        sqlParams.Add(new MySqlParameter(paramName, notInIds[i].Trim().Trim('\'', '"')));
                    }
                    condMonth += " and M.IM_SalesAccId not in (" + string.Join(",", notInNames) + ")";
                }
                // Zero or a negative SalesId means no filter; a positive one must equal
                // IM_SalesAccId, the same column the exclusion list above tests, so both
                // conditions can apply at once.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    condMonth += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                // Same rule for IM_UserId: only a positive UserId narrows the result.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    condMonth += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }
              
                // This must stay the last clause appended, since every filter above adds "and"
                // conditions that belong before ORDER BY.
                condMonth += " Order by M.IM_InvoiceNo";
                MySqlCommand cmdRead = new MySqlCommand(condMonth, cn);
                // When no text filter applied, the list is empty and the statement has no
                // placeholders, which is still valid.
                cmdRead.Parameters.AddRange(sqlParams.ToArray());
                // Errors in the built SQL or a placeholder without a matching parameter surface
                // here and go to the catch block.
                drRead = cmdRead.ExecuteReader();

                // Rows arrive in IM_InvoiceNo order and are appended to the list in that same
                // order.
                while (drRead.Read())
                {
                    Invoice ObjInvoice = new Invoice();

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(drRead["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(drRead["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(drRead["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(drRead["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = drRead["IM_Type"].ToString();
                    // Guarded columns test for the empty string that a SQL NULL produces; in that
                    // case the property is not assigned and keeps whatever the Invoice constructor
                    // gave it.
                    if (drRead["IM_TaxTypeId"] != null && drRead["IM_TaxTypeId"].ToString() != "")
                        ObjInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(drRead["IM_TaxTypeId"].ToString());
                    if (drRead["IM_InvoiceTypeId"] != null && drRead["IM_InvoiceTypeId"].ToString() != "")
                        ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(drRead["IM_InvoiceTypeId"].ToString());
                    ObjInvoice.Prefix__IM_Prefix = drRead["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = drRead["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(drRead["IM_InvNo"].ToString());
                    // Dates go to text and back through Convert.ToDateTime, so both the formatting
                    // and the parsing follow the current culture.
                    if (drRead["IM_Date"] != null && drRead["IM_Date"].ToString() != "")
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(drRead["IM_Date"].ToString());
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = drRead["IM_InvoiceNo"].ToString();
                    if (drRead["IM_EntryDate"] != null && drRead["IM_EntryDate"].ToString() != "")
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(drRead["IM_EntryDate"].ToString());

                    ObjInvoice.OrderNo__IM_OrderNo = drRead["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = drRead["IM_ChallanNo"].ToString();
                    if (drRead["IM_ChallanDate"] != null && drRead["IM_ChallanDate"].ToString() != "")
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(drRead["IM_ChallanDate"].ToString());

                    ObjInvoice.LRNo__IM_LRNo = drRead["IM_LRNo"].ToString();
                    if (drRead["IM_LRDate"] != null && drRead["IM_LRDate"].ToString() != "")
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(drRead["IM_LRDate"].ToString());

                    ObjInvoice.CustRefNo__IM_CustRefNo = drRead["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = drRead["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = drRead["IM_BaleNo"].ToString();
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(drRead["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = drRead["IM_CashCredit"].ToString();

                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(drRead["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = drRead["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(drRead["IM_CustId"].ToString());
                    // CustName and City come from the joined aliases rather than invoice_master,
                    // so they show the account tables as they are at read time.
                    ObjInvoice.CustName = drRead["CustName"].ToString();
                    ObjInvoice.City = drRead["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(drRead["IM_SPartyId"].ToString());

                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(drRead["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesAccName = drRead["SalesAcc"].ToString();
                    if (drRead["IM_Tax1AccId"] != null && drRead["IM_Tax1AccId"].ToString() != "")
                        ObjInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(drRead["IM_Tax1AccId"].ToString());
                    if (drRead["IM_Tax2AccId"] != null && drRead["IM_Tax2AccId"].ToString() != "")
                        ObjInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(drRead["IM_Tax2AccId"].ToString());
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(drRead["IM_SalesDrAccId"].ToString());

                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(drRead["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = drRead["AgentName"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(drRead["IM_SubAgentId"].ToString());
                    // HasteName takes the Transport alias, the account name joined on IM_HasteId,
                    // while TransportName below takes the invoice's own IM_Transport text; the two
                    // can differ.
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(drRead["IM_HasteId"].ToString());
                    ObjInvoice.HasteName = drRead["Transport"].ToString();
                    // DriverName is the account joined through IM_CPartyId, the same column the
                    // Driver filter type tests.
                    ObjInvoice.DriverName = drRead["DriverName"].ToString();
                    ObjInvoice.TransportName__IM_Transport = drRead["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = drRead["IM_From"].ToString();
                    ObjInvoice.To__IM_To = drRead["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = drRead["IM_DeliveryAt"].ToString();
                    // Freight, Weight and every Perc field are kept as text exactly as stored;
                    // only the Amt and TotalAmt columns are parsed to double.
                    ObjInvoice.Freight__IM_Freight = drRead["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = drRead["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = drRead["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = drRead["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = drRead["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = drRead["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = drRead["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = drRead["IM_Remarks3"].ToString();

                    ObjInvoice.Note1__IM_Note1 = drRead["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = drRead["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = drRead["IM_Note3"].ToString();
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drRead["IM_TotalAmt01"].ToString());

                    // Each charge or tax slot is a Desc, Perc and Amt triple. The slots come in
                    // bands: charges 1 to 5 then TotalAmt02, taxes 1 to 5 then TotalAmt03, charges
                    // 6 to 10 then TotalAmt04, taxes 6 to 10 then TotalAmt05, and charges 11 to 15
                    // then TotalAmt06. Each total is read as stored, not recomputed from its
                    // slots.
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = drRead["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = drRead["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(drRead["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = drRead["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = drRead["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(drRead["IM_Charges02Amt"].ToString());

                    ObjInvoice.Charges03Desc__IM_Charges03Desc = drRead["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = drRead["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(drRead["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = drRead["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = drRead["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(drRead["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = drRead["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = drRead["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(drRead["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(drRead["IM_TotalAmt02"].ToString());

                    ObjInvoice.Tax01Desc__IM_Tax01Desc = drRead["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = drRead["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drRead["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = drRead["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = drRead["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drRead["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = drRead["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = drRead["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drRead["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = drRead["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = drRead["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drRead["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = drRead["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = drRead["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drRead["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drRead["IM_TotalAmt03"].ToString());

                    ObjInvoice.Charges06Desc__IM_Charges06Desc = drRead["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = drRead["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(drRead["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = drRead["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = drRead["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(drRead["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = drRead["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = drRead["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(drRead["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = drRead["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = drRead["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(drRead["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = drRead["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = drRead["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(drRead["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(drRead["IM_TotalAmt04"].ToString());

                    ObjInvoice.tax06Desc__IM_Tax06Desc = drRead["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = drRead["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(drRead["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = drRead["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = drRead["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(drRead["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = drRead["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = drRead["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(drRead["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = drRead["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = drRead["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(drRead["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = drRead["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = drRead["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(drRead["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(drRead["IM_TotalAmt05"].ToString());

                    ObjInvoice.Charges11Desc__IM_Charges11Desc = drRead["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = drRead["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(drRead["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = drRead["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = drRead["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(drRead["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = drRead["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = drRead["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(drRead["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = drRead["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = drRead["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(drRead["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = drRead["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = drRead["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(drRead["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(drRead["IM_TotalAmt06"].ToString());

                    // The nine Chrg amounts that follow are a set separate from the numbered
                    // Charges slots above.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(drRead["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(drRead["IM_BillAmt"].ToString());
                    ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(drRead["IM_Chrg1Amt"].ToString());
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(drRead["IM_Chrg2Amt"].ToString());
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(drRead["IM_Chrg3Amt"].ToString());
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(drRead["IM_Chrg4Amt"].ToString());
                    ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(drRead["IM_Chrg5Amt"].ToString());
                    ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(drRead["IM_Chrg6Amt"].ToString());
                    ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(drRead["IM_Chrg7Amt"].ToString());
                    ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(drRead["IM_Chrg8Amt"].ToString());
                    ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(drRead["IM_Chrg9Amt"].ToString());
                    ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(drRead["IM_NetAmt"].ToString());
                    ObjInvoice.ReceivedAmount = Convert.ToDouble(drRead["IM_NetAmt"].ToString());
                    if (drRead["IM_RcvdDate"] != null && drRead["IM_RcvdDate"].ToString() != "")
                        ObjInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(drRead["IM_RcvdDate"].ToString());

                    // ReceivedAmount above takes the same IM_NetAmt value as NetAmt. PendingAmount
                    // is the bill amount minus that net amount, and ReceivedClear becomes "T" only
                    // when the two are exactly equal. For BillAmt 1200 and NetAmt 1000, pending is
                    // 200 and ReceivedClear keeps its default; for 1000 and 1000, pending is 0 and
                    // the flag is "T". The test is exact on doubles, so values differing by a tiny
                    // fraction do not count as equal.
                    ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.NetAmt__IM_NetAmt;
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.NetAmt__IM_NetAmt)
                    {
                        ObjInvoice.ReceivedClear = "T";
                    }

                    ObjInvoice.AddInStock__IM_AddInStock = drRead["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, as IM_Id is, while the other ids are
                    // read as 32-bit.
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(drRead["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(drRead["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = drRead["IM_PaymentRemarks"].ToString();
                    // Only a non-empty IM_ChallanIds is copied; NULL or empty text leaves the
                    // property at its default.
                    if (drRead["IM_ChallanIds"] != null && drRead["IM_ChallanIds"].ToString() != "")
                        ObjInvoice.ChallanId__IM_ChallanIds = drRead["IM_ChallanIds"].ToString();

                    ObjInvoice.Paid__IM_Paid = drRead["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = drRead["IM_Cleared"].ToString();
                    // An Invoice is added only after all its columns converted, so a failure
                    // mid-row never leaves a half-filled entry; the whole list is dropped anyway
                    // when the catch returns null.
                    theList.Add(ObjInvoice);
                }

                // The reader is closed before returning, and in the catch block on failure.
                drRead.Close();
                // An empty list here means the query ran and nothing matched.
                return theList;
            }

            catch (Exception Ex)
            {
                // drRead is still null when the failure came before ExecuteReader, for example
                // while connecting or building the statement, so it is checked before closing.
                if (drRead != null && !drRead.IsClosed)
                    drRead.Close();
                // Produces "Err ~ InvoiceDL ~  ReadAll_InvoiceListForFactory()  :   <message>
                // Source : <source>" and keeps it in the shared LogMessage field; GetType() gives
                // the runtime class, so a subclass would show its own name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the exception log entry
                // below is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null rather than an empty list is what tells the caller the read failed.
                return null;
            }
        }
    }
}
