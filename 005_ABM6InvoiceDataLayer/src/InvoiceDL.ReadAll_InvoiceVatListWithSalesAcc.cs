/*
 * Builds and runs one MySQL query that lists invoices with the customer name, agent name, sales
 * account name and customer city, and maps each row into an Invoice object. The query covers a
 * date range and adds optional criteria taken from an InvoiceFilter. The SQL text is built in
 * steps: fixed joins and the date range first, then a condition for each filter field that is set,
 * then a suffix condition and an ordering that are always added. Some values are joined into the
 * text directly, while others go into a parameter list that is attached to the command just before
 * it runs. The method uses the shared connection field cn, obtained through objCmp, and reports
 * any failure through a message box and the exception log, returning null instead of a list.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using System.Data.OleDb;
using System.Security.Cryptography;
using ABM6_Reference.Defination;
using System.Reflection;
using Weldano;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Variables


        #endregion

        #region Functions

        /// <summary>
        /// Returns one Invoice per joined row, ordered by invoice date and then invoice number. An
        /// empty list means no row matched, while null means an exception was raised while querying
        /// or converting a row. Each row carries the header fields from invoice_master, plus
        /// CustName, AgentName, SalesAccName and City from the joined tables, and the derived
        /// PendingAmount and ReceivedClear values.
        /// </summary>
        public List<Invoice> ReadAll_InvoiceVatListWithSalesAcc(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close the reader if it is still open
            // when an exception occurs.
            MySqlDataReader myData = null;
            try
            {
                // Obtains the connection from objCmp into the shared cn field, which the command
                // built below is bound to.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> InvoiceVatList = new List<Invoice>();
                // Collects the named parameters for the placeholders appended below; each @ name
                // added to the SQL text must get a matching entry here, or execution fails.
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                string selectCmd = "";
                // Dates are formatted as yyyy-MM-dd to compare with date(IM.IM_Date), which drops
                // the time part; BETWEEN includes both ends, so equal from and to dates return the
                // whole of that day.
                string StrFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string StrToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // account_master is joined three times under different aliases to get the
                // customer, agent and sales account names of the same invoice; the aliases
                // CustName, AgentName, SalesAcc and City are the column names read back in the
                // loop.
                selectCmd = "select  IM.* , AM1.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SalesAcc,  AD.AD_City  City   ";
                selectCmd += "  from invoice_master IM ,account_master AM1 , account_master AM2, account_master AM3 ,account_detail AD";
                // These are inner joins written in the where clause, so an invoice is left out
                // when its customer, agent or sales account id has no account_master row.
                selectCmd += " where  IM.IM_CustId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SalesAccId = AM3.AM_AccId ";

                // account_detail is matched on the customer id, so an invoice is left out when its
                // customer has no detail row, and appears once per detail row when the customer
                // has several.
                selectCmd += " and  IM.IM_CustId = AD.AD_AccId  and date(IM.IM_Date) BETWEEN ('" + StrFromDate + "') and ('" + StrToDate + "')";
                // The year condition is added only when the whole filter range lies inside the
                // company's from/to period; a range reaching outside that period searches all
                // years by date alone.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    selectCmd = selectCmd + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // FilterAccType decides which invoice column CustId is matched against: the
                // customer id for Customer, the agent id for Agent, and no account condition for
                // any other value.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer") //Customer
                {
                    // A CustId of 0 means no customer restriction.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        selectCmd += " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")// agent
                {
                    // For Agent the same CustId value is matched against the agent column, and 0
                    // again means no restriction.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        selectCmd += " and  IM.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // An empty invoice number adds no condition; otherwise the match is exact, not a
                // prefix match as for LRNo.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    selectCmd = selectCmd + " and  IM.IM_InvoiceNo = @InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // LRNo has three cases: empty adds no condition, the literal text null selects
                // invoices whose LR number is stored as a single space, and any other value is a
                // prefix search.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        // The compared value is a single space, not an empty string or SQL NULL,
                        // so rows holding either of those are not selected by this case.
                        selectCmd += " and  IM.IM_LRNo = ' ' ";
                    }
                    else
                    {
                        selectCmd = selectCmd + " and  IM.IM_LRNo like @LRNo";
                        // The % wildcard is appended only at the end, so LR12 becomes LR12% and
                        // matches LR123 but not XLR12.
                        parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }

                // TransportName follows the same empty, null and value cases as LRNo, except that
                // a value is matched exactly rather than as a prefix.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        selectCmd += " and  IM.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        selectCmd = selectCmd + " and  IM.IM_Transport = @TransportName";
                        parameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }

                }
                // -1 marks an open lower bound; any other value, including 0, is applied as an
                // inclusive minimum on the bill amount.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    selectCmd = selectCmd + " and  IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                // The same -1 marker applies to the upper bound; with AmountFrom 100 and AmountTo
                // 500, the bill amount must lie between 100 and 500 inclusive.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    selectCmd = selectCmd + " and  IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Only a positive SalesId restricts the sales account; 0 or a negative value lists
                // every sales account.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    selectCmd = selectCmd + " and  IM.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                // This condition is always added, so every result is limited to a single suffix
                // value.
                selectCmd = selectCmd + " and  IM.IM_Suffix = @Suffix";
                // A null Suffix is sent as an empty string, which then matches only invoices whose
                // suffix is empty.
                parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix ?? ""));

                // Invoices with the same date are sorted by invoice number.
                selectCmd += " Order by  IM.IM_Date , IM.IM_InvoiceNO ";

                MySqlCommand selectCommand = new MySqlCommand(selectCmd, cn);
                // The parameters are attached only after the SQL text is complete, because
                // placeholders are appended conditionally above.
                selectCommand.Parameters.AddRange(parameters.ToArray());
                // Runs the query on cn; any SQL error is thrown here and handled by the catch
                // block below.
                myData = selectCommand.ExecuteReader();
                // Each row is mapped field by field into a new Invoice; columns are looked up by
                // name, so a renamed column or alias in the query breaks the mapping at run time.
                while (myData.Read())
                {
                    Invoice oInvoice = new Invoice();
                    // Numeric columns are converted through their string form; a NULL value
                    // becomes an empty string, the conversion throws, and the whole call ends in
                    // the catch block and returns null.
                    oInvoice.Id__IM_Id = Convert.ToInt64(myData["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(myData["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(myData["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(myData["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = myData["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = myData["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = myData["IM_Suffix"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(myData["IM_InvNo"].ToString());
                    // Date columns are guarded: a NULL reads as DBNull, whose string is empty, so
                    // the property is left unassigned instead of throwing.
                    if (myData["IM_Date"] != null && myData["IM_Date"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(myData["IM_Date"].ToString());
                    }
                    oInvoice.InvoiceNumber__IM_InvoiceNo = myData["IM_InvoiceNo"].ToString();
                    if (myData["IM_EntryDate"] != null && myData["IM_EntryDate"].ToString() != "")
                    {
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(myData["IM_EntryDate"].ToString());
                    }

                    oInvoice.OrderNo__IM_OrderNo = myData["IM_OrderNo"].ToString();

                    oInvoice.ChallanNo__IM_ChallanNo = myData["IM_ChallanNo"].ToString();
                    if (myData["IM_ChallanDate"] != null && myData["IM_ChallanDate"].ToString() != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myData["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = myData["IM_LRNo"].ToString();
                    if (myData["IM_LRDate"] != null && myData["IM_LRDate"].ToString() != "")
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(myData["IM_LRDate"].ToString());
                    }


                    oInvoice.CustRefNo__IM_CustRefNo = myData["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = myData["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = myData["IM_BaleNo"].ToString();
                    // int.Parse acts like Convert.ToInt32 here, so an empty string from a NULL
                    // column also throws.
                    oInvoice.NoOFBale__IM_NoOfBale = int.Parse(myData["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = myData["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(myData["IM_CPartyId"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = myData["IM_CustAdd"].ToString();
                    oInvoice.CustomerId__IM_CustId = int.Parse(myData["IM_CustId"].ToString());
                    // CustName and City come from the joined account_master and account_detail
                    // rows rather than from invoice_master.
                    oInvoice.CustName = myData["CustName"].ToString();
                    oInvoice.City = myData["City"].ToString();

                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(myData["IM_SPartyId"].ToString());
                    // SalesAcc is the alias of the third account_master join and holds the name of
                    // the invoice's sales account.
                    oInvoice.SalesAccName = myData["SalesAcc"].ToString();
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(myData["IM_SalesAccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myData["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(myData["IM_AgentId"].ToString());
                    oInvoice.AgentName = myData["AgentName"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(myData["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(myData["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = myData["IM_Transport"].ToString();
                    oInvoice.From__IM_From = myData["IM_From"].ToString();
                    oInvoice.To__IM_To = myData["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = myData["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = myData["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = myData["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = myData["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = myData["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = myData["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = myData["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = myData["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = myData["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = myData["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = myData["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = myData["IM_Note3"].ToString();
                    // Charge and tax columns come in groups of five, each group preceded by a
                    // TotalAmt column, with TotalAmt06 after the last group; within a group, each
                    // item has a description, a percentage kept as text and an amount converted to
                    // double.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myData["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = myData["IM_Charges01Desc"].ToString();
                    oInvoice.Charges01Perc__IM_Charges01Perc = myData["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myData["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = myData["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = myData["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myData["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = myData["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = myData["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myData["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = myData["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = myData["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myData["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = myData["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = myData["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myData["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myData["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = myData["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = myData["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myData["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = myData["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = myData["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myData["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = myData["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = myData["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myData["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = myData["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = myData["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myData["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = myData["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = myData["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myData["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myData["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = myData["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = myData["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myData["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = myData["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = myData["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myData["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = myData["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = myData["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myData["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = myData["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = myData["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myData["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = myData["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = myData["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myData["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myData["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = myData["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = myData["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myData["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = myData["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = myData["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myData["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = myData["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = myData["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myData["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = myData["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = myData["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myData["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = myData["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = myData["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myData["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myData["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = myData["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = myData["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myData["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = myData["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = myData["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myData["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = myData["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = myData["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myData["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = myData["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = myData["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myData["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = myData["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = myData["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myData["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myData["IM_TotalAmt06"].ToString());
                    // Chrg1Amt to Chrg9Amt are a separate set of nine amount columns, apart from
                    // the numbered Charges groups above.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(myData["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(myData["IM_BillAmt"].ToString());
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(myData["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(myData["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(myData["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(myData["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(myData["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(myData["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(myData["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(myData["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(myData["IM_Chrg9Amt"].ToString());
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(myData["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from the same IM_NetAmt column as NetAmt.
                    oInvoice.ReceivedAmount = Convert.ToDouble(myData["IM_NetAmt"].ToString());
                    // Guarded like the other date columns, so a NULL received date leaves RcvdDate
                    // unassigned.
                    if (myData["IM_RcvdDate"] != null && myData["IM_RcvdDate"].ToString() != "")
                    {
                        oInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(myData["IM_RcvdDate"].ToString());
                    }

                    // PendingAmount is set only when NetAmt is non-zero; a bill of 1000 with a net
                    // of 400 gives 600, while a net of 0 leaves PendingAmount unassigned.
                    if (oInvoice.NetAmt__IM_NetAmt != 0)
                    {
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.NetAmt__IM_NetAmt;
                    }
                    // ReceivedClear becomes T only when the two doubles are exactly equal, so a
                    // bill and net of 1000 each are marked, and so are a bill and net of 0 each;
                    // otherwise the field is left unassigned.
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.NetAmt__IM_NetAmt)
                    {
                        oInvoice.ReceivedClear = "T";
                    }
                    // Columns such as AddInStock, Paid and Cleared are kept as the raw strings
                    // stored in the table.
                    oInvoice.AddInStock__IM_AddInStock = myData["IM_AddInStock"].ToString();
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(myData["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(myData["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = myData["IM_PaymentRemarks"].ToString();
                    // ChallanIds is assigned only when the column is non-empty, leaving the
                    // property unassigned otherwise.
                    if (myData["IM_ChallanIds"] != null && myData["IM_ChallanIds"].ToString() != "")
                    {
                        oInvoice.ChallanId__IM_ChallanIds = myData["IM_ChallanIds"].ToString();
                    }

                    oInvoice.Paid__IM_Paid = myData["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = myData["IM_Cleared"].ToString();
                    InvoiceVatList.Add(oInvoice);
                }
                // Closing the reader before returning frees the connection for its next command,
                // since a MySQL connection allows only one open reader at a time.
                myData.Close();
                return InvoiceVatList;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the failure happened before ExecuteReader, or it
                // may already be closed, so both are checked before closing it.
                if (myData != null && !myData.IsClosed)
                {
                    myData.Close();
                }
                // The log text combines the runtime class name, this method's name, the exception
                // message and its source, so each entry shows where the failure came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The same text is shown to the user in a message box, which blocks until it is
                // dismissed, and is then written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than an empty list lets callers tell a failure apart from
                // a search with no matches.
                return null;
            }
        }
        #endregion
    }
}
