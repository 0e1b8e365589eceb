/*
 * Loads one purchase challan by its ID into a PChallan object. Read_Challan_VALRALIN builds a
 * single MySQL query that joins the challan header to the customer, agent and haste account names,
 * the customer's city, and a summed metres subquery over the challan's transaction rows. It then
 * copies each column into the object through the column's text form. Inside the row loop it also
 * calls Read_RcvdMTrs for the received quantity and works out a pending amount. After the reader
 * is closed it hands the same object and ID to Read_Transaction_Data_Invoice_VALRALIN, and any
 * exception is shown in a message box, logged, and turned into a null return.
 */
using ABM6_Challan.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;

using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;


using ABM6_Reference.Defination;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Returns a filled PChallan, or a PChallan with default values when no header row matches,
        /// or null when any step throws. Callers must tell these three outcomes apart.
        /// </summary>
        public PChallan Read_Challan_VALRALIN(long Id)
        {
            // Declared outside the try so the catch block can close it. It stays null if the
            // failure happens before ExecuteReader returns, which is why the catch tests for null
            // first.
            MySqlDataReader DT = null;
           
            try
            {
                // cn is not a local here, so the connection opened for this read is held in a
                // member of the partial class and is visible to its other methods on the same
                // instance.
                cn = objCmp.ConnectForReader(0);
               
                // Created before the query runs, so every property the loop does not set, or sets
                // only behind a guard, keeps the default value from PChallan's own initialisation.
                PChallan oVALRALIN=new PChallan();

                string Query = "";

                // IM.* and TB.* bring in every header column plus Mtrs under their plain names,
                // and the three account names and City get aliases. The reader below looks columns
                // up by these exact names, so renaming an alias or column breaks the matching
                // lookup at run time, not at compile time.
                Query = "select  IM.*,TB.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                // The same account_master table appears three times under different aliases, so
                // customer, agent and haste names can be fetched in one row.
                Query += "  from purchasechallan_master IM, account_master C, account_master A, account_master H ,  account_detail AD , ";
                // This sum subquery always yields exactly one row, so the cross join never
                // multiplies header rows. When the challan has no line items the sum is NULL, Mtrs
                // reads as an empty string, and TotalQty keeps its default. For example, lines of
                // 12.5 and 7.5 metres give Mtrs 20.
                Query += "  (select sum(IT_Mtrs) Mtrs from purchasechallan_transaction where It_Id = " + Id + ") Tb  ";
                // These are inner joins written as WHERE conditions. If the customer has no
                // account_detail row, or the customer, agent or haste ID has no account_master
                // row, the query returns no row and the method falls into the empty-object case.
                Query += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                // Id is a long, so its text is a plain integer when it is concatenated into the
                // SQL.
                Query += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Rows are read forward only. The reader stays open while the loop runs, and it
                // stays open through the Read_RcvdMTrs call inside the loop.
                DT = cmd.ExecuteReader();

                // If no row matches, oVALRALIN keeps its default values and is still passed on for line
                // items. An empty PChallan is returned in that case, not null.
                while (DT.Read())
                {
                  
                    // Each assignment overwrites the one from a previous row. If the customer has
                    // several account_detail rows, the query returns one row per detail row and
                    // the last row's values are the ones kept.
                    oVALRALIN.Id__IM_Id = Convert.ToInt64(DT["IM_Id"].ToString());
                    // SQL NULL arrives as DBNull, and its text is an empty string. Convert.ToInt32
                    // throws FormatException on an empty string, so a NULL in any unguarded
                    // numeric column ends the method in the catch block with a null return.
                    oVALRALIN.MacId__IM_MacId = Convert.ToInt32(DT["IM_MacId"].ToString());
                    oVALRALIN.RecordId__IM_RecId = Convert.ToInt32(DT["IM_RecId"].ToString());
                    oVALRALIN.UserId__IM_UserId = Convert.ToInt32(DT["IM_UserId"].ToString());
                    oVALRALIN.Type__IM_Type = DT["IM_Type"].ToString();

                    // The empty-string test is what skips a NULL order ID. In that case OrderId
                    // keeps its default and no exception is raised.
                    if (DT["IM_OrderId"].ToString() != "" && DT["IM_OrderId"] != null)
                    {
                        oVALRALIN.OrderId__IM_OrderId = Convert.ToInt64(DT["IM_OrderId"].ToString());
                    }

                    if (DT["IM_TaxTypeId"] != null && DT["IM_TaxTypeId"].ToString() != "")
                    {
                        oVALRALIN.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(DT["IM_TaxTypeId"].ToString());
                    }
                    if (DT["IM_InvoiceTypeId"] != null && DT["IM_InvoiceTypeId"].ToString() != "")
                    {
                        oVALRALIN.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(DT["IM_InvoiceTypeId"].ToString());
                    }

                    oVALRALIN.Prefix__IM_Prefix = DT["IM_Prefix"].ToString();
                    oVALRALIN.Suffix__IM_Suffix = DT["IM_Suffix"].ToString();
                    // InvNo has no guard, so the header row must carry a number here. A value
                    // outside the Int32 range raises OverflowException and leads to the null
                    // return.
                    oVALRALIN.InvNo__IM_InvNo = Convert.ToInt32(DT["IM_InvNo"].ToString());

                    // Dates are parsed from the reader's text form with the current culture. The
                    // value round-trips only if that culture can read the text that
                    // DateTime.ToString produced, and a NULL date leaves the property at its
                    // default.
                    if (DT["IM_Date"] != null && DT["IM_Date"].ToString() != "")
                    {
                        oVALRALIN.Date__IM_Date = Convert.ToDateTime(DT["IM_Date"].ToString());
                    }

                    oVALRALIN.InvoiceNumber__IM_InvoiceNo = DT["IM_InvoiceNo"].ToString();

                    if (DT["IM_EntryDate"] != null && DT["IM_EntryDate"].ToString() != "")
                    {
                        oVALRALIN.EntryDate__IM_EntryDate = Convert.ToDateTime(DT["IM_EntryDate"].ToString());
                    }

                    oVALRALIN.OrderNo__IM_OrderNo = DT["IM_OrderNo"].ToString();

                    if (DT["IM_OrderDate"] != null && DT["IM_OrderDate"].ToString() != "")
                    {
                        oVALRALIN.OrderDate__IM_OrderDate = Convert.ToDateTime(DT["IM_OrderDate"].ToString());
                    }

                    oVALRALIN.ChallanNo__IM_ChallanNo = DT["IM_ChallanNo"].ToString();

                    if (DT["IM_ChallanDate"] != null && DT["IM_ChallanDate"].ToString() != "")
                    {
                        oVALRALIN.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DT["IM_ChallanDate"].ToString());
                    }
                    oVALRALIN.LRNo__IM_LRNo = DT["IM_LRNo"].ToString();

                    if (DT["IM_LRDate"] != null && DT["IM_LRDate"].ToString() != "")
                    {
                        oVALRALIN.LRDate__IM_LRDate = Convert.ToDateTime(DT["IM_LRDate"].ToString());
                    }
                    oVALRALIN.CustRefNo__IM_CustRefNo = DT["IM_CustRefNo"].ToString();
                    oVALRALIN.OtherRef__IM_OtherRef = DT["IM_OtherRef"].ToString();
                    oVALRALIN.BaleNo__IM_BaleNo = DT["IM_BaleNo"].ToString();
                    // NoOfBale, the account IDs and the agent fields that follow are all unguarded
                    // integer conversions with the same NULL rule as the fields above.
                    oVALRALIN.NoOFBale__IM_NoOfBale = Convert.ToInt32(DT["IM_NoOfBale"].ToString());
                    oVALRALIN.CashCredit__IM_CashCredit = DT["IM_CashCredit"].ToString();
                    oVALRALIN.PartyId__IM_CPartyId = Convert.ToInt32(DT["IM_CPartyId"].ToString());
                    oVALRALIN.CustomerId__IM_CustId = Convert.ToInt32(DT["IM_CustId"].ToString());
                    oVALRALIN.CustName = DT["CustName"].ToString();
                    oVALRALIN.City = DT["City"].ToString();
                    oVALRALIN.CustomerAdd__IM_CustAdd = DT["IM_CustAdd"].ToString();
                    oVALRALIN.PartyId__IM_CPartyId = Convert.ToInt32(DT["IM_CPartyId"].ToString());
                    oVALRALIN.SuppId__IM_SuppId = Convert.ToInt32(DT["IM_SuppId"].ToString());
                    oVALRALIN.SalesAccId__IM_SalesAccId = Convert.ToInt32(DT["IM_SalesAccId"].ToString());

                    if (DT["IM_Tax1AccId"] != null && DT["IM_Tax1AccId"].ToString() != "")
                    {
                        oVALRALIN.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(DT["IM_Tax1AccId"].ToString());
                    }
                    if (DT["IM_Tax2AccId"] != null && DT["IM_Tax2AccId"].ToString() != "")
                    {
                        oVALRALIN.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(DT["IM_Tax2AccId"].ToString());
                    }

                    oVALRALIN.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DT["IM_SalesDrAccId"].ToString());
                    oVALRALIN.AgentId__IM_AgentId = Convert.ToInt32(DT["IM_AgentId"].ToString());
                    oVALRALIN.AgentName = DT["AgentName"].ToString();
                    oVALRALIN.SubAgentId__IM_SubAgentId = Convert.ToInt32(DT["IM_SubAgentId"].ToString());
                    oVALRALIN.HasteId__IM_HasteId = Convert.ToInt32(DT["IM_HasteId"].ToString());
                    oVALRALIN.HasteName = DT["HasteName"].ToString();
                    oVALRALIN.TransportName__IM_Transport = DT["IM_Transport"].ToString();
                    oVALRALIN.From__IM_From = DT["IM_From"].ToString();
                    oVALRALIN.To__IM_To = DT["IM_To"].ToString();
                    oVALRALIN.DeliveryAt__IM_DeliveryAt = DT["IM_DeliveryAt"].ToString();
                    oVALRALIN.Freight__IM_Freight = DT["IM_Freight"].ToString();
                    oVALRALIN.Weight__IM_Weight = DT["IM_Weight"].ToString();
                    oVALRALIN.Courier__IM_Courier = DT["IM_Courier"].ToString();
                    oVALRALIN.Insurance__IM_Insurance = DT["IM_Insurance"].ToString();
                    oVALRALIN.Rno__IM_RNo = DT["IM_Rno"].ToString();
                    oVALRALIN.Remarks1__IM_Remarks1 = DT["IM_Remarks1"].ToString();
                    oVALRALIN.Remarks2__IM_Remarks2 = DT["IM_Remarks2"].ToString();
                    oVALRALIN.Remarks3__IM_Remarks3 = DT["IM_Remarks3"].ToString();
                    oVALRALIN.Note1__IM_Note1 = DT["IM_Note1"].ToString();
                    oVALRALIN.Note2__IM_Note2 = DT["IM_Note2"].ToString();
                    oVALRALIN.Note3__IM_Note3 = DT["IM_Note3"].ToString();
                    oVALRALIN.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DT["IM_TotalAmt01"].ToString());
                    oVALRALIN.Charges01Desc__IM_Charges01Desc = DT["IM_Charges01Desc"].ToString();
                    // Percentage fields are kept as strings, not converted, so a NULL percentage
                    // becomes an empty string instead of throwing.
                    oVALRALIN.Charges01Perc__IM_Charges01Perc = DT["IM_Charges01Perc"].ToString();
                    oVALRALIN.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DT["IM_Charges01Amt"].ToString());

                    oVALRALIN.Charges02Desc__IM_Charges02Desc = DT["IM_Charges02Desc"].ToString();
                    oVALRALIN.Charges02Perc__IM_Charges02Perc = DT["IM_Charges02Perc"].ToString();
                    oVALRALIN.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DT["IM_Charges02Amt"].ToString());

                    oVALRALIN.Charges03Desc__IM_Charges03Desc = DT["IM_Charges03Desc"].ToString();
                    oVALRALIN.Charges03Perc__IM_Charges03Perc = DT["IM_Charges03Perc"].ToString();
                    oVALRALIN.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DT["IM_Charges03Amt"].ToString());

                    oVALRALIN.Charges04Desc__IM_Charges04Desc = DT["IM_Charges04Desc"].ToString();
                    oVALRALIN.Charges04Perc__IM_Charges04Perc = DT["IM_Charges04Perc"].ToString();
                    oVALRALIN.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DT["IM_Charges04Amt"].ToString());

                    oVALRALIN.Charges05Desc__IM_Charges05Desc = DT["IM_Charges05Desc"].ToString();
                    oVALRALIN.Charges05Perc__IM_Charges05Perc = DT["IM_Charges05Perc"].ToString();
                    oVALRALIN.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DT["IM_Charges05Amt"].ToString());
                    oVALRALIN.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DT["IM_TotalAmt02"].ToString());

                    oVALRALIN.Tax01Desc__IM_Tax01Desc = DT["IM_Tax01Desc"].ToString();
                    oVALRALIN.Tax01Perc__IM_Tax01Perc = DT["IM_Tax01Perc"].ToString();
                    oVALRALIN.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DT["IM_Tax01Amt"].ToString());
                    oVALRALIN.Tax02Desc__IM_Tax02Desc = DT["IM_Tax02Desc"].ToString();
                    oVALRALIN.Tax02Perc__IM_Tax02Perc = DT["IM_Tax02Perc"].ToString();
                    oVALRALIN.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DT["IM_Tax02Amt"].ToString());

                    oVALRALIN.Tax03Des__IM_Tax03Desc = DT["IM_Tax03Desc"].ToString();
                    oVALRALIN.Tax03Perc__IM_Tax03Perc = DT["IM_Tax03Perc"].ToString();
                    oVALRALIN.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DT["IM_Tax03Amt"].ToString());

                    oVALRALIN.Tax04Desc__IM_Tax04Desc = DT["IM_Tax04Desc"].ToString();
                    oVALRALIN.Tax04Perc__IM_Tax04Perc = DT["IM_Tax04Perc"].ToString();
                    oVALRALIN.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DT["IM_Tax04Amt"].ToString());

                    oVALRALIN.Tax05Desc__IM_Tax05Desc = DT["IM_Tax05Desc"].ToString();
                    oVALRALIN.Tax05Perc__IM_Tax05Perc = DT["IM_Tax05Perc"].ToString();
                    oVALRALIN.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DT["IM_Tax05Amt"].ToString());
                    oVALRALIN.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DT["IM_TotalAmt03"].ToString());

                    oVALRALIN.Charges06Desc__IM_Charges06Desc = DT["IM_Charges06Desc"].ToString();
                    oVALRALIN.Charges06Perc__IM_Charges06Perc = DT["IM_Charges06Perc"].ToString();
                    oVALRALIN.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DT["IM_Charges06Amt"].ToString());

                    oVALRALIN.Charges07Desc__IM_Charges07Desc = DT["IM_Charges07Desc"].ToString();
                    oVALRALIN.Charges07Perc__IM_Charges07Perc = DT["IM_Charges07Perc"].ToString();
                    oVALRALIN.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DT["IM_Charges07Amt"].ToString());

                    oVALRALIN.Charges08Desc__IM_Charges08Desc = DT["IM_Charges08Desc"].ToString();
                    oVALRALIN.Charges08Perc__IM_Charges08Perc = DT["IM_Charges08Perc"].ToString();
                    oVALRALIN.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DT["IM_Charges08Amt"].ToString());

                    oVALRALIN.Charges09Desc__IM_Charges09Desc = DT["IM_Charges09Desc"].ToString();
                    oVALRALIN.Charges09Perc__IM_Charges09Perc = DT["IM_Charges09Perc"].ToString();
                    oVALRALIN.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DT["IM_Charges09Amt"].ToString());

                    oVALRALIN.Charges10Desc__IM_Charges10Desc = DT["IM_Charges10Desc"].ToString();
                    oVALRALIN.Charges10Perc__IM_Charges10Perc = DT["IM_Charges10Perc"].ToString();
                    oVALRALIN.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DT["IM_Charges10Amt"].ToString());
                    // Each block of five charges or taxes is followed by its own running total
                    // column, TotalAmt01 to TotalAmt06. These are read as stored and are not
                    // recomputed here.
                    oVALRALIN.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DT["IM_TotalAmt04"].ToString());

                    oVALRALIN.tax06Desc__IM_Tax06Desc = DT["IM_Tax06Desc"].ToString();
                    oVALRALIN.Tax06Perc__IM_Tax06Perc = DT["IM_Tax06Perc"].ToString();
                    oVALRALIN.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DT["IM_Tax06Amt"].ToString());
                    oVALRALIN.tax07Desc__IM_Tax07Desc = DT["IM_Tax07Desc"].ToString();
                    oVALRALIN.Tax07Perc__IM_Tax07Perc = DT["IM_Tax07Perc"].ToString();
                    oVALRALIN.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DT["IM_Tax07Amt"].ToString());

                    oVALRALIN.tax08Desc__IM_Tax08Desc = DT["IM_Tax08Desc"].ToString();
                    oVALRALIN.Tax08Perc__IM_Tax08Perc = DT["IM_Tax08Perc"].ToString();
                    oVALRALIN.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DT["IM_Tax08Amt"].ToString());
                    oVALRALIN.tax09Desc__IM_Tax09Desc = DT["IM_Tax09Desc"].ToString();
                    oVALRALIN.Tax09Perc__IM_Tax09Perc = DT["IM_Tax09Perc"].ToString();
                    oVALRALIN.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DT["IM_Tax09Amt"].ToString());

                    oVALRALIN.tax10Desc__IM_Tax10Desc = DT["IM_Tax10Desc"].ToString();
                    oVALRALIN.Tax10Perc__IM_Tax10Perc = DT["IM_Tax10Perc"].ToString();
                    oVALRALIN.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DT["IM_Tax10Amt"].ToString());
                    oVALRALIN.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DT["IM_TotalAmt05"].ToString());

                    oVALRALIN.Charges11Desc__IM_Charges11Desc = DT["IM_Charges11Desc"].ToString();
                    oVALRALIN.Charges11Perc__IM_Charges11Perc = DT["IM_Charges11Perc"].ToString();
                    oVALRALIN.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DT["IM_Charges11Amt"].ToString());

                    oVALRALIN.Charges12Desc__IM_Charges12Desc = DT["IM_Charges12Desc"].ToString();
                    oVALRALIN.Charges12Perc__IM_Charges12Perc = DT["IM_Charges12Perc"].ToString();
                    oVALRALIN.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DT["IM_Charges12Amt"].ToString());

                    oVALRALIN.Charges13Desc__IM_Charges13Desc = DT["IM_Charges13Desc"].ToString();
                    oVALRALIN.Charges13Perc__IM_Charges13Perc = DT["IM_Charges13Perc"].ToString();
                    oVALRALIN.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DT["IM_Charges13Amt"].ToString());

                    oVALRALIN.Charges14Desc__IM_Charges14Desc = DT["IM_Charges14Desc"].ToString();
                    oVALRALIN.Charges14Perc__IM_Charges14Perc = DT["IM_Charges14Perc"].ToString();
                    oVALRALIN.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DT["IM_Charges14Amt"].ToString());

                    oVALRALIN.Charges15Desc__IM_Charges15Desc = DT["IM_Charges15Desc"].ToString();
                    oVALRALIN.Charges15Perc__IM_Charges15Perc = DT["IM_Charges15Perc"].ToString();
                    oVALRALIN.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DT["IM_Charges15Amt"].ToString());
                    oVALRALIN.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DT["IM_TotalAmt06"].ToString());
                    oVALRALIN.RoundOff__IM_RndOff = Convert.ToDouble(DT["IM_RndOff"].ToString());
                    // BillAmt must be assigned before the PendingAmount line below. Moving that
                    // line above this one would make the subtraction use the default bill amount.
                    oVALRALIN.BillAmt__IM_BillAmt = Convert.ToDouble(DT["IM_BillAmt"].ToString());
                    // The Mtrs guard covers a challan with no transaction rows, where the SUM
                    // subquery yields NULL.
                    if (DT["Mtrs"] != null && DT["Mtrs"].ToString() != "")
                    {
                        oVALRALIN.TotalQty = Convert.ToDouble(DT["Mtrs"].ToString());
                    }
                    // Uses the Id and Prefix already copied from this row, so those two
                    // assignments must stay above this call. The call runs once per returned row
                    // while the reader is still open.
                    oVALRALIN.RcvdQty = Read_RcvdMTrs(oVALRALIN.Id__IM_Id, oVALRALIN.Prefix__IM_Prefix);
                    // ReceivedAmount is not assigned in this method, so the difference uses
                    // whatever value oVALRALIN holds at this point. For example, BillAmt 1180 with
                    // ReceivedAmount 0 gives PendingAmount 1180.
                    oVALRALIN.PendingAmount = oVALRALIN.BillAmt__IM_BillAmt - oVALRALIN.ReceivedAmount;
                    oVALRALIN.AddInStock__IM_AddInStock = DT["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64 to match the long type of the challan ID, and it
                    // is unguarded like the other integer columns.
                    oVALRALIN.VoucherId__IM_VoucherId = Convert.ToInt64(DT["IM_VoucherId"].ToString());
                    oVALRALIN.PymtDays__IM_PymtDays = Convert.ToInt32(DT["IM_PymtDays"].ToString());
                    oVALRALIN.PaymentRemarks__IM_PaymentRemarks = DT["IM_PaymentRemarks"].ToString();

                    // The challan ID list is copied as raw text with no parsing, so its format is
                    // whatever the column holds.
                    if (DT["IM_ChallanIds"] != null && DT["IM_ChallanIds"].ToString() != "")
                    {
                        oVALRALIN.ChallanId__IM_ChallanIds = DT["IM_ChallanIds"].ToString();
                    }

                    oVALRALIN.Paid__IM_Paid = DT["IM_Paid"].ToString();
                    oVALRALIN.Cleared__IM_Cleared = DT["IM_Cleared"].ToString(); 

                    // Same NULL handling as the order ID. A missing discount percentage leaves
                    // DiscPer at its default.
                    if (DT["IM_DiscPer"].ToString() != "" && DT["IM_DiscPer"] != null)
                    {
                        oVALRALIN.DiscPer__IM_DiscPer = Convert.ToDouble(DT["IM_DiscPer"].ToString());
                    }
                }

                // The header reader is closed before the transaction rows are loaded. MySql.Data
                // allows only one open reader per connection, so any later command on that
                // connection needs this step first.
                DT.Close();

                // This runs even when no header row matched, using the caller's Id. Because the
                // object is passed by ref, the callee may replace it, and the method returns
                // whatever oVALRALIN refers to afterwards.
                Read_Transaction_Data_Invoice_VALRALIN(ref oVALRALIN, Id);

                return oVALRALIN;
            }
            catch (Exception ex)
            {
                // The reader may already be closed if the exception came from the transaction load
                // after the Close above, so it is closed here only when still open.
                if (DT != null && !DT.IsClosed)
                {
                    DT.Close();
                }
                // For example, a parse failure produces text such as "Err ~ PChallanDL ~
                // Read_Challan_VALRALIN()  :   " followed by the exception message and its source.
                // GetType gives the runtime class name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                
                // The message box blocks until the user dismisses it, and only then is the log
                // entry written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure signal here. It is distinct from the default-filled object
                // returned when no header row matches.
                return null;
            }
      }
    }

}
