/*
 * Builds a filtered MySQL query over challan master rows, runs it, and turns each result row into
 * a Challan object. The master row is inner-joined to customer, agent, haste and sales account
 * names, to the customer's city, and to its summed transaction meters. The received meters are
 * then left-joined from invoice transactions. Filters come from an InvoiceFilter: some are
 * appended as literal SQL text, others as MySqlParameters collected in a list and bound just
 * before execution. The method uses the connection field cn from objCmp, and LogMessage and
 * oGlobal for error reporting. Any exception ends in a message box, a log entry and a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Global Variable
        #endregion
        #region Read Invoice list WELNEFEN
        /// <summary>
        /// Returns every challan dated within the filter's range that passes the optional filters,
        /// ordered by prefix and invoice number. On success the list may be empty, but it is never
        /// null; null signals that an exception was caught, so callers must tell the two apart.
        /// </summary>
        public List<Challan> ReadAll_ChallanList_WELNEFEN(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the finally block can still close the reader when
            // building the query or reading a row throws.
            MySqlDataReader dtrd = null;
            try
            {

                // Opens the reader connection through objCmp with argument 0 and stores it in the
                // class field cn, which the command below runs on.
                cn = objCmp.ConnectForReader(0);
                List<Challan> lstChallan = new List<Challan>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                string strAll = "";
                // Both bounds are formatted as yyyy-MM-dd text so they compare cleanly with
                // date(M.IM_Date) further down.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The inner query is wrapped as derived table A, so the received-quantity join
                // added at the end can attach to the already filtered rows.
                strAll += "SELECT * FROM ( select M.*,tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName,F.AM_AccName SalesName  ";
                // These comma joins are inner joins, so a challan is dropped if its customer,
                // agent, haste or sales account, or its customer detail row, has no match. Several
                // account_detail rows for one customer give one output row each.
                strAll += "  from challan_master M, account_master A, account_master B,account_detail C,account_master E,account_master F, ";
                // Derived table tb sums IT_Mtrs per challan id. Because it is inner-joined on
                // tb.IT_Id = M.IM_Id, challans without any transaction rows never appear.
                strAll += " (select sum(IT_Mtrs) InvQty,IT_Id from challan_transaction group by IT_Id) tb ";
                strAll += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId and F.AM_AccId = M.IM_SalesAccId   and E.AM_AccId = M.IM_HasteId and tb.IT_Id = M.IM_Id ";
               
                // The year restriction is added only when the requested range lies fully inside
                // the company's period. A range reaching before Company.FromDate or after
                // Company.ToDate searches across all years.
                if((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    strAll += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                // BETWEEN includes both ends, and date() drops the time part, so a challan entered
                // late in the day on ToDate still matches.
                strAll += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                // The same CustId value filters either the customer column or the agent column,
                // depending on FilterAccType. Any other account type adds no account filter at
                // all.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    // A CustId of 0 means no customer restriction.
                    if (ObjInvoiceFilter.CustId != 0)
                        strAll += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    // A CustId of 0 means no agent restriction.
                    if (ObjInvoiceFilter.CustId != 0)
                        strAll += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                }
                // A HasteId of 0 means no haste restriction.
                if (ObjInvoiceFilter.HasteId != 0)
                    strAll += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                // The range is applied whenever InvoiceNo is non-empty. Its bounds come from
                // strStartNum and strEndNum rather than from InvoiceNo itself, and BETWEEN
                // includes both of them.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strAll += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // The order number is matched anywhere in the column because it is wrapped in % on
                // both sides. For example, "45" matches "PO-1450".
                if ((ObjInvoiceFilter.OrderNo != null) && (ObjInvoiceFilter.OrderNo.ToString() != ""))
                {
                    strAll += " and M.IM_OrderNo like @OrderNo";
                    lstParams.Add(new MySqlParameter("@OrderNo", "%" + ObjInvoiceFilter.OrderNo + "%"));
                }
                // The literal text "null" is a sentinel here and below: it selects rows whose
                // field holds a single space, while any other non-empty value is an exact,
                // parameterised match.
                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City.ToString() != ""))
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strAll += " and C.AD_City = ' ' ";
                    }
                    else
                    {
                        strAll += " and C.AD_City= @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // Same sentinel rule as the city filter, except that a real LR number is a prefix
                // match. For example, "LR1" matches "LR1" and "LR12" but not "XLR1".
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != ""))
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strAll += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        strAll += " and M.IM_LRNo like @LRNo";
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                // Transport name uses the "null" sentinel and otherwise needs an exact match.
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName != ""))
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strAll += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strAll += " and M.IM_Transport = @Transport";
                        lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName));
                    }
                }
                // Delivery place uses the "null" sentinel and otherwise needs an exact match.
                if ((ObjInvoiceFilter.DeliveryAt != null) && (ObjInvoiceFilter.DeliveryAt != ""))
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strAll += " and M.IM_DeliveryAt  = ' ' ";
                    }
                    else
                    {
                        strAll += " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }
                // A value of -1 disables each amount bound. Both bounds are inclusive, so
                // AmountFrom 500 with AmountTo 500 keeps only bills of exactly 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    strAll += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                if (ObjInvoiceFilter.AmountTo != -1)
                    strAll += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                // Cash/credit is checked against empty first and null second. Only a non-empty
                // value adds the equality filter.
                if ((ObjInvoiceFilter.CashCredit != "") && (ObjInvoiceFilter.CashCredit != null))
                {
                    strAll += " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // "Y" keeps challans marked received. Any other non-empty value keeps the rest,
                // but rows whose IM_RcvdChallan is NULL are also excluded, since NULL != 'Y' is
                // not true in SQL.
                if ((ObjInvoiceFilter.ChallanRcvd != null) && (ObjInvoiceFilter.ChallanRcvd.ToString() != ""))
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        strAll += " and M.IM_RcvdChallan = 'Y'";
                    else
                        strAll += " and M.IM_RcvdChallan != 'Y'";
                }

                // A SalesId of 0 or less means no sales account restriction. The id is compared as
                // quoted text and MySQL converts it for the comparison.
                if (ObjInvoiceFilter.SalesId > 0)
                    strAll += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";

                // A UserId of 0 or less means no user restriction.
                if (ObjInvoiceFilter.UserId > 0)
                    strAll += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                // This ordering sits inside the derived table and does not decide the final order.
                // The outer ORDER BY added after the join is what sorts the returned rows.
                strAll += " Order by M.IM_Prefix, M.IM_InvoiceNo";


                // The left join keeps every filtered challan. Challans with no invoice_transaction
                // rows get a NULL RcvdQty, which the row mapping treats as absent.
                strAll += "  )   A LEFT JOIN  ";
                // Sums IT_Mtrs per IT_OrderId from invoice_transaction and matches them to the
                // challan id. The summed column becomes RcvdQty in the outer SELECT *.
                strAll += "  (select sum(IT_Mtrs) RcvdQty,It_OrderId from invoice_transaction group by IT_OrderId )B on A.IM_Id = B.It_OrderId ";
                strAll += " Order by A.IM_Prefix, A.IM_InvoiceNo";


                // Only the values collected in lstParams are bound. Ids, amounts, dates and the
                // year are already inside the SQL text.
                MySqlCommand cmd = new MySqlCommand(strAll, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());
                dtrd = cmd.ExecuteReader();
                // Each row produces exactly one Challan. Columns are read by name, so the aliases
                // CustName, AgentName, City, HasteName, SalesName, InvQty and RcvdQty must stay as
                // they are in the query.
                while (dtrd.Read())
                {
                    Challan objchall = new Challan();

                    // Unguarded numeric columns go through ToString and then Convert. A database
                    // NULL becomes "" and makes the conversion throw, which aborts the whole read
                    // and returns null instead of a partial list.
                    objchall.Id__IM_Id = Convert.ToInt64(dtrd["IM_Id"].ToString());
                    objchall.MacId__IM_MacId = Convert.ToInt32(dtrd["IM_MacId"].ToString());
                    objchall.RecordId__IM_RecId = Convert.ToInt32(dtrd["IM_RecId"].ToString());
                    objchall.UserId__IM_UserId = Convert.ToInt32(dtrd["IM_UserId"].ToString());
                    objchall.Type__IM_Type = dtrd["IM_Type"].ToString();
                    // Guarded columns skip the assignment when empty, leaving the property at
                    // whatever value a new Challan starts with.
                    if ((dtrd["IM_TaxTypeId"] != null) && (dtrd["IM_TaxTypeId"].ToString() != ""))
                        objchall.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtrd["IM_TaxTypeId"].ToString());
                    if ((dtrd["IM_InvoiceTypeId"] != null) && (dtrd["IM_InvoiceTypeId"].ToString() != ""))
                        objchall.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dtrd["IM_InvoiceTypeId"].ToString());
                    objchall.Prefix__IM_Prefix = dtrd["IM_Prefix"].ToString();
                    objchall.Suffix__IM_Suffix = dtrd["IM_Suffix"].ToString();
                    objchall.InvNo__IM_InvNo = Convert.ToInt32(dtrd["IM_InvNo"].ToString());
                    // Dates are parsed from their string form, so the parse uses the current
                    // culture's date format.
                    if ((dtrd["IM_Date"] != null) && (dtrd["IM_Date"].ToString() != ""))
                        objchall.Date__IM_Date = Convert.ToDateTime(dtrd["IM_Date"].ToString());
                    objchall.InvoiceNumber__IM_InvoiceNo = dtrd["IM_InvoiceNo"].ToString();
                    if ((dtrd["IM_EntryDate"] != null) && (dtrd["IM_EntryDate"].ToString() != ""))
                        objchall.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrd["IM_EntryDate"].ToString());
                    objchall.OrderNo__IM_OrderNo = dtrd["IM_OrderNo"].ToString();
                    objchall.ChallanNo__IM_ChallanNo = dtrd["IM_ChallanNo"].ToString();
                    if ((dtrd["IM_ChallanDate"] != null) && (dtrd["IM_ChallanDate"].ToString() != ""))
                        objchall.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrd["IM_ChallanDate"].ToString());
                    objchall.LRNo__IM_LRNo = dtrd["IM_LRNo"].ToString();
                    if ((dtrd["IM_LRDate"] != null) && (dtrd["IM_LRDate"].ToString() != ""))
                        objchall.LRDate__IM_LRDate = Convert.ToDateTime(dtrd["IM_LRDate"].ToString());
                    objchall.CustRefNo__IM_CustRefNo = dtrd["IM_CustRefNo"].ToString();
                    objchall.OtherRef__IM_OtherRef = dtrd["IM_OtherRef"].ToString();
                    objchall.BaleNo__IM_BaleNo = dtrd["IM_BaleNo"].ToString();
                    // Bale count uses Int32.Parse, which also throws on an empty value, just as
                    // the Convert calls do.
                    objchall.NoOFBale__IM_NoOfBale = Int32.Parse(dtrd["IM_NoOfBale"].ToString());
                    objchall.CashCredit__IM_CashCredit = dtrd["IM_CashCredit"].ToString();
                    objchall.PartyId__IM_CPartyId = Convert.ToInt32(dtrd["IM_CPartyId"].ToString());
                    objchall.CustomerAdd__IM_CustAdd = dtrd["IM_CustAdd"].ToString();
                    objchall.CustomerId__IM_CustId = Int32.Parse(dtrd["IM_CustId"].ToString());
                    // Customer name, city and sales name come from the joined account_master and
                    // account_detail rows, not from challan_master.
                    objchall.CustName = dtrd["CustName"].ToString();
                    objchall.City = dtrd["City"].ToString();
                    objchall.SalesAccName = dtrd["SalesName"].ToString();

                    objchall.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrd["IM_SPartyId"].ToString());
                    objchall.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrd["IM_SalesAccId"].ToString());
                    if ((dtrd["IM_Tax1AccId"] != null) && (dtrd["IM_Tax1AccId"].ToString() != ""))
                        objchall.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dtrd["IM_Tax1AccId"].ToString());
                    if ((dtrd["IM_Tax2AccId"] != null) && (dtrd["IM_Tax2AccId"].ToString() != ""))
                        objchall.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dtrd["IM_Tax2AccId"].ToString());
                    objchall.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrd["IM_SalesDrAccId"].ToString());
                    objchall.AgentId__IM_AgentId = Convert.ToInt32(dtrd["IM_AgentId"].ToString());
                    // Agent name comes from the account_master join on IM_AgentId.
                    objchall.AgentName = dtrd["AgentName"].ToString();
                    objchall.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrd["IM_SubAgentId"].ToString());
                    objchall.HasteId__IM_HasteId = Convert.ToInt32(dtrd["IM_HasteId"].ToString());
                    // Haste name comes from the account_master join on IM_HasteId.
                    objchall.HasteName = dtrd["HasteName"].ToString();
                    objchall.TransportName__IM_Transport = dtrd["IM_Transport"].ToString();
                    objchall.From__IM_From = dtrd["IM_From"].ToString();
                    objchall.To__IM_To = dtrd["IM_To"].ToString();
                    objchall.DeliveryAt__IM_DeliveryAt = dtrd["IM_DeliveryAt"].ToString();
                    objchall.Freight__IM_Freight = dtrd["IM_Freight"].ToString();
                    objchall.Weight__IM_Weight = dtrd["IM_Weight"].ToString();
                    objchall.Courier__IM_Courier = dtrd["IM_Courier"].ToString();
                    objchall.Insurance__IM_Insurance = dtrd["IM_Insurance"].ToString();
                    objchall.Rno__IM_RNo = dtrd["IM_Rno"].ToString();
                    objchall.Remarks1__IM_Remarks1 = dtrd["IM_Remarks1"].ToString();
                    objchall.Remarks2__IM_Remarks2 = dtrd["IM_Remarks2"].ToString();
                    objchall.Remarks3__IM_Remarks3 = dtrd["IM_Remarks3"].ToString();
                    objchall.Note1__IM_Note1 = dtrd["IM_Note1"].ToString();
                    objchall.Note2__IM_Note2 = dtrd["IM_Note2"].ToString();
                    objchall.Note3__IM_Note3 = dtrd["IM_Note3"].ToString();

                    // The charge, tax and total blocks follow a fixed pattern. Descriptions and
                    // percentages stay as text, and amounts become doubles, which throw if the
                    // column is NULL.
                    objchall.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrd["IM_TotalAmt01"].ToString());
                    objchall.Charges01Desc__IM_Charges01Desc = dtrd["IM_Charges01Desc"].ToString();
                    objchall.Charges01Perc__IM_Charges01Perc = dtrd["IM_Charges01Perc"].ToString();
                    objchall.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrd["IM_Charges01Amt"].ToString());
                    objchall.Charges02Desc__IM_Charges02Desc = dtrd["IM_Charges02Desc"].ToString();
                    objchall.Charges02Perc__IM_Charges02Perc = dtrd["IM_Charges02Perc"].ToString();
                    objchall.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrd["IM_Charges02Amt"].ToString());
                    objchall.Charges03Desc__IM_Charges03Desc = dtrd["IM_Charges03Desc"].ToString();
                    objchall.Charges03Perc__IM_Charges03Perc = dtrd["IM_Charges03Perc"].ToString();
                    objchall.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrd["IM_Charges03Amt"].ToString());
                    objchall.Charges04Desc__IM_Charges04Desc = dtrd["IM_Charges04Desc"].ToString();
                    objchall.Charges04Perc__IM_Charges04Perc = dtrd["IM_Charges04Perc"].ToString();
                    objchall.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrd["IM_Charges04Amt"].ToString());
                    objchall.Charges05Desc__IM_Charges05Desc = dtrd["IM_Charges05Desc"].ToString();
                    objchall.Charges05Perc__IM_Charges05Perc = dtrd["IM_Charges05Perc"].ToString();
                    objchall.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrd["IM_Charges05Amt"].ToString());
                    objchall.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrd["IM_TotalAmt02"].ToString());
                    objchall.Tax01Desc__IM_Tax01Desc = dtrd["IM_Tax01Desc"].ToString();
                    objchall.Tax01Perc__IM_Tax01Perc = dtrd["IM_Tax01Perc"].ToString();
                    objchall.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrd["IM_Tax01Amt"].ToString());
                    objchall.Tax02Desc__IM_Tax02Desc = dtrd["IM_Tax02Desc"].ToString();
                    objchall.Tax02Perc__IM_Tax02Perc = dtrd["IM_Tax02Perc"].ToString();
                    objchall.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrd["IM_Tax02Amt"].ToString());
                    objchall.Tax03Des__IM_Tax03Desc = dtrd["IM_Tax03Desc"].ToString();
                    objchall.Tax03Perc__IM_Tax03Perc = dtrd["IM_Tax03Perc"].ToString();
                    objchall.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrd["IM_Tax03Amt"].ToString());
                    objchall.Tax04Desc__IM_Tax04Desc = dtrd["IM_Tax04Desc"].ToString();
                    objchall.Tax04Perc__IM_Tax04Perc = dtrd["IM_Tax04Perc"].ToString();
                    objchall.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrd["IM_Tax04Amt"].ToString());
                    objchall.Tax05Desc__IM_Tax05Desc = dtrd["IM_Tax05Desc"].ToString();
                    objchall.Tax05Perc__IM_Tax05Perc = dtrd["IM_Tax05Perc"].ToString();
                    objchall.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrd["IM_Tax05Amt"].ToString());
                    objchall.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrd["IM_TotalAmt03"].ToString());

                    objchall.Charges06Desc__IM_Charges06Desc = dtrd["IM_Charges06Desc"].ToString();
                    objchall.Charges06Perc__IM_Charges06Perc = dtrd["IM_Charges06Perc"].ToString();
                    objchall.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrd["IM_Charges06Amt"].ToString());
                    objchall.Charges07Desc__IM_Charges07Desc = dtrd["IM_Charges07Desc"].ToString();
                    objchall.Charges07Perc__IM_Charges07Perc = dtrd["IM_Charges07Perc"].ToString();
                    objchall.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrd["IM_Charges07Amt"].ToString());
                    objchall.Charges08Desc__IM_Charges08Desc = dtrd["IM_Charges08Desc"].ToString();
                    objchall.Charges08Perc__IM_Charges08Perc = dtrd["IM_Charges08Perc"].ToString();
                    objchall.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrd["IM_Charges08Amt"].ToString());
                    objchall.Charges09Desc__IM_Charges09Desc = dtrd["IM_Charges09Desc"].ToString();
                    objchall.Charges09Perc__IM_Charges09Perc = dtrd["IM_Charges09Perc"].ToString();
                    objchall.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrd["IM_Charges09Amt"].ToString());
                    objchall.Charges10Desc__IM_Charges10Desc = dtrd["IM_Charges10Desc"].ToString();
                    objchall.Charges10Perc__IM_Charges10Perc = dtrd["IM_Charges10Perc"].ToString();
                    objchall.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrd["IM_Charges10Amt"].ToString());
                    objchall.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrd["IM_TotalAmt04"].ToString());
                    objchall.tax06Desc__IM_Tax06Desc = dtrd["IM_Tax06Desc"].ToString();
                    objchall.Tax06Perc__IM_Tax06Perc = dtrd["IM_Tax06Perc"].ToString();
                    objchall.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrd["IM_Tax06Amt"].ToString());
                    objchall.tax07Desc__IM_Tax07Desc = dtrd["IM_Tax07Desc"].ToString();
                    objchall.Tax07Perc__IM_Tax07Perc = dtrd["IM_Tax07Perc"].ToString();
                    objchall.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrd["IM_Tax07Amt"].ToString());
                    objchall.tax08Desc__IM_Tax08Desc = dtrd["IM_Tax08Desc"].ToString();
                    objchall.Tax08Perc__IM_Tax08Perc = dtrd["IM_Tax08Perc"].ToString();
                    objchall.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrd["IM_Tax08Amt"].ToString());
                    objchall.tax09Desc__IM_Tax09Desc = dtrd["IM_Tax09Desc"].ToString();
                    objchall.Tax09Perc__IM_Tax09Perc = dtrd["IM_Tax09Perc"].ToString();
                    objchall.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrd["IM_Tax09Amt"].ToString());
                    objchall.tax10Desc__IM_Tax10Desc = dtrd["IM_Tax10Desc"].ToString();
                    objchall.Tax10Perc__IM_Tax10Perc = dtrd["IM_Tax10Perc"].ToString();
                    objchall.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrd["IM_Tax10Amt"].ToString());
                    objchall.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrd["IM_TotalAmt05"].ToString());

                    objchall.Charges11Desc__IM_Charges11Desc = dtrd["IM_Charges11Desc"].ToString();
                    objchall.Charges11Perc__IM_Charges11Perc = dtrd["IM_Charges11Perc"].ToString();
                    objchall.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrd["IM_Charges11Amt"].ToString());
                    objchall.Charges12Desc__IM_Charges12Desc = dtrd["IM_Charges12Desc"].ToString();
                    objchall.Charges12Perc__IM_Charges12Perc = dtrd["IM_Charges12Perc"].ToString();
                    objchall.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrd["IM_Charges12Amt"].ToString());
                    objchall.Charges13Desc__IM_Charges13Desc = dtrd["IM_Charges13Desc"].ToString();
                    objchall.Charges13Perc__IM_Charges13Perc = dtrd["IM_Charges13Perc"].ToString();
                    objchall.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrd["IM_Charges13Amt"].ToString());
                    objchall.Charges14Desc__IM_Charges14Desc = dtrd["IM_Charges14Desc"].ToString();
                    objchall.Charges14Perc__IM_Charges14Perc = dtrd["IM_Charges14Perc"].ToString();
                    objchall.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrd["IM_Charges14Amt"].ToString());
                    objchall.Charges15Desc__IM_Charges15Desc = dtrd["IM_Charges15Desc"].ToString();
                    objchall.Charges15Perc__IM_Charges15Perc = dtrd["IM_Charges15Perc"].ToString();
                    objchall.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrd["IM_Charges15Amt"].ToString());
                    objchall.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrd["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read like the other amounts, with no guard for
                    // empty values.
                    objchall.RoundOff__IM_RndOff = Convert.ToDouble(dtrd["IM_RndOff"].ToString());

                    objchall.BillAmt__IM_BillAmt = Convert.ToDouble(dtrd["IM_BillAmt"].ToString());

                    objchall.PendingAmount = objchall.BillAmt__IM_BillAmt - objchall.ReceivedAmount;

                    objchall.AddInStock__IM_AddInStock = dtrd["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like the challan id.
                    objchall.VoucherId__IM_VoucherId = Convert.ToInt64(dtrd["IM_VoucherId"].ToString());
                    objchall.PymtDays__IM_PymtDays = Convert.ToInt32(dtrd["IM_PymtDays"].ToString());
                    objchall.PaymentRemarks__IM_PaymentRemarks = dtrd["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is empty, ChallanId__IM_ChallanIds keeps its initial
                    // value.
                    if ((dtrd["IM_ChallanIds"] != null) && (dtrd["IM_ChallanIds"].ToString() != ""))
                        objchall.ChallanId__IM_ChallanIds = dtrd["IM_ChallanIds"].ToString();
                    objchall.Paid__IM_Paid = dtrd["IM_Paid"].ToString();
                    objchall.Cleared__IM_Cleared = dtrd["IM_Cleared"].ToString();
                    objchall.RcvdChallan__IM_RcvdChallan = dtrd["IM_RcvdChallan"].ToString();
                    // InvQty comes from derived table tb. It is guarded the same way as the
                    // optional columns, so an empty value leaves the default.
                    if ((dtrd["InvQty"] != null) && (dtrd["InvQty"].ToString() != ""))
                        objchall.InvQty = Convert.ToDouble(dtrd["InvQty"].ToString());

                    // RcvdQty is empty whenever the left join found no invoice_transaction rows.
                    // It then stays at its initial value.
                    if ((dtrd["RcvdQty"] != null) && (dtrd["RcvdQty"].ToString() != ""))
                        objchall.RcvdQty = Convert.ToDouble(dtrd["RcvdQty"].ToString());

                    // PendingAmount ends up as the quantity still to be received. For example,
                    // InvQty 120 and RcvdQty 45 give 75, and InvQty 120 with no received rows
                    // gives 120 minus the initial RcvdQty.
                    objchall.PendingAmount = objchall.InvQty - objchall.RcvdQty;
  
                    lstChallan.Add(objchall);



                }
                // Closing here releases the connection's reader before the list returns. The
                // finally block checks IsClosed, so it does not close twice.
                dtrd.Close();
                return lstChallan;
            }
            catch (Exception ex)
            {
                // Produces text shaped like "Err ~ ChallanDL ~  ReadAll_ChallanList_WELNEFEN()  :
                // message Source : source", using the runtime type and method names.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log write below waits until the user dismisses
                // it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed, as distinct from an empty list, which
                // means nothing matched.
                return null;
            }
            finally
            {
                // Runs on both the success and the failure path. The reader stays null if the
                // failure came before ExecuteReader.
                if (dtrd != null && !dtrd.IsClosed)
                    dtrd.Close();
            }
        }
        #endregion

    }
}
