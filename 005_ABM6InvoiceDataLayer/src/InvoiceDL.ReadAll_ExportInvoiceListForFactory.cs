/*
 * Builds one MySQL query that joins each invoice_master row to account_master six times (customer,
 * agent, sales account, driver or counter party, transport) and to account_detail for the
 * customer's city. It then adds optional filter clauses taken from an InvoiceFilter and reads the
 * rows through a reader opened on the shared field cn, got from objCmp.ConnectForReader(0). Each
 * row is mapped column by column into a new Invoice. The method returns the list ordered by
 * invoice number. On any exception it closes the reader, shows the message in a dialog, writes it
 * to oGlobal.objLog and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using LorraTor;


using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region "CPT ~ Constructor ~ Initilization"



        #endregion

        #region "CPT ~ Invoice Methods"      

        /// <summary>
        /// Returns an empty list when no invoice matches and null when anything throws, so callers
        /// must test for null before using the result. Filter fields use sentinels rather than
        /// nullable values: 0 for CustId, -1 for amounts, an empty string for text, and the text
        /// "null" for blank LR number, transport and city.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAll_ExportInvoiceListForFactory(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still see the reader and close it
            // when the failure happens after ExecuteReader.
            MySqlDataReader objDr = null;
            try
            {
                // Stores the connection in the class field cn, which the command below uses. This
                // method closes only the reader, not cn.
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Invoice.Defination.Invoice> objList = new List<ABM6_Invoice.Defination.Invoice>();
                // Holds values for the @ placeholders added further down. Some filters (ids,
                // amounts, year, dates) are written straight into the SQL text instead and never
                // appear in this list.
                List<MySqlParameter> objParams = new List<MySqlParameter>();

                string szCmd = "";
                // Both bounds are cut to the date part in yyyy-MM-dd form. Together with
                // date(M.IM_Date) below, an invoice on the ToDate counts at any time of day.
                string szFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string szToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The aliases CustName, AgentName, City, SalesAcc, DriverName and Transport are
                // read back by those exact names in the mapping loop, so renaming one here breaks
                // the matching read.
                szCmd += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName DriverName,T.AM_AccName Transport  ";
                // account_master is joined under five aliases, one per role, because each role id
                // on the invoice points to a different account row.
                szCmd += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E,account_master T ";
                // These are inner joins. An invoice whose customer, agent, sales account, counter
                // party or haste id has no account_master row, or whose customer has no
                // account_detail row, is left out of the result. A customer with two
                // account_detail rows returns that invoice twice.
                szCmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_CPartyId and M.IM_HasteId = T.AM_AccId";
                // Limits rows to the current year only when the whole filter range lies inside
                // Company.FromDate..Company.ToDate. A range that reaches outside that period
                // searches every year.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    szCmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // BETWEEN includes both ends, so FromDate equal to ToDate returns that single
                // day's invoices.
                szCmd += " and date(M.IM_Date) BETWEEN ('" + szFromDate + "') and ('" + szToDate + "')";
                // FilterAccType is compared by its string form. The same CustId value is matched
                // against the customer, agent or counter-party column, depending on which of the
                // three names it holds. Any other value adds no account filter.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    // A CustId of 0 means all accounts of the chosen role.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        szCmd += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        szCmd += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Driver")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        szCmd += " and M.IM_CpartyId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                // Both null and empty skip the prefix filter, so every invoice type is returned.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    szCmd += " and M.IM_Prefix = @InvType";
                    objParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // InvoiceNo is compared as text, so it must match the stored IM_InvoiceNo exactly.
                // An empty string skips the filter.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    szCmd += " and M.IM_InvoiceNo = @InvoiceNo";
                    objParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // An empty LRNo skips the filter. The text "null" selects invoices whose LR number
                // is stored as one space. Anything else is a prefix match. A null LRNo passes this
                // test and becomes the pattern "%".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        // Matches the single-space value literally, not SQL NULL.
                        szCmd += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        szCmd += " and M.IM_LRNo like @LRNo";
                        // The appended % makes this a starts-with search, so "12" matches "12",
                        // "123" and "12A".
                        objParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                // Same sentinels as LRNo, but a real name must match exactly. A null TransportName
                // throws on ToString, and the catch turns that into a null return.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        szCmd += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        szCmd += " and M.IM_Transport = @TransportName";
                        objParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }


                // -1 means no lower bound. With AmountFrom 500 and AmountTo 1000, the two clauses
                // keep bill amounts from 500 to 1000 inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    szCmd += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                // -1 means no upper bound. The bounds are independent, so either one can be set
                // alone.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    szCmd += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // Null and empty are both treated as no cash/credit filter.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    szCmd += " and M.IM_CashCredit = @CashCredit";
                    objParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // Alias C is account_detail joined on the customer id, so this filters on the
                // customer's city. The "null" sentinel selects a city stored as one space.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        szCmd += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        szCmd += " and C.AD_City = @City";
                        objParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }

                }
                // Only positive ids filter. 0 or a negative value returns every sales account. The
                // id is written as a quoted literal, which MySQL compares against the numeric
                // column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    szCmd += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                // Filters on the user who entered the invoice, again only for positive ids.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    szCmd += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // The order comes from the IM_InvoiceNo column, not from the record id or date.
                szCmd += " Order by M.IM_InvoiceNo";
                MySqlCommand objCmd = new MySqlCommand(szCmd, cn);
                // Parameters are attached only after the whole text is built. Each name is added
                // at most once, so no placeholder repeats.
                objCmd.Parameters.AddRange(objParams.ToArray());

                // The reader holds cn until it is closed, either at the end of the loop or in the
                // catch.
                objDr = objCmd.ExecuteReader();

                while (objDr.Read())
                {
                    ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                    // Each value goes through ToString before conversion. A NULL column becomes an
                    // empty string, and Convert.ToInt64("") throws FormatException, so one NULL in
                    // any unguarded numeric column ends the whole read through the catch.
                    obj.Id__IM_Id = Convert.ToInt64(objDr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(objDr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(objDr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(objDr["IM_UserId"].ToString());
                    obj.Type__IM_Type = objDr["IM_Type"].ToString();
                    // The empty-string test is what skips a NULL here, because the indexer returns
                    // DBNull rather than null. The property then keeps its default value.
                    if (objDr["IM_TaxTypeId"] != null && objDr["IM_TaxTypeId"].ToString() != "")
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objDr["IM_TaxTypeId"].ToString());
                    }
                    if (objDr["IM_InvoiceTypeId"] != null && objDr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(objDr["IM_InvoiceTypeId"].ToString());
                    }
                    obj.Prefix__IM_Prefix = objDr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = objDr["IM_Suffix"].ToString();
                    // Unguarded: a NULL IM_InvNo stops the read, unlike the type ids just above.
                    obj.InvNo__IM_InvNo = Convert.ToInt32(objDr["IM_InvNo"].ToString());
                    if (objDr["IM_Date"] != null && objDr["IM_Date"].ToString() != "")
                    {
                        // The date is rebuilt from its string form, so Convert.ToDateTime parses
                        // it with the current culture's rules.
                        obj.Date__IM_Date = Convert.ToDateTime(objDr["IM_Date"].ToString());
                    }
                    // The display invoice number is kept as text, separate from the numeric
                    // IM_InvNo read above.
                    obj.InvoiceNumber__IM_InvoiceNo = objDr["IM_InvoiceNo"].ToString();
                    if (objDr["IM_EntryDate"] != null && objDr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(objDr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = objDr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = objDr["IM_ChallanNo"].ToString();
                    if (objDr["IM_ChallanDate"] != null && objDr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objDr["IM_ChallanDate"].ToString());
                    }
                    // LR number is copied as stored, including the one-space blank the "null"
                    // filter looks for.
                    obj.LRNo__IM_LRNo = objDr["IM_LRNo"].ToString();
                    if (objDr["IM_LRDate"] != null && objDr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(objDr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = objDr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = objDr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = objDr["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 here: an empty string from a NULL
                    // column throws.
                    obj.NoOFBale__IM_NoOfBale = int.Parse(objDr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = objDr["IM_CashCredit"].ToString();
                    // The counter-party id is the column the driver join uses, which DriverName
                    // below comes from.
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(objDr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = objDr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(objDr["IM_CustId"].ToString());
                    //------ Custoemr Name Load
                    obj.CustName = objDr["CustName"].ToString();
                    // ----Here Customer City Name Load
                    obj.City = objDr["City"].ToString();

                    // Supplier party and sales account ids are required. A NULL in either aborts
                    // the whole list.
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(objDr["IM_SPartyId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(objDr["IM_SalesAccId"].ToString());
                    // --- Get Sales AccName
                    obj.SalesAccName = objDr["SalesAcc"].ToString();

                    // Tax account ids may be NULL and are then left at their default.
                    if (objDr["IM_Tax1AccId"] != null && objDr["IM_Tax1AccId"].ToString() != "")
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(objDr["IM_Tax1AccId"].ToString());
                    }

                    if (objDr["IM_Tax2AccId"] != null && objDr["IM_Tax2AccId"].ToString() != "")
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(objDr["IM_Tax2AccId"].ToString());
                    }

                    // Sales debit account, agent, sub-agent and haste ids are all read without a
                    // NULL guard.
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objDr["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(objDr["IM_AgentId"].ToString());
                    // ----- Get AgentName
                    obj.AgentName = objDr["AgentName"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(objDr["IM_SubAgentId"].ToString());
                    // HasteId is the transport account id, and its name comes from the alias
                    // Transport, not from IM_Transport.
                    obj.HasteId__IM_HasteId = Convert.ToInt32(objDr["IM_HasteId"].ToString());
                    //-----GetHasteName
                    obj.HasteName = objDr["Transport"].ToString();
                    // ---- Get Driver Name
                    obj.DriverName = objDr["DriverName"].ToString();

                    // IM_Transport is the free-text transport name, the same column the
                    // TransportName filter compares.
                    obj.TransportName__IM_Transport = objDr["IM_Transport"].ToString();
                    obj.From__IM_From = objDr["IM_From"].ToString();
                    obj.To__IM_To = objDr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = objDr["IM_DeliveryAt"].ToString();
                    // Freight and weight are kept as text, as read from the row, with no number
                    // conversion.
                    obj.Freight__IM_Freight = objDr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = objDr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = objDr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = objDr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = objDr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = objDr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = objDr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = objDr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = objDr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = objDr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = objDr["IM_Note3"].ToString();

                    // Amounts are read as double. The percentage columns are kept as strings, so a
                    // blank percentage does not fail while a blank amount does.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objDr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = objDr["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = objDr["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objDr["IM_Charges01Amt"].ToString());

                    obj.Charges02Desc__IM_Charges02Desc = objDr["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = objDr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objDr["IM_Charges02Amt"].ToString());

                    obj.Charges03Desc__IM_Charges03Desc = objDr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = objDr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objDr["IM_Charges03Amt"].ToString());

                    obj.Charges04Desc__IM_Charges04Desc = objDr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = objDr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objDr["IM_Charges04Amt"].ToString());

                    obj.Charges05Desc__IM_Charges05Desc = objDr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = objDr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objDr["IM_Charges05Amt"].ToString());

                    // The totals sit between groups of five charge or tax lines, in the order the
                    // columns are read: charges 01–05, tax 01–05, charges 06–10, tax 06–10,
                    // charges 11–15.
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objDr["IM_TotalAmt02"].ToString());

                    //....tax
                    obj.Tax01Desc__IM_Tax01Desc = objDr["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = objDr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objDr["IM_Tax01Amt"].ToString());

                    obj.Tax02Desc__IM_Tax02Desc = objDr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = objDr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objDr["IM_Tax02Amt"].ToString());

                    obj.Tax03Des__IM_Tax03Desc = objDr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = objDr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objDr["IM_Tax03Amt"].ToString());

                    obj.Tax04Desc__IM_Tax04Desc = objDr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = objDr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objDr["IM_Tax04Amt"].ToString());

                    obj.Tax05Desc__IM_Tax05Desc = objDr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = objDr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objDr["IM_Tax05Amt"].ToString());

                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objDr["IM_TotalAmt03"].ToString());

                    //.....chrges
                    obj.Charges06Desc__IM_Charges06Desc = objDr["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = objDr["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objDr["IM_Charges06Amt"].ToString());

                    obj.Charges07Desc__IM_Charges07Desc = objDr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = objDr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objDr["IM_Charges07Amt"].ToString());

                    obj.Charges08Desc__IM_Charges08Desc = objDr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = objDr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objDr["IM_Charges08Amt"].ToString());

                    obj.Charges09Desc__IM_Charges09Desc = objDr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = objDr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objDr["IM_Charges09Amt"].ToString());

                    obj.Charges10Desc__IM_Charges10Desc = objDr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = objDr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objDr["IM_Charges10Amt"].ToString());

                    // Running total after charges 06–10.
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objDr["IM_TotalAmt04"].ToString());

                    // ....other tax
                    obj.tax06Desc__IM_Tax06Desc = objDr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = objDr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objDr["IM_Tax06Amt"].ToString());

                    obj.tax07Desc__IM_Tax07Desc = objDr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = objDr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objDr["IM_Tax07Amt"].ToString());


                    obj.tax08Desc__IM_Tax08Desc = objDr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = objDr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objDr["IM_Tax08Amt"].ToString());


                    obj.tax09Desc__IM_Tax09Desc = objDr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = objDr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objDr["IM_Tax09Amt"].ToString());


                    obj.tax10Desc__IM_Tax10Desc = objDr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = objDr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objDr["IM_Tax10Amt"].ToString());

                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objDr["IM_TotalAmt05"].ToString());

                    //.....other chrges
                    obj.Charges11Desc__IM_Charges11Desc = objDr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = objDr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objDr["IM_Charges11Amt"].ToString());

                    obj.Charges12Desc__IM_Charges12Desc = objDr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = objDr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objDr["IM_Charges12Amt"].ToString());

                    obj.Charges13Desc__IM_Charges13Desc = objDr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = objDr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objDr["IM_Charges13Amt"].ToString());

                    obj.Charges14Desc__IM_Charges14Desc = objDr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = objDr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objDr["IM_Charges14Amt"].ToString());

                    obj.Charges15Desc__IM_Charges15Desc = objDr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = objDr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objDr["IM_Charges15Amt"].ToString());

                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objDr["IM_TotalAmt06"].ToString());

                    // Round-off and bill amount are the final figures, and PendingAmount below is
                    // derived from BillAmt.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(objDr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(objDr["IM_BillAmt"].ToString());

                    // Nine further charge amounts, read without description or percentage columns.
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objDr["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objDr["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objDr["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objDr["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objDr["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(objDr["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(objDr["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(objDr["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objDr["IM_Chrg9Amt"].ToString());

                    obj.NetAmt__IM_NetAmt = Convert.ToDouble(objDr["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from the same IM_NetAmt column as NetAmt, so the
                    // two hold equal values.
                    obj.ReceivedAmount = Convert.ToDouble(objDr["IM_NetAmt"].ToString());
                    if (objDr["IM_RcvdDate"] != null && objDr["IM_RcvdDate"].ToString() != "")
                    {
                        obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(objDr["IM_RcvdDate"].ToString());
                    }

                    // Pending is bill minus net. With a bill of 1000 and net 600, PendingAmount is
                    // 400.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.NetAmt__IM_NetAmt;
                    // Uses exact double equality. A bill of 1000 and net 1000 gives "T", while a
                    // difference as small as 0.001 leaves ReceivedClear at its default.
                    if (obj.BillAmt__IM_BillAmt == obj.NetAmt__IM_NetAmt)
                    {
                        obj.ReceivedClear = "T";
                    }
                    obj.AddInStock__IM_AddInStock = objDr["IM_AddInStock"].ToString();
                    // VoucherId is 64-bit like IM_Id, and a NULL voucher id still aborts the read.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(objDr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(objDr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = objDr["IM_PaymentRemarks"].ToString();
                    // A NULL or empty challan id list leaves the property unset instead of setting
                    // it to an empty string.
                    if (objDr["IM_ChallanIds"] != null && objDr["IM_ChallanIds"].ToString() != "")
                    {
                        obj.ChallanId__IM_ChallanIds = objDr["IM_ChallanIds"].ToString();
                    }
                    // Paid and cleared flags are copied as text with no checking of their values.
                    obj.Paid__IM_Paid = objDr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = objDr["IM_Cleared"].ToString();

                    // Rows are added in the reader's order, so the list keeps the ORDER BY on
                    // invoice number.
                    objList.Add(obj);

                }
                // Closing the reader here releases cn for the next command before the list is
                // returned.
                objDr.Close();
                return objList;

            }
            catch (Exception ex)
            {
                // The reader is null when the failure came before ExecuteReader, for example while
                // building the filter clauses, so it is checked before closing.
                if (objDr != null && !objDr.IsClosed)
                {
                    objDr.Close();
                }
                // Builds the message from the runtime class name and this method's name through
                // reflection, followed by the exception text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The modal dialog blocks the calling thread until the user dismisses it, and only
                // then is the log written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null, not an empty list, lets callers tell a failed read apart from a
                // filter that matched nothing.
                return null;

            }
        }


        #endregion
    }
}
