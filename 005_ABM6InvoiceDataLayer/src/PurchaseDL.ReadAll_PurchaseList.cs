/*
 * Reads purchase records from the purchase_master table for a date range and optional filters, and
 * maps each row to a Purchase object. ReadAll_PurchaseList builds the SQL text step by step. For
 * each filter that is set, it adds either a parameter or an inline value, then runs the query on
 * the connection obtained through objCmp and stored in the shared field cn. Each row's columns are
 * converted one by one, and customer, supplier and agent names are filled in through GetAgentName.
 * Any exception is shown in a message box, written to the exception log and turned into a null
 * return, so callers get null on failure and an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using Weldano;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;



namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
      /// <summary>
      /// Returns the matching purchases ordered by date and then invoice number. Every filter is
      /// joined with AND, so each one that is set narrows the result further.
      /// </summary>
      public  List<ABM6_Invoice.Defination.Purchase> ReadAll_PurchaseList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so that the catch block can still close it if a failure
            // happens after ExecuteReader has opened it.
            MySqlDataReader reader = null;
            try
            {
                //initiate connectionfor reader.
                cn = objCmp.ConnectForReader(0);

                // Rows are appended in the order the query returns them, which is the ORDER BY
                // built below.
                List<ABM6_Invoice.Defination.Purchase> ItemList = new List<ABM6_Invoice.Defination.Purchase>();
                String SQL = "";
                // The command starts with empty text. Parameters are attached as each filter is
                // examined, and CommandText is assigned only once the full SQL string is complete.
                MySqlCommand cmd = new MySqlCommand("", cn);
                // Both bounds are sent as yyyy-MM-dd strings, and date(IM_Date) drops the column's
                // time part. BETWEEN therefore includes every record on the ToDate day whatever
                // its time, and equal FromDate and ToDate give exactly one day's purchases.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                SQL = "Select * from purchase_master where date(IM_Date) BETWEEN (@FromDate) and (@ToDate)";
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                
                // A null FilterAccType skips the account filter entirely, and any text other than
                // Customer, Supplier or Agent also adds no condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                    {
                        // A CustId of 0 means no particular account is chosen. Otherwise the id
                        // goes into the SQL as literal text, so CustId 42 appends " and
                        // IM_CustId=42".
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQL = SQL + " and IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        // Suppliers are filtered on the same IM_CustId column as customers, with
                        // the same rule that 0 means no filter.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQL = SQL + " and IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                    {
                        // This branch checks AgentId and filters by it, so the agent filter is
                        // applied whenever AgentId is non-zero.
                        if (ObjInvoiceFilter.AgentId != 0)
                        {
                            // For example, AgentId 7 appends " and IM_AgentId=7" as literal text.
                            SQL = SQL + " and IM_AgentId=" + ObjInvoiceFilter.AgentId;
                        }
                    }
                }

             
                // Any non-empty invoice number must match IM_InvoiceNo exactly, compared as text
                // through the @InvoiceNo parameter.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SQL = SQL + " and IM_InvoiceNo = @InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString());
                }
               
                // A null LRNo and an empty LRNo both leave this filter off.
                if (ObjInvoiceFilter.LRNo != null)
                {
                    if (ObjInvoiceFilter.LRNo.ToString() != "")
                    {
                        // The value is matched as a prefix of IM_CustRefNo, so AB12 matches AB12,
                        // AB123 and AB12-X but not XAB12. A % or _ inside LRNo acts as a LIKE
                        // wildcard.
                        SQL = SQL + " and IM_CustRefNo like CONCAT(@LRNo, '%')";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo.ToString());
                    }                      
                }
                if (ObjInvoiceFilter.TransportName != null)
                {
                    // The literal text "null", as opposed to a null reference, selects records
                    // whose IM_Transport is a single space. Any other non-null name must match
                    // IM_Transport exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        SQL = SQL + " and IM_Transport   = ' ' ";
                    }
                    else 
                    {
                        SQL = SQL + " and IM_Transport = @TransportName";
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                // -1 marks an unset bound, and both bounds are inclusive. AmountFrom 100 with
                // AmountTo -1 keeps bills of 100 or more, while AmountFrom 100 with AmountTo 500
                // keeps bills from 100 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQL = SQL + " and IM_BillAmt >= @AmountFrom";
                    cmd.Parameters.AddWithValue("@AmountFrom", ObjInvoiceFilter.AmountFrom);
                }
                // This bound is checked independently of AmountFrom, so an upper bound alone is
                // allowed. A value of 0 is a real bound, not an unset one.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQL = SQL + " and IM_BillAmt <= @AmountTo";
                    cmd.Parameters.AddWithValue("@AmountTo", ObjInvoiceFilter.AmountTo);
                }
                
                // ORDER BY has to follow every WHERE condition, which is why it is appended only
                // after all the filters.
                SQL = SQL + " Order by IM_Date, IM_InvoiceNo";

                // With only CustId 42 and AmountTo set, the finished text ends "... BETWEEN
                // (@FromDate) and (@ToDate) and IM_CustId=42 and IM_BillAmt <= @AmountTo Order by
                // IM_Date, IM_InvoiceNo".
                cmd.CommandText = SQL;
                reader = cmd.ExecuteReader();
                // Each row yields one new Purchase, with columns read by name and converted
                // through their string form. A NULL column reads as DBNull, whose ToString is
                // empty, so an unguarded numeric conversion of a NULL throws. That sends the whole
                // call to the catch, and the rows already read are discarded.
                while (reader.Read())
                {
                   

                    ABM6_Invoice.Defination.Purchase objPurchase = new Purchase();
                    objPurchase.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    objPurchase.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objPurchase.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objPurchase.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    // The reader gives DBNull rather than null for a NULL column, so the
                    // empty-string test is what actually skips NULLs here. A skipped property
                    // keeps whatever default Purchase gives it.
                    if (reader["IM_TaxTypeId"] != null && reader["IM_TaxTypeId"].ToString()!="")
                    {
                        objPurchase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(reader["IM_TaxTypeId"].ToString());
                    }
                    if (reader["IM_InvoiceTypeId"] != null && reader["IM_InvoiceTypeId"].ToString()!="")
                    {
                        objPurchase.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(reader["IM_InvoiceTypeId"].ToString());
                        
                    }

                    objPurchase.Type__IM_Type = reader["IM_Type"].ToString();

                    objPurchase.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objPurchase.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    // Unlike the guarded type ids above, IM_InvNo must hold a number in every row
                    // for the read to succeed.
                    objPurchase.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());

                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString()!="")
                    {
                        // Convert.ToDateTime parses the column's text with the current culture's
                        // date rules. NULL dates are skipped by the guard above.
                        objPurchase.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }

                    objPurchase.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();

                    if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
                    {
                        objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    


                    objPurchase.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();

                    objPurchase.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                  

                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                    {
                        objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    
                    // The LRNo filter above matches against IM_CustRefNo, read a few lines below,
                    // rather than against this column.
                    objPurchase.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();

                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                    {
                        objPurchase.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    
                    objPurchase.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objPurchase.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objPurchase.BaleNo__IM_BaleNo  = reader["IM_BaleNo"].ToString();
                    // int.Parse, like Convert.ToInt32, throws on the empty text that a NULL column
                    // produces.
                    objPurchase.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    objPurchase.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    // The party id is passed to GetAgentName to get a display name. CustName is
                    // assigned again twice below.
                    objPurchase.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    int partyid = objPurchase.PartyId__IM_CPartyId;
                    var name = GetAgentName(partyid);                   
                    objPurchase.CustName = name.ToString();


                    objPurchase.CustName = GetAgentName(objPurchase.PartyId__IM_CPartyId);
                    objPurchase.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    objPurchase.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());

                    // This last assignment decides CustName. A record whose IM_CPartyId and
                    // IM_CustId differ therefore shows the name looked up for IM_CustId.
                    objPurchase.CustName = GetAgentName(objPurchase.CustomerId__IM_CustId);


                    // SuppName ends up as the GetAgentName result for IM_SPartyId.
                    objPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    int partyId = objPurchase.SuppPartyId__IM_SPartyId;
                    var party = GetAgentName(partyId);
                    objPurchase.SuppName = party.ToString();

                    objPurchase.SuppName = GetAgentName(objPurchase.SuppPartyId__IM_SPartyId);


                    objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());

                    // A NULL tax account id leaves the property unset, using the same guard as the
                    // type ids above.
                    if (reader["IM_Tax1AccId"] != null && reader["IM_Tax1AccId"].ToString()!="")
                    {
                        objPurchase.Tax1AccId__IM_Tax1AccId =Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                    }
                    if (reader["IM_Tax2AccId"] != null && reader["IM_Tax2AccId"].ToString()!="")
                    {
                        objPurchase.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                    }
                    
                    objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    // AgentName is resolved through the same GetAgentName lookup used for
                    // customers and suppliers, keyed by IM_AgentId.
                    objPurchase.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    int AgentId = objPurchase.AgentId__IM_AgentId;
                    var AgentName = GetAgentName(AgentId);
                    objPurchase.AgentName = AgentName.ToString();

                    objPurchase.AgentName = GetAgentName(objPurchase.AgentId__IM_AgentId);


                    objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objPurchase.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    // The text columns from here on are copied as plain strings, so a NULL becomes
                    // an empty string instead of causing a failure.
                    objPurchase.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objPurchase.From__IM_From = reader["IM_From"].ToString();
                    objPurchase.To__IM_To = reader["IM_To"].ToString();
                    objPurchase.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objPurchase.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objPurchase.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objPurchase.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objPurchase.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objPurchase.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    objPurchase.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objPurchase.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objPurchase.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objPurchase.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    objPurchase.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    objPurchase.Note3__IM_Note3 = reader["IM_Note3"].ToString();



                    // Amounts come in blocks read in column order. TotalAmt01 is followed by
                    // charges 01 to 05, TotalAmt02 by taxes 01 to 05, TotalAmt03 by charges 06 to
                    // 10, TotalAmt04 by taxes 06 to 10, and TotalAmt05 by charges 11 to 15.
                    // Description and percentage stay as text, and only the amount is parsed as a
                    // double.
                    objPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    objPurchase.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    objPurchase.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    objPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());

                    objPurchase.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objPurchase.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objPurchase.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();

                    objPurchase.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objPurchase.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objPurchase.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objPurchase.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objPurchase.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());



                    objPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    objPurchase.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objPurchase.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objPurchase.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objPurchase.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objPurchase.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();

                    objPurchase.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    objPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    objPurchase.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objPurchase.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objPurchase.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objPurchase.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());




                    // Charges 06 to 10, read in the same description, percentage, amount order.
                    objPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objPurchase.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objPurchase.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    objPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    objPurchase.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objPurchase.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objPurchase.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();

                    objPurchase.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objPurchase.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objPurchase.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    objPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objPurchase.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objPurchase.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());



                    // Taxes 06 to 10 complete the second tax block, with the same text and double
                    // handling.
                    objPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    objPurchase.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objPurchase.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objPurchase.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objPurchase.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objPurchase.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();

                    objPurchase.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objPurchase.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objPurchase.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objPurchase.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objPurchase.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());

                    // The last charge block, charges 11 to 15, follows its running total
                    // TotalAmt05.
                    objPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objPurchase.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objPurchase.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objPurchase.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objPurchase.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objPurchase.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();

                    objPurchase.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objPurchase.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objPurchase.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objPurchase.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objPurchase.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    objPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());



                    // TotalAmt06, the round-off and the final bill amount close the money fields.
                    // IM_BillAmt is the column that the AmountFrom and AmountTo filters test.
                    objPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    objPurchase.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    objPurchase.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as a 64-bit value like IM_Id. Most other ids go through
                    // Convert.ToInt32, which throws OverflowException for values outside the Int32
                    // range.
                    objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objPurchase.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as a single string, and any list it holds is not split
                    // here.
                    objPurchase.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    objPurchase.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    objPurchase.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();



                    ItemList.Add(objPurchase);
                   
                }
                // MySQL connections allow only one open reader at a time, so the reader is closed
                // before returning to free cn for the next query. If an exception occurs inside
                // the loop, this line is skipped and the catch closes the reader instead.
                reader.Close();
                return ItemList;
            }
            catch (Exception e)
            {
                // For a failure in this method, the text reads like "Err ~ PurchaseDL ~
                // ReadAll_PurchaseList()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                           + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                // MessageBox.Show blocks until the user dismisses the box, so the log write and
                // the null return happen only after that.
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is still null when the failure came before ExecuteReader, for example
                // while connecting or while building the query.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // Null rather than an empty list signals failure, so callers have to test for it
                // before iterating.
                return null;
            }
        }




    }
}
