/*
 * Reads purchase master rows for a date range, joined with their customer, agent and sales account
 * names and the customer's city, and turns each row into a Purchase object. The single method
 * builds a SQL string from an InvoiceFilter, adding a clause only for each filter field that holds
 * a value. It runs the query on the reader connection kept in the shared field cn and copies the
 * columns of each row into a new Purchase, deriving pending and cleared state from the bill and
 * net amounts. On any exception it shows the error in a dialog, writes it to the exception log and
 * returns null, so callers must handle null as well as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Voucher.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Challan.DataLayer;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Returns the matching purchases ordered by date, then invoice number. The list is empty
        /// when no row matches and null when anything in the query or the row mapping throws,
        /// including a single bad column value in any row.
        /// </summary>
        public List<Purchase> ReadAll_InvoiceVatListWithSalesAcc(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection goes into the partial class field cn rather than a local, and the
                // command built below runs on that same field.
                cn = objCmp.ConnectForReader(0);
                List<Purchase> obj = new List<Purchase>();
                // Clauses that take user text use named placeholders, and their values are
                // collected here. They are attached to the command in one step once the query text
                // is complete.
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string qry = "";
                // The dates are formatted as yyyy-MM-dd so MySQL reads them as date literals. Any
                // time of day on the filter dates is dropped, so only the calendar day counts.
                string From = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string To = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // account_master is joined three times under separate aliases so one row carries
                // the customer, agent and sales account names. The comma joins are inner joins, so
                // a purchase whose customer, agent or sales account id has no account_master row,
                // or whose customer has no account_detail row, is left out. A customer with
                // several account_detail rows yields one result row per detail row.
                qry = @"select  IM.* , AM1.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SalesAcc,  AD.AD_City  City   ";
                qry += "  from  purchase_master IM ,account_master AM1 , account_master AM2, account_master AM3 ,account_detail AD";
                qry += " where  IM.IM_CustId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SalesAccId = AM3.AM_AccId ";
                // date() removes the time part of IM_Date, so BETWEEN includes every entry on both
                // the From day and the To day.
                qry = qry + " and  IM.IM_CustId = AD.AD_AccId  and  date(IM.IM_Date) BETWEEN ('" + From + "') and ('" + To + "')";

                // The current-year restriction is added only when both filter dates lie inside the
                // Company period. A range that reaches outside it on either side searches across
                // all years.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {

                    qry = qry + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";

                }
                // CustId is read as a customer id or an agent id depending on FilterAccType. A
                // zero CustId adds no account clause, and any FilterAccType other than these two
                // also adds none.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {

                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        qry = qry + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;

                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        // The same CustId field is matched against the agent column here instead
                        // of the customer column.
                        qry = qry + " and IM.IM_AgentId=" + ObjInvoiceFilter.CustId;

                    }
                }

                // InvoiceNo
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The invoice number must match exactly. An empty InvoiceNo skips this clause.
                    qry = qry + " and IM.IM_InvoiceNo = @InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // LR NO
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" switches from a prefix search to matching rows whose
                    // IM_LRNo equals a single space. SQL NULL values are not what this compares
                    // against.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        qry += " and IM.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        // This is a prefix match because "%" is appended to the value. For
                        // example, "AB" finds "AB12" and "AB", but not "XAB". Any % or _ typed
                        // into LRNo also acts as a LIKE wildcard.
                        qry = qry + " and IM.IM_LRNo like @LRNo";
                        parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }

                // Transport Name
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // The same "null" text convention as the LR number applies here and matches a
                    // single-space transport name.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        qry += " and IM.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        // Unlike the LR number, the transport name must match in full, with no
                        // wildcard added.
                        qry = qry + " and IM.IM_Transport = @Transport";
                        parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                // Amount
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    qry = qry + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    qry = qry + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

               
                // Only a positive SalesId filters. Zero or a negative value leaves every sales
                // account in.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    qry = qry + " and IM.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " ";
                }


                // As with SalesId, only a positive UserId restricts the rows to that user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    qry = qry + " and IM.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // The suffix clause is always added, unlike the other filters. Concatenating with
                // "" turns a null Suffix into an empty string, so a null Suffix selects rows whose
                // suffix is empty rather than ignoring the suffix.
                qry = qry + " and  IM.IM_Suffix = @Suffix";
                parameters.Add(new MySqlParameter("@Suffix", "" + ObjInvoiceFilter.Suffix));

                // This ordering fixes the order of the returned list, since rows are added in the
                // order they are read.
                qry += " Order by IM.IM_Date ,IM.IM_InvoiceNO ";





                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // The parameters must be attached before ExecuteReader, or the placeholders in the
                // query text would have no values.
                cmd.Parameters.AddRange(parameters.ToArray());
                // dt is a forward-only data reader, not a table. Columns are read from the current
                // row only, by name.
                MySqlDataReader dt = cmd.ExecuteReader();

                // A fresh Purchase is built for each row so that no value carries over between
                // rows.
                while (dt.Read())
                {
                    Purchase objPurchase = new Purchase();
                    // Each numeric column is turned into a string and then parsed. A DBNull value
                    // becomes an empty string, and parsing an empty string throws FormatException,
                    // which sends control to the catch block and makes the whole call return null.
                    objPurchase.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objPurchase.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objPurchase.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objPurchase.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objPurchase.Type__IM_Type = dt["IM_Type"].ToString();
                    objPurchase.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objPurchase.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objPurchase.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    // A DBNull value turns into an empty string, so the second test is what skips
                    // a missing date. The property then keeps whatever value the Purchase object
                    // already had.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objPurchase.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
               
                    objPurchase.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                  
                    objPurchase.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objPurchase.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();


                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objPurchase.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objPurchase.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                  
                    objPurchase.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objPurchase.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objPurchase.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls around it here, so an empty or
                    // non-numeric bale count ends the read with a null result.
                    objPurchase.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objPurchase.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objPurchase.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objPurchase.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objPurchase.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName come from the aliases in the select
                    // list, not from purchase_master. Renaming those aliases would break these
                    // lookups.
                    objPurchase.CustName = dt["CustName"].ToString();
                    objPurchase.City = dt["City"].ToString();
                    objPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objPurchase.SalesAccName = dt["SalesAcc"].ToString();
                    objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objPurchase.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    objPurchase.AgentName = dt["AgentName"].ToString();
                    objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objPurchase.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objPurchase.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objPurchase.From__IM_From = dt["IM_From"].ToString();
                    objPurchase.To__IM_To = dt["IM_To"].ToString();
                    objPurchase.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objPurchase.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objPurchase.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objPurchase.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objPurchase.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objPurchase.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objPurchase.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objPurchase.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objPurchase.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objPurchase.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objPurchase.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objPurchase.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                
                    objPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objPurchase.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    objPurchase.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objPurchase.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objPurchase.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objPurchase.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objPurchase.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objPurchase.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objPurchase.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objPurchase.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objPurchase.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                  
                    // Five tax slots follow, and each stores its description, percentage text and
                    // parsed amount as with the charge slots.
                    objPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objPurchase.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objPurchase.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objPurchase.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objPurchase.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objPurchase.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objPurchase.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objPurchase.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objPurchase.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objPurchase.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objPurchase.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
              
                    objPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objPurchase.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objPurchase.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objPurchase.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objPurchase.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objPurchase.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objPurchase.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objPurchase.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objPurchase.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objPurchase.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objPurchase.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    // The fourth subtotal is read here, after charges 06 to 10 and before taxes 06
                    // to 10, matching the column grouping.
                    objPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                
                    objPurchase.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objPurchase.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objPurchase.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objPurchase.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objPurchase.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objPurchase.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objPurchase.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objPurchase.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objPurchase.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objPurchase.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    objPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objPurchase.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objPurchase.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objPurchase.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objPurchase.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objPurchase.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objPurchase.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objPurchase.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objPurchase.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objPurchase.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objPurchase.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // The round-off and bill amounts are parsed the same way. IM_BillAmt is also
                    // the column that the amount range filter compares against.
                    objPurchase.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // The nine Chrg amounts are separate columns from the fifteen charge slots
                    // above and are each read as numbers.
                    objPurchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    objPurchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    objPurchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    objPurchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                    objPurchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                    objPurchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                    objPurchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                    objPurchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                    objPurchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                    objPurchase.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from IM_NetAmt, so it always equals NetAmt for rows
                    // read by this method.
                    objPurchase.ReceivedAmount = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    if (dt["IM_RcvdDate"] != null && dt["IM_RcvdDate"].ToString() != "")
                    {
                        objPurchase.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt["IM_RcvdDate"].ToString());
                    }
                    // PendingAmount is computed only when NetAmt is non-zero. For example, BillAmt
                    // 1180 and NetAmt 1000 give 180. With NetAmt 0, PendingAmount keeps its
                    // existing value.
                    if (objPurchase.NetAmt__IM_NetAmt != 0)
                    {
                        objPurchase.PendingAmount = objPurchase.BillAmt__IM_BillAmt - objPurchase.NetAmt__IM_NetAmt;
                    }
                    // This is an exact double comparison. 1180 against 1180 sets "T", but any tiny
                    // difference from rounding does not. When the amounts differ, ReceivedClear is
                    // left untouched.
                    if (objPurchase.BillAmt__IM_BillAmt == objPurchase.NetAmt__IM_NetAmt)
                    {
                        objPurchase.ReceivedClear = "T";
                    }                    
                    objPurchase.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();

                    // VoucherId is read as a 64-bit value, like the row id, while the other ids
                    // are 32-bit.
                    objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objPurchase.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // The challan id list is stored as the raw column text with no splitting or
                    // parsing.
                    objPurchase.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                  
                    objPurchase.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objPurchase.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();

                    // The object is added only after every column has been read, so a row that
                    // fails partway through is never added.
                    obj.Add(objPurchase);
                }
                // The reader is closed once all rows are consumed, before the list is returned.
                dt.Close();
                return obj;
            }
            catch (Exception ex)
            {
                // The message names the runtime type and this method, followed by the exception
                // message and source. GetType() reports a subclass name if this runs on a derived
                // instance.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user closes the dialog, so
                // the log entry is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of rethrowing means callers learn of a failure only by
                // checking for null.
                return null;
            }

        }
    }
}
