/*
 * Builds and runs a MySQL query that returns purchase invoice headers matching an InvoiceFilter,
 * each paired with the summed piece count of its transaction rows, and maps every result row into
 * an Invoice object. The SQL text is assembled piece by piece: first the fixed join and date
 * range, then one optional clause for each filter field whose value differs from its "not set"
 * marker. Four text filters are written as named placeholders, and their values are bound in a
 * second pass under the same tests. Each row is copied column by column into an Invoice, and five
 * id columns are also turned into names through GetAgentName. On success the caller gets a list,
 * which may be empty; on an exception the reader is closed, the error is shown and logged, and
 * null is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Weldano;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Common;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns invoices for the filter's date range with every set filter applied. An empty
        /// list means no row matched, while null means the query or the row mapping threw, so
        /// callers must tell those two apart. A null filter or a null StationType throws inside the
        /// try and so also ends in the null return.
        /// </summary>
        public List<Invoice> ReadAllInvoice_AgencyList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared before the try so the catch block can still reach and close the reader if
            // execution fails partway through reading.
            MySqlDataReader dr = null;
            try
            {

                // The connection goes into the class-level cn rather than a local, and the reader
                // below runs on it; this method does not close it.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> lstInvoice = new List<Invoice>();

                string FromDay = ObjInvoiceFilter.FromDate.Day.ToString();
                string FromMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string FromYear = ObjInvoiceFilter.FromDate.Year.ToString();

                string ToDay = ObjInvoiceFilter.ToDate.Day.ToString();
                string ToMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                string ToYear = ObjInvoiceFilter.ToDate.Year.ToString();
                // Only these two yyyy-MM-dd strings feed the query, so the time parts of FromDate
                // and ToDate never reach the SQL.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // A comma join with a WHERE condition acts as an inner join, so a master row
                // without any matching transaction row is left out of the result entirely.
                string strCmd = " select M.*, tb.* from purchase_master M, ";
                // The derived table collapses purchase_transaction to one row per IT_Id, with
                // TotalQty as the sum of IT_PCs. For example, three transaction rows with IT_Id 7
                // and 2, 5 and 3 pieces give one row with ItemId 7 and TotalQty 10.
                strCmd += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from purchase_transaction T group by T.IT_Id) tb ";
                // The master's IM_Id is matched against the grouped IT_Id, so each master row
                // meets at most one derived row and is never duplicated by the join.
                strCmd += " where M.IM_Id=tb.ItemId ";
                // date() drops the time of IM_Date and BETWEEN includes both ends, so an invoice
                // stamped late on the ToDate day still matches; if FromDate is later than ToDate,
                // nothing matches.
                strCmd += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                // Zero marks an id filter as unset. Each non-zero id adds one more AND condition,
                // so setting several ids narrows the result to rows that match all of them.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    strCmd = strCmd + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strCmd = strCmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    strCmd = strCmd + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    strCmd = strCmd + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // "--All--" is the unset marker for StationType, whose value is compared against
                // IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    strCmd = strCmd + " and M.IM_Remarks2=@StationType";
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    strCmd = strCmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // An empty string marks the text filters as unset. These four are written as named
                // placeholders whose values are bound after the SQL text is complete.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strCmd = strCmd + " and M.IM_InvoiceNo=@InvoiceNo";
                }
                // LIKE gives a prefix match here because the bound value gets a trailing %. For
                // example, LRNo "12" matches "12", "123" and "12B" but not "312".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    strCmd = strCmd + " and M.IM_LRNo Like @LRNo";
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    strCmd = strCmd + " and M.IM_Transport = @TransportName";
                }
                // -1 marks an amount bound as unset, so a bound of 0 is still applied. The two
                // bounds are inclusive and independent; for example, AmountFrom 500 with AmountTo
                // -1 keeps bills of 500 and above.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strCmd = strCmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strCmd = strCmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Ascending IM_Id fixes the order in which rows, and so the entries of lstInvoice,
                // reach the caller.
                strCmd = strCmd + " Order By M.IM_Id";

                // The command is built on cn, the connection opened at the top of the method.
                MySqlCommand cm = new MySqlCommand(strCmd, cn);
                // Each parameter is added under exactly the same test as its placeholder above. If
                // the two tests drift apart, a placeholder is left without a value or a value goes
                // unused, so change both together.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    cm.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    cm.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The % appended here, not in the SQL text, is what makes the LIKE a prefix
                    // search; any % or _ inside LRNo also acts as a wildcard.
                    cm.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    cm.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                }
                // The reader occupies cn until it is closed, which is why it is closed on both the
                // success path and the error path.
                dr = cm.ExecuteReader();

                // One Invoice is built per result row and added at the end of the loop body, so an
                // exception on any row discards the whole list, not just that row.
                while (dr.Read())
                {
                    Invoice ObjInvoice = new Invoice();
                    // Numeric columns go through ToString and then a Convert or Parse call. A NULL
                    // value becomes an empty string, which these conversions reject with an
                    // exception, so one NULL in any numeric column sends the whole call to the
                    // catch block.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    string strDt = dr["IM_Date"].ToString();
                    // The reader's indexer gives DBNull rather than null for a NULL column, and
                    // DBNull turns into an empty string. So the second test is what skips NULL
                    // dates and leaves the property as the new Invoice holds it. The same pair of
                    // tests guards the entry, challan and LR dates below.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // Five id columns are each passed to GetAgentName: CPartyId here, then CustId,
                    // SPartyId, SuppId and AgentId. Every row therefore costs five extra calls on
                    // top of the read.
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    int AgentId1 = ObjInvoice.PartyId__IM_CPartyId;
                    string AgentName1 = GetAgentName(AgentId1);
                    ObjInvoice.PartyNameCustomer = AgentName1.ToString();
                    // IM_CustId is resolved through GetAgentName the same way as the party ids,
                    // giving CustName.
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObjInvoice.CustName = GetAgentName(ObjInvoice.CustomerId__IM_CustId);
                    ObjInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // The supplier-side party id is resolved the same way, and its name goes to
                    // PartyNameSupplier. This is separate from SuppName, which comes from
                    // IM_SuppId below.
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    int SuppID = ObjInvoice.SuppPartyId__IM_SPartyId;
                    string SUppName = GetAgentName(SuppID);

                    ObjInvoice.PartyNameSupplier = SUppName.ToString();



                    ObjInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjInvoice.SuppName = GetAgentName(ObjInvoice.SuppId__IM_SuppId);
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());


                    // The agent id, which the filter can also restrict, is mapped here and
                    // resolved to AgentName.
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = GetAgentName(ObjInvoice.AgentId__IM_AgentId);

                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = dr["IM_From"].ToString();
                    ObjInvoice.To__IM_To = dr["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount block repeats one pattern: the description and percentage are
                    // copied as strings, the amount is converted to double, and each group ends
                    // with a running-total column. The totals are read as stored and not
                    // recomputed from the items.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    ObjInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // TotalAmt02 closes charges 01 to 05, just as TotalAmt03 to TotalAmt06 close
                    // the later groups. Keep each Desc, Perc and Amt trio aligned on the same
                    // index when editing.
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    ObjInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    // The property name here is Tax03Des, without the final c that the column name
                    // has.
                    ObjInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    ObjInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    // The Tax06 to Tax10 description properties begin with a lower-case t, while
                    // their Perc and Amt siblings do not. Match the exact spelling of the Invoice
                    // property when adding or renaming one.
                    ObjInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    ObjInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    // TotalQty is the alias from the derived table rather than a purchase_master
                    // column. It exists only because of the join built above and holds the summed
                    // piece count for this invoice.
                    ObjInvoice.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value like IM_Id, while the other ids are read
                    // as 32-bit, where a value outside the Int32 range throws an
                    // OverflowException.
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();



                    lstInvoice.Add(ObjInvoice);
                }
                // The reader is closed here on success. The error path below closes it as well.
                dr.Close();


                return lstInvoice;
            }
            catch (Exception err)
            {
                // The reader is still null if the failure came before ExecuteReader returned, so
                // both the null test and the IsClosed test are checked before closing.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The log text carries the runtime class name, this method's name, the exception
                // message and its source, separated by tildes. It is stored in the LogMessage
                // member, so it is also visible after the call.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The message box blocks the calling thread until it is dismissed, and only then
                // is the message written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null signals failure to the caller, distinct from the empty list returned when
                // no rows match.
                return null;
            }
        }
    }
}
