/*
 * Reads jobwork invoice rows whose entry date falls in a range, narrowed by optional filters, and
 * returns them as Jobwork objects together with account names and a city looked up from the
 * account tables. The SQL text is built up clause by clause on one command. Text filters are bound
 * as parameters, while ids and amounts are written straight into the text. The reader is then
 * walked once and every column is copied onto a new Jobwork. Any failure along the way closes the
 * reader, shows and logs a message, and returns null. It relies on the class fields cn, objCmp,
 * oGlobal and LogMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;



namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the matching invoices ordered by invoice date and then invoice number. An empty
        /// list means nothing matched, and null means the read failed, so callers have to tell the
        /// two apart. The whole result is built in memory before it is returned.
        /// </summary>
        public List<Jobwork> ReadAllInvoice_AgencyListNew(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            // Declared outside the try so the catch block can still close a reader that was left
            // open when a row failed to convert.
            MySqlDataReader dt = null;
            try
            {
                // The connection is kept in the shared field cn rather than a local, so the
                // command and reader below use whatever connection that field holds; this method
                // never closes it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> oInvoice_AgencyList = new List<Jobwork>();
                // The command starts with empty text because parameters are attached while filters
                // are appended. The final text is only assigned just before execution, so every
                // @name used in the text has a matching parameter on this same command.
                MySqlCommand cmd = new MySqlCommand("", cn);

                // Both bounds are turned into year-month-day text because they are embedded as
                // quoted literals in the BETWEEN clause and compared by the server, not passed as
                // parameters.
                String FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The account_master table is joined six times under different aliases (A to F),
                // once for each id column on the invoice, so each role gets its own name column.
                // The City comes from account_detail.
                string SQLstr = "select M.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                SQLstr = SQLstr + " from jobwork_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F";
                // These comma joins behave as inner joins. An invoice is dropped if any of its six
                // account ids has no matching account_master row, or if its supplier has no
                // account_detail row. A supplier with several account_detail rows makes the
                // invoice appear once per row.
                SQLstr = SQLstr + " where M.IM_SuppId = AD.AD_AccId  and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                // The year restriction is added only when the whole filter range lies inside the
                // company's own period. If the range starts before Company.FromDate or ends after
                // Company.ToDate, rows from any IM_Year within the dates are returned.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    SQLstr += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // BETWEEN includes both ends. The range is applied to IM_EntryDate, while the
                // ordering further down uses IM_Date, so the two dates can disagree in the output.
                SQLstr += " and M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

                // Three cases exist for City. A null reference or empty text adds no city filter.
                // The literal text "null" selects suppliers whose city is stored as a single
                // space. Any other text must match AD_City exactly through a parameter.
                if (ObjInvoiceFilter.City != null)
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City.ToString() == "null")
                        {

                            SQLstr = SQLstr + " and AD.AD_City  = ' ' ";
                        }
                        else
                        {
                            SQLstr = SQLstr + " and AD.AD_City  = @City";
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City.ToString());
                        }
                    }
                }

                // For each of these six id filters, zero means no filter. Every nonzero id adds
                // one more AND condition, so setting both PartyId and CustId returns only invoices
                // matching both.
                if (ObjInvoiceFilter.PartyId != 0) { SQLstr += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId; }
                if (ObjInvoiceFilter.CustId != 0) { SQLstr += " and M.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if (ObjInvoiceFilter.Cust2Id != 0) { SQLstr += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id; }
                if (ObjInvoiceFilter.SuppId != 0) { SQLstr += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId; }
                if (ObjInvoiceFilter.SuppPartyId != 0) { SQLstr += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId; }
                if (ObjInvoiceFilter.AgentId != 0) { SQLstr += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId; }
                // Only an exact empty string skips this filter. A null InvoiceNo is not treated
                // like empty and still adds the clause and parameter.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    SQLstr = SQLstr + " and M.IM_InvoiceNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }

                // Suffix follows the same null-or-empty rule as City. When it is set, it excludes
                // rows instead of selecting them: rows whose IM_Prefix equals the given text are
                // removed. Under SQL's != rules, rows with a NULL IM_Prefix are removed too.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    if (ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        SQLstr = SQLstr + " and M.IM_Prefix !=@Suffix";
                        cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                    }
                }
                // -1.00 means no bound. Both bounds are inclusive. The invariant culture keeps a
                // dot as the decimal separator, so 1234.5 is written as 1234.5 even where the
                // local culture would print 1234,5. If AmountFrom is larger than AmountTo, no rows
                // can match.
                if (ObjInvoiceFilter.AmountFrom != -1.00) { SQLstr += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom.ToString(System.Globalization.CultureInfo.InvariantCulture); }
                if (ObjInvoiceFilter.AmountTo != -1.00) { SQLstr += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo.ToString(System.Globalization.CultureInfo.InvariantCulture); }

                // CustRefNo follows the same null-or-empty rule as City and is matched exactly
                // through a parameter.
                if (ObjInvoiceFilter.CustRefNo != null)
                {
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        SQLstr = SQLstr + " and M.IM_CustRefNo=@CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }
                }

                // 'S' turns this filter off. 'T' keeps only rows whose IM_Cleared is 'T'. Any
                // other character keeps the rest. In both filtered cases, SQL comparison rules
                // also drop rows where IM_Cleared is NULL.
                if (ObjInvoiceFilter.Cleared != 'S')
                {
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        SQLstr += " and M.IM_Cleared='T'";
                    }
                    else
                    {
                        SQLstr += " and M.IM_Cleared !='T'";
                    }
                }

                // The sort is applied on the server, so the list keeps that order; invoices with
                // the same date come out by their invoice number.
                SQLstr += " Order By M.IM_Date, M.IM_InvNo ";

                cmd.CommandText = SQLstr;
                // The reader holds the connection for as long as it is open, which is why it is
                // closed on both the success path and the error path.
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork oItem = new Jobwork();
                    // Numeric columns are read as text and then converted. A SQL NULL reads as
                    // DBNull, whose text is empty, and converting empty text throws a
                    // FormatException. One NULL in any unguarded numeric column therefore sends
                    // the whole call to the catch block and loses every row read so far.
                    oItem.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    oItem.MacId__IM_MacId = System.Convert.ToInt32(dt["IM_MacId"].ToString());
                    oItem.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    oItem.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    oItem.Type__IM_Type = dt["IM_Type"].ToString();
                    oItem.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    oItem.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    oItem.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // The reader gives DBNull rather than null for a SQL NULL, so it is the
                    // empty-text test inside that actually skips NULL dates. A skipped date keeps
                    // whatever default the Jobwork object already had.
                    if (dt["IM_Date"] != null)
                    {
                        if (dt["IM_Date"].ToString() != "")
                        {
                            // The date is turned into text and parsed back using the current
                            // culture, so the round trip depends on both steps using the same
                            // culture settings.
                            oItem.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                    }

                    oItem.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null)
                    {
                        if (dt["IM_EntryDate"].ToString() != "")
                        {
                            oItem.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }
                    }
                    oItem.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    oItem.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null)
                    {
                        if (dt["IM_ChallanDate"].ToString() != "")
                        {
                            oItem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }
                    }

                    oItem.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null)
                    {
                        if (dt["IM_LRDate"].ToString() != "")
                        {
                            oItem.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                    }

                    oItem.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    oItem.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    oItem.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // Int32.Parse and Convert.ToInt32 behave the same here: both throw on the
                    // empty text produced by a NULL, with the same effect as described for the id
                    // column.
                    oItem.NoOFBale__IM_NoOfBale = Int32.Parse(dt["IM_NoOfBale"].ToString());
                    oItem.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    oItem.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    oItem.CustomerId__IM_CustId = Int32.Parse(dt["IM_CustId"].ToString());
                    oItem.Customer2Id__IM_Cust2Id = Int32.Parse(dt["IM_Cust2Id"].ToString());
                    oItem.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    if (dt["IM_DeliverDate"] != null)
                    {
                        if (dt["IM_DeliverDate"].ToString() != "")
                        {
                            oItem.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                        }
                    }
                    oItem.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    oItem.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    oItem.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    oItem.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    oItem.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    // These six names come from the column aliases set in the select list. An
                    // alias renamed there must be renamed here too, or the indexer throws and the
                    // read fails.
                    oItem.PartyNameCustomer = dt["PartyNameCustomer"].ToString();
                    oItem.CustName = dt["CustomerName"].ToString();
                    oItem.PartyNameSupplier = dt["PartyNameSupplier"].ToString();
                    oItem.SuppName = dt["SupplierName"].ToString();
                    oItem.AgentName = dt["AgentName"].ToString();
                    oItem.Customer2Name = dt["Cust2Name"].ToString();
                    // This is the city of the supplier's account_detail row, because AD is joined
                    // on IM_SuppId, not on the customer.
                    oItem.City = dt["City"].ToString();
                    oItem.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    oItem.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    oItem.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    oItem.From__IM_From = dt["IM_From"].ToString();
                    oItem.To__IM_To = dt["IM_To"].ToString();
                    oItem.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    oItem.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    oItem.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    oItem.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    oItem.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    oItem.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    oItem.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    oItem.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    oItem.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    oItem.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    oItem.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    oItem.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // Amount columns go through text with the current culture. Unlike the amount
                    // filters above, no invariant culture is used, and a NULL amount throws just
                    // as a NULL id does.
                    oItem.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    oItem.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    oItem.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    oItem.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    oItem.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    oItem.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    oItem.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    oItem.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    oItem.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    oItem.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    oItem.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    oItem.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    oItem.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    oItem.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    oItem.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    oItem.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    oItem.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    oItem.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    oItem.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    oItem.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    oItem.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    oItem.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    oItem.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    oItem.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    oItem.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    oItem.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    oItem.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    oItem.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    oItem.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    oItem.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    oItem.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    oItem.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    oItem.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    oItem.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    oItem.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    oItem.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    oItem.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    oItem.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    oItem.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    oItem.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    oItem.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    oItem.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    oItem.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    oItem.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    oItem.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    oItem.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    oItem.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    oItem.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    oItem.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    oItem.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    oItem.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    oItem.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    oItem.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    oItem.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    oItem.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    oItem.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    oItem.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    oItem.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    oItem.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    oItem.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    oItem.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    oItem.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    oItem.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    oItem.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    oItem.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    oItem.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    oItem.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    oItem.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    oItem.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    oItem.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    oItem.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    oItem.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    oItem.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    oItem.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    oItem.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    oItem.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    oItem.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    oItem.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    oItem.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    oItem.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    oItem.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    oItem.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    oItem.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    oItem.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    oItem.VoucherId__IM_VoucherId = System.Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    oItem.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    oItem.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // Challan ids get a guard that the other text columns lack. When the column is
                    // NULL or empty, the property is left at its default instead of being set to
                    // empty text.
                    if (dt["IM_ChallanIds"] != null)
                    {
                        if (dt["IM_ChallanIds"].ToString() != "")
                        {
                            oItem.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                        }
                    }

                    oItem.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    oItem.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // The four Chrg amounts are the only doubles guarded against NULL. A missing
                    // value leaves the property at its default instead of failing the whole read.
                    if (dt["IM_Chrg1Amt"] != null)
                    {
                        if (dt["IM_Chrg1Amt"].ToString() != "")
                        {
                            oItem.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                        }
                    }

                    if (dt["IM_Chrg2Amt"] != null)
                    {
                        if (dt["IM_Chrg2Amt"].ToString() != "")
                        {
                            oItem.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                        }
                    }

                    if (dt["IM_Chrg3Amt"] != null)
                    {
                        if (dt["IM_Chrg3Amt"].ToString() != "")
                        {
                            oItem.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                        }
                    }

                    if (dt["IM_Chrg4Amt"] != null)
                    {
                        if (dt["IM_Chrg4Amt"].ToString() != "")
                        {
                            oItem.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                        }
                    }
                    // The commission percentages have no NULL guard, so a NULL in either column
                    // fails the read as described for the numeric columns.
                    oItem.CommPer__IM_CommPer = Convert.ToDouble(dt["IM_CommPer"].ToString());
                    oItem.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dt["IM_AgentCommPer"].ToString());
                    oInvoice_AgencyList.Add(oItem);
                }

                // The reader is closed before returning so the shared connection is free for the
                // next command. The connection itself is left open.
                dt.Close();

                return oInvoice_AgencyList;
            }
            catch (Exception oExce)
            {
                // A reader that failed partway is still open here. Closing it first frees the
                // shared connection even though the method then returns null.
                if (dt != null && !dt.IsClosed) { dt.Close(); }
                // The runtime type name and the current method name are placed in the message, so
                // the log line names this method together with the exception text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oExce.Message + " Source : " + oExce.Source;
                // The message box is modal, so the call does not return to its caller until the
                // user dismisses the box, and only after that is the error written to the log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returning null, rather than the partly filled list, means a failure never yields
                // a truncated result that looks valid.
                return null;
            }
        }
    }
}
