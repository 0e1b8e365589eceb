/*
 * Reads purchase records from the purchase_master table that fall in a date range and match the
 * optional filters in an InvoiceFilter, and maps each row into a Purchase object. The query text
 * is built step by step: the date range is always present, and each filter that is set adds one
 * "and" clause. Free-text filters are bound as command parameters, while numeric ids and amounts
 * are joined into the SQL as text. For every row, GetAgentName turns the party, customer, supplier
 * and agent ids into display names. Any exception is shown in a message box, written to the
 * exception log, and makes the method return null.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ReadAll

        /// <summary>
        /// Returns the matching purchases in IM_InvoiceNo order. It returns an empty list when no
        /// row matches and null when any step throws, so callers must handle both cases.
        /// </summary>
        public List<Purchase> ReadAll_PurchaseList(InvoiceFilter ObjInvoiceFilter)
        {
            // The try block also covers getting the connection, so a failed connect is reported
            // the same way as a failed query or a bad row.
            try
            {
                // Stores the connection from objCmp.ConnectForReader(0) in the shared field cn,
                // which the command below runs on. This method closes only its reader, not cn.
                cn = objCmp.ConnectForReader(0);
                // The list is created before the query runs, so a query with no matching rows
                // returns an empty list rather than null.
                List<Purchase> PurchaseMasterCollection = new List<Purchase>();
                string sqlBuffer;
                int sqPos;
                string strFrmDate;
                string strFrmMonth;
                string strFrmYear;
                string strToDate;
                string strToMonth;
                string strToYear;
                string FromD;
                string ToD;
                

                sqlBuffer = "";
                sqPos = 0;
                sqPos = sqlBuffer.Length;
                sqPos = sqPos - 1;

                strFrmDate = ObjInvoiceFilter.FromDate.Day.ToString();
                strFrmMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                strFrmYear = ObjInvoiceFilter.FromDate.Year.ToString();

                strToDate = (ObjInvoiceFilter.ToDate.Day.ToString());
                strToMonth = (ObjInvoiceFilter.ToDate.Month.ToString());
                strToYear = (ObjInvoiceFilter.ToDate.Year.ToString());
                // The "yyyy-MM-dd" pattern zero-pads month and day, which gives the form MySQL
                // reads as a DATE literal. For example, the fifth day of the third month prints as
                // "…-03-05".
                FromD = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToD = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // date(IM_Date) drops the time part, so BETWEEN includes both end days in full: a
                // record stamped late in the evening of ToDate still matches. Every later filter
                // is appended after this with " and ".
                sqlBuffer = "Select * from purchase_master where date(IM_Date) BETWEEN ('" +FromD+ "') and ('" +ToD+ "')";


                // FilterAccType is matched by its text. With "Customer", CustId filters on
                // IM_CustId. With "Agent", the same CustId filters on IM_AgentId. Any other value
                // adds no party condition, and a CustId of 0 also means no party filter.
                if(ObjInvoiceFilter.FilterAccType.ToString()=="Customer")
                {
                    if(ObjInvoiceFilter.CustId!=0)
                    {
                        sqlBuffer = sqlBuffer + " and IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlBuffer = sqlBuffer + " and IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }


                // Each parameterised filter adds its placeholder here, and the matching value is
                // bound further down under the same test. The two tests must stay identical,
                // because a placeholder with no bound parameter makes the command fail when it
                // runs.
                if(ObjInvoiceFilter.InvoiceNo.ToString()!="")
                {
                    sqlBuffer = sqlBuffer + " and IM_InvoiceNo = @InvoiceNo";
                }

                // This tests only for null, not for empty text. An empty LRNo still adds the
                // clause and is bound as "%", which matches every non-null IM_LRNo. Otherwise the
                // match is a prefix match: a filter of "AB" matches "AB12" and "ABX".
                if (ObjInvoiceFilter.LRNo != null)
                {
                    sqlBuffer = sqlBuffer + " and IM_LRNo like @LRNo";
                }

                // The transport name must match IM_Transport exactly (no wildcard is added),
                // unlike the prefix match on LRNo.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlBuffer = sqlBuffer + " and IM_Transport = @Transport";
                }

                // -1 means "no bound" for both amount limits, and both bounds include the edge
                // value. For example, AmountFrom 1000 with AmountTo -1 adds only " and IM_BillAmt
                // >= 1000". Setting both to 1000 and 5000 keeps bills from 1000 to 5000 inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlBuffer = sqlBuffer + " and IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlBuffer = sqlBuffer + " and IM_BillAmt <= " + ObjInvoiceFilter.AmountTo ;
                }

                // ORDER BY has to come after every WHERE condition, so it is appended last, once
                // all filters are in place.
                sqlBuffer =sqlBuffer+" Order by IM_InvoiceNo";

                MySqlCommand mySqlCommand = new MySqlCommand(sqlBuffer, cn);
                // Binds the values for the placeholders added above. The InvoiceNo and
                // TransportName values are bound as their ToString text.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    mySqlCommand.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString());
                }
                if (ObjInvoiceFilter.LRNo != null)
                {
                    // The "%" is added to the value rather than to the SQL, so the LIKE pattern is
                    // a prefix match on whatever the user typed.
                    mySqlCommand.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    mySqlCommand.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                // The reader runs on cn. It stays open while the loop runs, including during the
                // GetAgentName calls for each row.
                MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();

                // Each row becomes one Purchase. Columns are looked up by name, so a renamed or
                // missing column in purchase_master throws on the first row and the method returns
                // null.
                while (mySqlDataReader.Read())
                {
                    Purchase ObPurchase = new Purchase();

                    // Numeric columns go through ToString and then Convert. A SQL NULL in any of
                    // these columns reads as "", and converting "" throws a FormatException, which
                    // discards the whole list rather than skipping the row.
                    ObPurchase.Id__IM_Id = Convert.ToInt64(mySqlDataReader["IM_Id"].ToString());
                    ObPurchase.MacId__IM_MacId = Convert.ToInt32(mySqlDataReader["IM_MacId"].ToString());
                    ObPurchase.RecordId__IM_RecId = Convert.ToInt32(mySqlDataReader["IM_RecId"].ToString());
                    ObPurchase.UserId__IM_UserId = Convert.ToInt32(mySqlDataReader["IM_UserId"].ToString());
                    ObPurchase.Type__IM_Type = mySqlDataReader["IM_Type"].ToString();
                    ObPurchase.Prefix__IM_Prefix = mySqlDataReader["IM_Prefix"].ToString();
                    ObPurchase.Suffix__IM_Suffix = mySqlDataReader["IM_Suffix"].ToString();
                    ObPurchase.InvNo__IM_InvNo = Convert.ToInt32(mySqlDataReader["IM_InvNo"].ToString());

                    string dtes = mySqlDataReader["IM_Date"].ToString();
                    // Date columns are guarded: a NULL reads as "" through ToString, so the test
                    // fails and the date property keeps its default value instead of throwing.
                    if (mySqlDataReader["IM_Date"] != null && mySqlDataReader["IM_Date"].ToString() != "")
                    {
                        ObPurchase.Date__IM_Date = Convert.ToDateTime(mySqlDataReader["IM_Date"].ToString());
                    }

                    ObPurchase.InvoiceNumber__IM_InvoiceNo = mySqlDataReader["IM_InvoiceNo"].ToString();                    

                    // Same guard as IM_Date: a NULL or empty entry date leaves
                    // EntryDate__IM_EntryDate at its default.
                    if (mySqlDataReader["IM_EntryDate"] != null && mySqlDataReader["IM_EntryDate"].ToString() != "")
                    {
                        ObPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(mySqlDataReader["IM_EntryDate"].ToString());
                    }
                    ObPurchase.OrderNo__IM_OrderNo = mySqlDataReader["IM_OrderNo"].ToString();
                    ObPurchase.ChallanNo__IM_ChallanNo = mySqlDataReader["IM_ChallanNo"].ToString();

                    // Challan and LR dates use the same guard, so either can be NULL without
                    // stopping the read.
                    if (mySqlDataReader["IM_ChallanDate"] != null && mySqlDataReader["IM_ChallanDate"].ToString() != "")
                    {
                        ObPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mySqlDataReader["IM_ChallanDate"].ToString());
                    }
                    ObPurchase.LRNo__IM_LRNo = mySqlDataReader["IM_LRNo"].ToString();

                    if (mySqlDataReader["IM_LRDate"] != null && mySqlDataReader["IM_LRDate"].ToString() != "")
                    {
                        ObPurchase.LRDate__IM_LRDate = Convert.ToDateTime(mySqlDataReader["IM_LRDate"].ToString());
                    }
                    ObPurchase.CustRefNo__IM_CustRefNo = mySqlDataReader["IM_CustRefNo"].ToString();
                    ObPurchase.OtherRef__IM_OtherRef = mySqlDataReader["IM_OtherRef"].ToString();
                    ObPurchase.BaleNo__IM_BaleNo = mySqlDataReader["IM_BaleNo"].ToString();
                    // int.Parse acts like the Convert calls here: empty text from a NULL
                    // IM_NoOfBale throws and ends the read.
                    ObPurchase.NoOFBale__IM_NoOfBale = int.Parse(mySqlDataReader["IM_NoOfBale"].ToString());
                    ObPurchase.CashCredit__IM_CashCredit = mySqlDataReader["IM_CashCredit"].ToString();
                    // The party id is read first and then passed to GetAgentName.
                    // TmpName.ToString() throws a NullReferenceException if GetAgentName returns
                    // null.
                    ObPurchase.PartyId__IM_CPartyId = Convert.ToInt32(mySqlDataReader["IM_CPartyId"].ToString());
                    int TmpPrtyId = ObPurchase.PartyId__IM_CPartyId;
                    string TmpName = GetAgentName(TmpPrtyId);
                    ObPurchase.CustName = TmpName.ToString();
                    ObPurchase.CustName = GetAgentName(ObPurchase.PartyId__IM_CPartyId);
                    
                    ObPurchase.CustomerAdd__IM_CustAdd = mySqlDataReader["IM_CustAdd"].ToString();
                    ObPurchase.CustomerId__IM_CustId = int.Parse(mySqlDataReader["IM_CustId"].ToString());
                    // This assignment runs after the two above, so CustName ends up holding the
                    // name for IM_CustId, replacing the one looked up from IM_CPartyId.
                    ObPurchase.CustName = GetAgentName(ObPurchase.CustomerId__IM_CustId);

                    // The supplier name is resolved the same way from IM_SPartyId, and the second
                    // assignment gives SuppName its final value.
                    ObPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(mySqlDataReader["IM_SPartyId"].ToString());
                    int TmpPrtyIdSupp = ObPurchase.SuppPartyId__IM_SPartyId;
                    string TmpNameSupp = GetAgentName(TmpPrtyIdSupp);
                    ObPurchase.SuppName = TmpNameSupp.ToString();


                    ObPurchase.SuppName = GetAgentName(ObPurchase.SuppPartyId__IM_SPartyId);

                    ObPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(mySqlDataReader["IM_SalesAccId"].ToString());
                    ObPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mySqlDataReader["IM_SalesDrAccId"].ToString());
                    // The agent name is resolved from IM_AgentId. The sub-agent and haste ids that
                    // follow are stored as ids only, with no name lookup.
                    ObPurchase.AgentId__IM_AgentId = Convert.ToInt32(mySqlDataReader["IM_AgentId"].ToString());

                    int TmpPrtyIdAgent = ObPurchase.AgentId__IM_AgentId;
                    string TmpNameAgent = GetAgentName(TmpPrtyIdAgent);
                    ObPurchase.AgentName = TmpNameAgent.ToString();

                    ObPurchase.AgentName = GetAgentName(ObPurchase.AgentId__IM_AgentId);
                    ObPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(mySqlDataReader["IM_SubAgentId"].ToString());
                    ObPurchase.HasteId__IM_HasteId = Convert.ToInt32(mySqlDataReader["IM_HasteId"].ToString());
                    ObPurchase.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
                    
                    // These shipping, remark and note columns are copied as plain text, so a NULL
                    // becomes an empty string rather than an error.
                    ObPurchase.From__IM_From = mySqlDataReader["IM_From"].ToString();
                    ObPurchase.To__IM_To = mySqlDataReader["IM_To"].ToString();
                    ObPurchase.DeliveryAt__IM_DeliveryAt = mySqlDataReader["IM_DeliveryAt"].ToString();
                    ObPurchase.Freight__IM_Freight = mySqlDataReader["IM_Freight"].ToString();
                    ObPurchase.Weight__IM_Weight = mySqlDataReader["IM_Weight"].ToString();
                    ObPurchase.Courier__IM_Courier = mySqlDataReader["IM_Courier"].ToString();
                    ObPurchase.Insurance__IM_Insurance = mySqlDataReader["IM_Insurance"].ToString();
                    ObPurchase.Rno__IM_RNo = mySqlDataReader["IM_Rno"].ToString();
                    ObPurchase.Remarks1__IM_Remarks1 = mySqlDataReader["IM_Remarks1"].ToString();
                    ObPurchase.Remarks2__IM_Remarks2 = mySqlDataReader["IM_Remarks2"].ToString();
                    ObPurchase.Remarks3__IM_Remarks3 = mySqlDataReader["IM_Remarks3"].ToString();
                    ObPurchase.Note1__IM_Note1 = mySqlDataReader["IM_Note1"].ToString();
                    ObPurchase.Note2__IM_Note2 = mySqlDataReader["IM_Note2"].ToString();
                    ObPurchase.Note3__IM_Note3 = mySqlDataReader["IM_Note3"].ToString();
                    // The amount block runs in a fixed order. It starts with TotalAmt01, then
                    // charges 1–5, TotalAmt02, taxes 1–5, TotalAmt03, charges 6–10, TotalAmt04,
                    // taxes 6–10, TotalAmt05, charges 11–15 and TotalAmt06. Descriptions and
                    // percentages stay as text, while amounts and totals become doubles that throw
                    // on NULL.
                    ObPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt01"].ToString());
                    ObPurchase.Charges01Desc__IM_Charges01Desc = mySqlDataReader["IM_Charges01Desc"].ToString();
                    ObPurchase.Charges01Perc__IM_Charges01Perc = mySqlDataReader["IM_Charges01Perc"].ToString();
                    ObPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mySqlDataReader["IM_Charges01Amt"].ToString());
                    ObPurchase.Charges02Desc__IM_Charges02Desc = mySqlDataReader["IM_Charges02Desc"].ToString();
                    ObPurchase.Charges02Perc__IM_Charges02Perc = mySqlDataReader["IM_Charges02Perc"].ToString();
                    ObPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mySqlDataReader["IM_Charges02Amt"].ToString());
                    ObPurchase.Charges03Desc__IM_Charges03Desc = mySqlDataReader["IM_Charges03Desc"].ToString();
                    ObPurchase.Charges03Perc__IM_Charges03Perc = mySqlDataReader["IM_Charges03Perc"].ToString();
                    ObPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mySqlDataReader["IM_Charges03Amt"].ToString());
                    ObPurchase.Charges04Desc__IM_Charges04Desc = mySqlDataReader["IM_Charges04Desc"].ToString();
                    ObPurchase.Charges04Perc__IM_Charges04Perc = mySqlDataReader["IM_Charges04Perc"].ToString();
                    ObPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mySqlDataReader["IM_Charges04Amt"].ToString());
                    ObPurchase.Charges05Desc__IM_Charges05Desc = mySqlDataReader["IM_Charges05Desc"].ToString();
                    ObPurchase.Charges05Perc__IM_Charges05Perc = mySqlDataReader["IM_Charges05Perc"].ToString();
                    ObPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mySqlDataReader["IM_Charges05Amt"].ToString());
                    ObPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt02"].ToString());
                    ObPurchase.Tax01Desc__IM_Tax01Desc = mySqlDataReader["IM_Tax01Desc"].ToString();
                    ObPurchase.Tax01Perc__IM_Tax01Perc = mySqlDataReader["IM_Tax01Perc"].ToString();
                    ObPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mySqlDataReader["IM_Tax01Amt"].ToString());
                    ObPurchase.Tax02Desc__IM_Tax02Desc = mySqlDataReader["IM_Tax02Desc"].ToString();
                    ObPurchase.Tax02Perc__IM_Tax02Perc = mySqlDataReader["IM_Tax02Perc"].ToString();
                    ObPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mySqlDataReader["IM_Tax02Amt"].ToString());
                    ObPurchase.Tax03Des__IM_Tax03Desc = mySqlDataReader["IM_Tax03Desc"].ToString();
                    ObPurchase.Tax03Perc__IM_Tax03Perc = mySqlDataReader["IM_Tax03Perc"].ToString();
                    ObPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mySqlDataReader["IM_Tax03Amt"].ToString());
                    ObPurchase.Tax04Desc__IM_Tax04Desc = mySqlDataReader["IM_Tax04Desc"].ToString();
                    ObPurchase.Tax04Perc__IM_Tax04Perc = mySqlDataReader["IM_Tax04Perc"].ToString();
                    ObPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mySqlDataReader["IM_Tax04Amt"].ToString());
                    ObPurchase.Tax05Desc__IM_Tax05Desc = mySqlDataReader["IM_Tax05Desc"].ToString();
                    ObPurchase.Tax05Perc__IM_Tax05Perc = mySqlDataReader["IM_Tax05Perc"].ToString();
                    ObPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mySqlDataReader["IM_Tax05Amt"].ToString());
                    ObPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt03"].ToString());
                    ObPurchase.Charges06Desc__IM_Charges06Desc = mySqlDataReader["IM_Charges06Desc"].ToString();
                    ObPurchase.Charges06Perc__IM_Charges06Perc = mySqlDataReader["IM_Charges06Perc"].ToString();
                    ObPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mySqlDataReader["IM_Charges06Amt"].ToString());
                    ObPurchase.Charges07Desc__IM_Charges07Desc = mySqlDataReader["IM_Charges07Desc"].ToString();
                    ObPurchase.Charges07Perc__IM_Charges07Perc = mySqlDataReader["IM_Charges07Perc"].ToString();
                    ObPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mySqlDataReader["IM_Charges07Amt"].ToString());
                    ObPurchase.Charges08Desc__IM_Charges08Desc = mySqlDataReader["IM_Charges08Desc"].ToString();
                    ObPurchase.Charges08Perc__IM_Charges08Perc = mySqlDataReader["IM_Charges08Perc"].ToString();
                    ObPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mySqlDataReader["IM_Charges08Amt"].ToString());
                    ObPurchase.Charges09Desc__IM_Charges09Desc = mySqlDataReader["IM_Charges09Desc"].ToString();
                    ObPurchase.Charges09Perc__IM_Charges09Perc = mySqlDataReader["IM_Charges09Perc"].ToString();
                    ObPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mySqlDataReader["IM_Charges09Amt"].ToString());
                    ObPurchase.Charges10Desc__IM_Charges10Desc = mySqlDataReader["IM_Charges10Desc"].ToString();
                    ObPurchase.Charges10Perc__IM_Charges10Perc = mySqlDataReader["IM_Charges10Perc"].ToString();
                    ObPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mySqlDataReader["IM_Charges10Amt"].ToString());
                    ObPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt04"].ToString());
                    // The tax 6–10 description properties start with a lowercase "tax", unlike the
                    // other properties in this block. They must be assigned under those exact
                    // names.
                    ObPurchase.tax06Desc__IM_Tax06Desc = mySqlDataReader["IM_Tax06Desc"].ToString();
                    ObPurchase.Tax06Perc__IM_Tax06Perc = mySqlDataReader["IM_Tax06Perc"].ToString();
                    ObPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mySqlDataReader["IM_Tax06Amt"].ToString());
                    ObPurchase.tax07Desc__IM_Tax07Desc = mySqlDataReader["IM_Tax07Desc"].ToString();
                    ObPurchase.Tax07Perc__IM_Tax07Perc = mySqlDataReader["IM_Tax07Perc"].ToString();
                    ObPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mySqlDataReader["IM_Tax07Amt"].ToString());
                    ObPurchase.tax08Desc__IM_Tax08Desc = mySqlDataReader["IM_Tax08Desc"].ToString();
                    ObPurchase.Tax08Perc__IM_Tax08Perc = mySqlDataReader["IM_Tax08Perc"].ToString();
                    ObPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mySqlDataReader["IM_Tax08Amt"].ToString());
                    ObPurchase.tax09Desc__IM_Tax09Desc = mySqlDataReader["IM_Tax09Desc"].ToString();
                    ObPurchase.Tax09Perc__IM_Tax09Perc = mySqlDataReader["IM_Tax09Perc"].ToString();
                    ObPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mySqlDataReader["IM_Tax09Amt"].ToString());
                    ObPurchase.tax10Desc__IM_Tax10Desc = mySqlDataReader["IM_Tax10Desc"].ToString();
                    ObPurchase.Tax10Perc__IM_Tax10Perc = mySqlDataReader["IM_Tax10Perc"].ToString();
                    ObPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mySqlDataReader["IM_Tax10Amt"].ToString());
                    ObPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt05"].ToString());
                    ObPurchase.Charges11Desc__IM_Charges11Desc = mySqlDataReader["IM_Charges11Desc"].ToString();
                    ObPurchase.Charges11Perc__IM_Charges11Perc = mySqlDataReader["IM_Charges11Perc"].ToString();
                    ObPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mySqlDataReader["IM_Charges11Amt"].ToString());
                    ObPurchase.Charges12Desc__IM_Charges12Desc = mySqlDataReader["IM_Charges12Desc"].ToString();
                    ObPurchase.Charges12Perc__IM_Charges12Perc = mySqlDataReader["IM_Charges12Perc"].ToString();
                    ObPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mySqlDataReader["IM_Charges12Amt"].ToString());
                    ObPurchase.Charges13Desc__IM_Charges13Desc = mySqlDataReader["IM_Charges13Desc"].ToString();
                    ObPurchase.Charges13Perc__IM_Charges13Perc = mySqlDataReader["IM_Charges13Perc"].ToString();
                    ObPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mySqlDataReader["IM_Charges13Amt"].ToString());
                    ObPurchase.Charges14Desc__IM_Charges14Desc = mySqlDataReader["IM_Charges14Desc"].ToString();
                    ObPurchase.Charges14Perc__IM_Charges14Perc = mySqlDataReader["IM_Charges14Perc"].ToString();
                    ObPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mySqlDataReader["IM_Charges14Amt"].ToString());
                    ObPurchase.Charges15Desc__IM_Charges15Desc = mySqlDataReader["IM_Charges15Desc"].ToString();
                    ObPurchase.Charges15Perc__IM_Charges15Perc = mySqlDataReader["IM_Charges15Perc"].ToString();
                    ObPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mySqlDataReader["IM_Charges15Amt"].ToString());
                    ObPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount come after the last total. IM_BillAmt is
                    // also the column the AmountFrom and AmountTo filters compare against.
                    ObPurchase.RoundOff__IM_RndOff = Convert.ToDouble(mySqlDataReader["IM_RndOff"].ToString());
                    ObPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(mySqlDataReader["IM_BillAmt"].ToString());
                    ObPurchase.AddInStock__IM_AddInStock = mySqlDataReader["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like IM_Id, while the other ids
                    // are 32-bit.
                    ObPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(mySqlDataReader["IM_VoucherId"].ToString());
                    
                    ObPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(mySqlDataReader["IM_PymtDays"].ToString());
                    ObPurchase.PaymentRemarks__IM_PaymentRemarks = mySqlDataReader["IM_PaymentRemarks"].ToString();


                    // IM_ChallanIds uses the same guard as the dates: on NULL or empty text,
                    // ChallanId__IM_ChallanIds keeps its default instead of being set to "".
                    if (mySqlDataReader["IM_ChallanIds"] != null && mySqlDataReader["IM_ChallanIds"].ToString() != "")
                    {
                        ObPurchase.ChallanId__IM_ChallanIds = mySqlDataReader["IM_ChallanIds"].ToString();
                    }

                    // Paid and cleared flags are kept as the raw column text, so callers compare
                    // strings rather than booleans.
                    ObPurchase.Paid__IM_Paid = mySqlDataReader["IM_Paid"].ToString();
                    ObPurchase.Cleared__IM_Cleared = mySqlDataReader["IM_Cleared"].ToString();

                    
                    // The Purchase is added only after every column has been read, so the list
                    // never holds a partly filled record.
                    PurchaseMasterCollection.Add(ObPurchase);

                }
                // Closing the reader frees cn for later commands, since a MySQL connection serves
                // one open reader at a time. This runs only when every row has been read without
                // an exception.
                mySqlDataReader.Close();

                return PurchaseMasterCollection;
            }
            catch (Exception err)
            {
                // Builds a log line of the form "Err ~ <runtime class name> ~
                // ReadAll_PurchaseList()  :   <message> Source : <source>", which is both shown to
                // the user and written to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks the calling thread until the user closes the dialog, so
                // the exception log is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure to the caller. It is different from an empty list, which
                // means the query ran but nothing matched.
                return null;
            }
        }
        #endregion
    }
}
