/*
 * Builds and runs one MySQL query that lists invoice master rows in a date range, joined to
 * customer, agent and sales account names and the customer's city, and maps each row into an
 * Invoice object. The filter object drives the query. Fixed join and date conditions come first,
 * then optional conditions are appended one by one, some as inline numbers and some as named
 * parameters. The parameters are collected in a list and attached to the command just before it
 * runs. Rows are read forward-only through a data reader on the connection held in the shared cn
 * field, which is assigned here from objCmp. Any failure while building, running or mapping closes
 * the reader, shows and logs the error, and returns null instead of a list.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using Weldano;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
    namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Returns the matching invoices ordered by date and then invoice number. The list is empty
        /// when nothing matches and null after any exception, so callers must tell null (failure)
        /// apart from an empty list (no rows).
        /// </summary>
        public List<Invoice> ReadAll_InvoiceVatList_ForPharma(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure happened.
            MySqlDataReader dt = null;
            try
            {
                // Assigns the shared connection field rather than a local, so the command below
                // runs on whatever connection objCmp returns for reading. The reader opened on it
                // is closed on both exit paths of this method.
                cn = objCmp.ConnectForReader(0);

                List<Invoice> ObjInvoiceList = new List<Invoice>();
                // Holds only the parameters whose placeholders are actually appended to the SQL
                // text below. Each optional condition adds its placeholder and its value together,
                // so the two stay in step when the command is built.
                List<MySqlParameter> ObjParams = new List<MySqlParameter>();

                //Read Invoice Master    
                string Sqlstr = "";

                // Both bounds are formatted as year-month-day text so MySQL can compare them with
                // date(IM_Date). Only the day part of each bound is used, and any time of day in
                // the filter is dropped.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd"); ;
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                                // The comma-separated tables with equality conditions act as inner
                                // joins. account_master is read three times under different
                                // aliases for customer, agent and sales account. An invoice whose
                                // customer, agent or sales account id has no account_master row is
                                // therefore left out of the result.
                                Sqlstr = "select "
                                 +"  IM.* , AM1.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SalesAcc, "
                                 +"  AD.AD_City  City  "
                                 +"  from invoice_master IM , "
                                 +" account_master AM1 , account_master AM2, account_master AM3 , "
                                 +" account_detail AD"
                                 +" where "
                                 +"  IM.IM_CustId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId "
                                 +" And  IM.IM_SalesAccId = AM3.AM_AccId ";

                // Joining account_detail on the customer id supplies City. A customer without an
                // account_detail row drops the invoice, and a customer with several rows yields
                // the invoice once per row. BETWEEN is inclusive at both ends and date() removes
                // the time, so an invoice stamped late on the ToDate day is still included.
                Sqlstr = Sqlstr + " and  IM.IM_CustId = AD.AD_AccId "
                                 + " and  date(IM.IM_Date) BETWEEN ('"+FromDate+"') and ('"+ToDate+"')";

                        // FilterAccType chooses which invoice column CustId is matched against:
                        // the customer id for "Customer", the agent id for "Agent", and no column
                        // for any other value. In either branch a CustId of 0 means no account
                        // filter, so every account in the date range is returned.
                        if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                        {
                            if (ObjInvoiceFilter.CustId != 0)
                            {
                                Sqlstr = Sqlstr + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                            }
                        }
                        else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                        {
                            if (ObjInvoiceFilter.CustId != 0)
                            {
                                Sqlstr = Sqlstr + " and  IM.IM_AgentId=" + ObjInvoiceFilter.CustId;
                            }
                        }

                        // An empty invoice number skips this condition. Otherwise the match is
                        // exact and the value is passed as a parameter, so it never becomes part
                        // of the SQL text.
                        if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                        {
                            Sqlstr = Sqlstr + " and  IM.IM_InvoiceNo = @InvoiceNo";
                            ObjParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                        }
                        // LRNo has three cases. Empty applies no filter, the literal text "null"
                        // selects rows whose LR number is a single space, and any other value is a
                        // prefix match. For example "AB" becomes the parameter "AB%", which
                        // matches "AB123" but not "XAB1".
                        if (ObjInvoiceFilter.LRNo != "")
                        {
                            if (ObjInvoiceFilter.LRNo == "null")
                            {
                                Sqlstr = Sqlstr + " and  IM.IM_LRNo = ' ' ";
                            }
                            else
                            {
                                Sqlstr = Sqlstr + " and  IM.IM_LRNo like @LRNo";
                                ObjParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                            }
                        }
                        // Uses the same three cases as LRNo, except that a normal value must equal
                        // the stored transport name exactly instead of matching a prefix.
                        if (ObjInvoiceFilter.TransportName.ToString() != "")
                        {
                           if (ObjInvoiceFilter.TransportName == "null")
                           {
                               Sqlstr = Sqlstr + " and  IM.IM_Transport  = ' ' ";
                           }
                           else
                           {
                               Sqlstr = Sqlstr + " and  IM.IM_Transport = @Transport";
                               ObjParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                           }
                        }
                        // A value of -1 in AmountFrom or AmountTo turns that bound off, and any
                        // other value, including 0, is written into the SQL as a number. With
                        // AmountFrom 500 and AmountTo -1, only invoices with a bill amount of at
                        // least 500 are kept.
                        if (ObjInvoiceFilter.AmountFrom != -1)
                        {
                            Sqlstr = Sqlstr + " and  IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                        }
                        if (ObjInvoiceFilter.AmountTo != -1)
                        {
                            Sqlstr = Sqlstr + " and  IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                        }
                        // The sales account and user filters apply only for positive ids. A value
                        // of 0 or below returns invoices of every sales account or every user.
                        if (ObjInvoiceFilter.SalesId > 0)
                        {
                            Sqlstr = Sqlstr + " and  IM.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                        }
                        if (ObjInvoiceFilter.UserId > 0)
                        {
                            Sqlstr = Sqlstr + " and  IM.IM_UserId =" + ObjInvoiceFilter.UserId;
                        }

                        // Unlike the other conditions, this one is always added. Concatenating
                        // with an empty string turns a null Suffix into "", so a null filter
                        // suffix matches only invoices stored with an empty suffix.
                        Sqlstr = Sqlstr + " and  IM.IM_Suffix = @Suffix";
                        ObjParams.Add(new MySqlParameter("@Suffix", "" + ObjInvoiceFilter.Suffix));

                      // Sorting by date and then invoice number fixes the order of the returned
                      // list, and callers receive the rows in exactly this order.
                      Sqlstr = Sqlstr + " Order by  IM.IM_Date , IM.IM_InvoiceNO ";

                    MySqlCommand cmd = new MySqlCommand(Sqlstr, cn);
                    // The parameter list is attached only after the SQL text is complete, because
                    // every placeholder appended above must have a matching entry when the command
                    // executes.
                    cmd.Parameters.AddRange(ObjParams.ToArray());
                    dt = cmd.ExecuteReader();

                    // Each Read moves to the next row and one Invoice is built per row, so the
                    // list length equals the number of joined rows returned.
                    while (dt.Read())
                    {
                        Invoice ObjInvoice = new Invoice();

                        // Numeric columns are converted through their text form, using the current
                        // culture. A NULL column reads as DBNull, whose text is empty, and Convert
                        // or int.Parse then throws. A single NULL numeric field therefore ends the
                        // whole call in the catch block with a null result.
                        ObjInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                        ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                        ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                        ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                        ObjInvoice.Type__IM_Type = dt["IM_Type"].ToString();
                        ObjInvoice.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                        ObjInvoice.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                        // The null check alone does not catch a NULL column, because the reader
                        // returns DBNull rather than null. The empty-text check is what skips it,
                        // and the date property then keeps its default.
                        if ( dt["IM_Date"]!=null  && dt["IM_Date"].ToString() != "")
                        {
                            ObjInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                        if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                        {
                            ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }

                        ObjInvoice.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                        ObjInvoice.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                        if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        {
                            ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }
                        ObjInvoice.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                        if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        {
                            ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                        ObjInvoice.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                        ObjInvoice.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                        ObjInvoice.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                        // int.Parse and Convert.ToInt32 behave alike for these non-null texts.
                        // Either one throws on text that is not a whole number or that falls
                        // outside the 32-bit range.
                        ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                        ObjInvoice.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                        ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                        ObjInvoice.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                        ObjInvoice.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                        // CustName, City, SalesAcc and AgentName come from the aliased columns of
                        // the joined account tables, not from invoice_master itself.
                        ObjInvoice.CustName = dt["CustName"].ToString();
                        ObjInvoice.City = dt["City"].ToString();
                        ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                        ObjInvoice.SalesAccName = dt["SalesAcc"].ToString(); 
                        ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                        ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                        ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                        ObjInvoice.AgentName = dt["AgentName"].ToString();
                        ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                        ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                        ObjInvoice.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                        ObjInvoice.From__IM_From = dt["IM_From"].ToString();
                        ObjInvoice.To__IM_To = dt["IM_To"].ToString();
                        ObjInvoice.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                        ObjInvoice.Freight__IM_Freight = dt["IM_Freight"].ToString();
                        ObjInvoice.Weight__IM_Weight = dt["IM_Weight"].ToString();
                        ObjInvoice.Courier__IM_Courier = dt["IM_Courier"].ToString();
                        ObjInvoice.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                        ObjInvoice.Rno__IM_RNo = dt["IM_Rno"].ToString();
                        ObjInvoice.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                        ObjInvoice.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                        ObjInvoice.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                        ObjInvoice.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                        ObjInvoice.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                        ObjInvoice.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                        // The amount blocks follow the invoice master layout: running totals
                        // TotalAmt01 to TotalAmt06, with groups of five charges or taxes between
                        // them. Percent fields stay as text while amounts are parsed to double.
                        ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                        ObjInvoice.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                        ObjInvoice.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                        ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                        ObjInvoice.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                        ObjInvoice.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                        ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());

                       
                        ObjInvoice.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                        ObjInvoice.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                        ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                        ObjInvoice.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                        ObjInvoice.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                        ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                        ObjInvoice.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                        ObjInvoice.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                        ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                        ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                        ObjInvoice.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                        ObjInvoice.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                        ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                        ObjInvoice.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                        ObjInvoice.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                        ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                        ObjInvoice.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                        ObjInvoice.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                        ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                        ObjInvoice.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                        ObjInvoice.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                        ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                        ObjInvoice.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                        ObjInvoice.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                        ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                        ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                        ObjInvoice.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                        ObjInvoice.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                        ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                        ObjInvoice.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                        ObjInvoice.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                        ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                        ObjInvoice.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                        ObjInvoice.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                        ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                        ObjInvoice.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                        ObjInvoice.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                        ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                        ObjInvoice.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                        ObjInvoice.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                        ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                        ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                        ObjInvoice.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                        ObjInvoice.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                        ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                        ObjInvoice.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                        ObjInvoice.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                        ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                        ObjInvoice.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                        ObjInvoice.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                        ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                        ObjInvoice.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                        ObjInvoice.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                        ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                        ObjInvoice.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                        ObjInvoice.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                        ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                        ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                        ObjInvoice.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                        ObjInvoice.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                        ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                        ObjInvoice.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                        ObjInvoice.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                        ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                        ObjInvoice.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                        ObjInvoice.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                        ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                        ObjInvoice.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                        ObjInvoice.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                        ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                        ObjInvoice.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                        ObjInvoice.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                        ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                        ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                        // Round-off and bill amount follow, then the nine Chrg amounts. BillAmt is
                        // the column that the AmountFrom and AmountTo filters compared against.
                        ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                        ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                        // ReceivedAmount is filled from IM_NetAmt, the same column that NetAmt was
                        // read from on the line above.
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                        if (dt["IM_RcvdDate"] != null  && dt["IM_RcvdDate"].ToString() != "")
                        {
                            ObjInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt["IM_RcvdDate"].ToString());
                        }
                        // PendingAmount is bill amount minus net amount. With BillAmt 1180 and
                        // NetAmt 1000 it is 180 and ReceivedClear is left as it was; equal amounts
                        // give 0 and set ReceivedClear to "T". The comparison is an exact double
                        // equality, so the two amounts must match to the last digit.
                        ObjInvoice.PendingAmount = (ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.NetAmt__IM_NetAmt);
                        if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.NetAmt__IM_NetAmt)
                        {
                            ObjInvoice.ReceivedClear = "T";
                        }
                        ObjInvoice.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                        // VoucherId is parsed as a 64-bit value like Id, while the other ids use
                        // 32 bits. A value beyond the 32-bit range in those columns throws and
                        // ends in the catch block.
                        ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                        ObjInvoice.PymtDays__IM_PymtDays= Convert.ToInt32(dt["IM_PymtDays"].ToString());
                        ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                        // ChallanIds is assigned only when the column has text, so a NULL or empty
                        // value leaves the property's default in place.
                        if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                        {
                            ObjInvoice.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                        }
                        ObjInvoice.Paid__IM_Paid = dt["IM_Paid"].ToString();
                        ObjInvoice.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();

                        

                        ObjInvoiceList.Add(ObjInvoice);

                    }
                    // Closing the reader here releases it once the loop ends normally. The catch
                    // block closes it only when an exception left it open.
                    dt.Close();

                return ObjInvoiceList;
            }
            catch (Exception ex)
            {
                // IsClosed is checked so a reader already closed after the loop is not closed
                // twice. A null reader means the failure came before the command executed.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message carries the class and method names resolved at run time, followed by
                // the exception text and source, so the same text is both shown and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source + "";

                // The dialog is modal, so the log write and the null return happen only after the
                // user dismisses it.
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of rethrowing means callers see no exception and must
                // check the result themselves.
                return null;
            }
        }



        
    }
}
