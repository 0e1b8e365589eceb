/*
 * Builds and runs one MySQL query that lists purchase orders matching the fields of an
 * InvoiceFilter, then turns each result row into a Defination.Order. The query starts from a fixed
 * join of order_master with the customer, sales and haste accounts, the customer's account_detail
 * row and per-order line totals. Each filter field either adds another condition to the WHERE text
 * or is skipped, and its value goes in either as a parameter or as inline text. The filtered
 * orders are wrapped as IM1 and left-joined to received-piece sums and manual-clear counts before
 * ordering. Any exception closes the reader, shows and logs the message, and yields null instead
 * of a list.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using IxveRix.Defination;
using LorraTor;
using System.Reflection;
using Weldano;
using System.Data.Common;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        /// <summary>
        /// To Read All the Purchase Order
        /// </summary>
        /// <param name="ObjInvoiceFilter">Order filter contains all the parameter from the 
        /// Order listing form</param>
        public List<Defination.Order> ReadAll_PurchaseOrderList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the class field cn, and the command built below runs
                // on that field.
                cn = objCmp.ConnectForReader();
                // Holds one Order per result row and is returned as is, so an empty list means the
                // query ran but nothing matched, unlike the null returned on error.
                List<Defination.Order> oOrderAll = new List<Defination.Order>();
                string strsql = "";
                // Collects named parameters as conditions are added; each name is added at most
                // once, because every pair of branches that add the same name exclude each other.
                List<MySqlParameter> oParams = new List<MySqlParameter>();

                // Only the calendar day is kept, in the yyyy-MM-dd form MySQL reads as a date
                // literal. Because the SQL also compares date(M.IM_Date), both ends are whole days
                // and inclusive, so a ToDate carrying an 18:30 time still takes every order of
                // that day.
                string StartFromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string startTodate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // M.* and tb.* bring in the order_master columns and the per-order totals. The
                // loop reads the aliases CustName, SalesAccName, City and HasteName by these
                // names, so renaming an alias here means changing those reader lookups too.
                strsql += "select * from  ( select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  ";
                strsql += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // Sums pieces and metres over all order_transaction lines for each order id; since
                // this is an inner join, an order without any transaction line drops out of the
                // list.
                strsql += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(IT_Mtrs) TotalMtrs from order_transaction T group by T.IT_Id) tb ";
                // All joins here are inner, so an order is listed only when its customer, sales
                // account, haste account and the customer's account_detail row all exist. Every
                // later condition begins with "and" so that it extends this WHERE clause.
                strsql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

                //----------------filter records according to the condition from order filter class----------------
                //Customer Id
                if (ObjInvoiceFilter.CustId != 0)
                {
                    // Any non-zero customer id filters, and the id is written into the SQL as
                    // number text.
                    strsql = strsql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                //User Id
                if (ObjInvoiceFilter.UserId > 0)
                {
                    // Only positive user ids filter; zero or a negative id means all users.
                    strsql = strsql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                //InvoiceNo
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // Inclusive invoice-number range taken from strStartNum and strEndNum, not
                    // from InvoiceNo itself; a null bound is sent as an empty string.
                    strsql = strsql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    oParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    oParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                //Order No
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    // The word null, in any letter case, asks for orders whose order number is
                    // empty. The caller's filter object also has its LRNo reset to empty, so a
                    // second call with the same filter applies no order-number condition at all.
                    ObjInvoiceFilter.LRNo = "";
                    strsql = strsql + " and M.IM_OrderNo = '" + ObjInvoiceFilter.LRNo + "'";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // Prefix match: a value of A12 matches the order numbers A12 and A123 but not
                    // XA12.
                    strsql = strsql + " and M.IM_OrderNo like CONCAT(@OrderNo, '%')";
                    oParams.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.LRNo));
                }

                //City
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    // As with the order number, the text null selects rows with an empty city,
                    // while any other non-empty text must match the city exactly.
                    strsql += " and C.AD_City = ''";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    strsql = strsql + " and C.AD_City = @City";
                    oParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                }

                //Delivery At
                if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                {
                    // The same null-versus-value rule applies to the delivery place here and to
                    // the transport name below.
                    strsql += " and M.IM_DeliveryAt = '' ";
                }
                else if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    strsql = strsql + " and M.IM_DeliveryAt = @DeliveryAt";
                    oParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                }

                //Transport
                if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                {
                    strsql += " and M.IM_Transport = '' ";
                }
                else if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strsql = strsql + " and M.IM_Transport = @Transport";
                    oParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName));
                }

                //Bill Amount From
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    // -1 means no lower bound. Both bounds are inclusive, so AmountFrom 1000 with
                    // AmountTo -1 keeps every bill of 1000 or more.
                    strsql = strsql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                }

                //Bill Amount To
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    // With both bounds set, for example 1000 and 5000, the pair acts like BETWEEN;
                    // a From above the To matches nothing.
                    strsql = strsql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

                }
                //Cleared or not
                if (ObjInvoiceFilter.Flag != "")
                {
                    // An empty Flag adds no cleared condition. Any other value except T, such as
                    // F, keeps rows whose IM_Cleared is not T; rows where IM_Cleared is NULL fail
                    // that comparison and drop out.
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        strsql += " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        strsql = strsql + " and M.IM_Cleared = '" + ObjInvoiceFilter.Flag + "'";
                    }
                }
                //Is CurrentYear
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // A LastYearFlag of T widens the date test. Any other non-null value gives the
                    // same SQL as the null case in the outer else branch.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {

                        // Opens a parenthesis that both month branches close, so the date range
                        // and the month test are joined with OR: a row passes if it falls in the
                        // date range or in the month range of any year.
                        strsql = strsql + " And (date(M.IM_Date) BETWEEN('" + StartFromdate + "') and ('" + startTodate + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With AmiMonthId 0 the month test spans months 1 to 12, so any order
                            // with a date passes and the date range no longer narrows the result.
                            strsql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // The month range runs from FromDate's month to ToDate's month in
                            // every year. Months 4 and 6 take April to June of any year, while
                            // months 11 and 2 match no month, which leaves only the date range to
                            // select rows.
                            strsql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // When the requested range lies wholly inside the company's period, rows
                        // are also tied to the current year value from objCmp. A range that
                        // reaches outside that period skips the year condition and relies on dates
                        // alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strsql = strsql + " And M.IM_Year = @Year ";
                            oParams.Add(new MySqlParameter("@Year", objCmp.CurrentYear ?? ""));
                        }

                        strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + StartFromdate + "') and ('" + startTodate + "')";
                    }
                }
                else
                {
                    // Same year and date logic as the non-T branch above, used when no
                    // LastYearFlag is given.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strsql = strsql + " And M.IM_Year = @Year ";
                        oParams.Add(new MySqlParameter("@Year", objCmp.CurrentYear ?? ""));
                    }

                    strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + StartFromdate + "') and ('" + startTodate + "')";
                }

                // Every call filters on prefix, and a null Type is sent as empty text, which
                // matches only orders with an empty prefix. The closing parenthesis ends the
                // subquery that the next line names IM1.
                strsql += " and M.IM_Prefix = @Prefix )";
                oParams.Add(new MySqlParameter("@Prefix", ObjInvoiceFilter.Type ?? ""));

                // Left joins keep every filtered order even when it has no matching rows, leaving
                // RcvdPcs, RcvdInvPcs and manualcleared as NULL; the loop treats NULL as zero or
                // as unset. This join sums pieces over purchase challan lines for each order.
                strsql += " IM1 left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from purchasechallan_transaction   group by It_OrderId) cm1 ";
                strsql += "on IM1.IM_Id = cm1.OrderId ";
                // Sums pieces per order from purchase_transaction lines whose IT_CHALLANID is 0.
                strsql += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from purchase_transaction where IT_CHALLANID = 0 group by It_OrderId) Inv on IM1.IM_ID = Inv.it_Orderid  ";
                // Counts the order lines of each order flagged T in IT_manualcleared; orders with
                // no such line get NULL.
                strsql += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 ";
                // Results are sorted by order date, then by invoice number.
                strsql += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";

                // Every parameter name added above must match an @ placeholder in strsql.
                MySqlCommand oCmd = new MySqlCommand(strsql, cn);
                oCmd.Parameters.AddRange(oParams.ToArray());

                dr = oCmd.ExecuteReader();
                while (dr.Read())
                {
                    // Reset for each row so that pieces from one order never carry into the next.
                    double Qty = 0;
                    double InvQty = 0;
                    Defination.Order OOrder = new Defination.Order();

                    // Columns read without a guard must hold a value. A NULL reads back as empty
                    // text, the conversion throws, and the catch returns null for the whole call
                    // rather than a partial list.
                    OOrder.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    OOrder.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    OOrder.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    OOrder.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    OOrder.Type__IM_Type = dr["IM_Type"].ToString();
                    OOrder.Year__IM_Year = dr["IM_Year"].ToString();

                    // The reader returns DBNull.Value for NULL, so the != null test never catches
                    // it. The empty-text test does the work: a NULL skips the conversion and the
                    // Order keeps its own default.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        OOrder.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());

                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        OOrder.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());

                    OOrder.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    OOrder.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    OOrder.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        OOrder.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());

                    OOrder.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        OOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());

                    OOrder.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        OOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());

                    OOrder.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        OOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());

                    OOrder.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        OOrder.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());

                    OOrder.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    OOrder.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    OOrder.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    OOrder.NoOFBale__IM_NoOfBale = Int32.Parse(dr["IM_NoOfBale"].ToString());
                    OOrder.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    OOrder.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    OOrder.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    OOrder.CustomerId__IM_CustId = Int32.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, SalesAccName and HasteName come from the aliased account
                    // columns in the select list, not from order_master.
                    OOrder.CustName = dr["CustName"].ToString();
                    OOrder.City = dr["City"].ToString();
                    OOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    OOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        OOrder.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());

                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        OOrder.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());

                    OOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    OOrder.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    OOrder.SalesAccName = dr["SalesAccName"].ToString();
                    OOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    OOrder.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    OOrder.HasteName = dr["HasteName"].ToString();
                    OOrder.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    OOrder.From__IM_From = dr["IM_From"].ToString();
                    OOrder.To__IM_To = dr["IM_To"].ToString();
                    OOrder.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    OOrder.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    OOrder.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    OOrder.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    OOrder.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    OOrder.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    OOrder.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    OOrder.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    OOrder.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    OOrder.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    OOrder.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    OOrder.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    OOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    OOrder.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    OOrder.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    OOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    OOrder.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    OOrder.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    OOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    OOrder.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    OOrder.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    OOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    OOrder.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    OOrder.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    OOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    OOrder.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    OOrder.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    OOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    OOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    OOrder.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    OOrder.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    OOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    OOrder.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    OOrder.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    OOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    OOrder.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    OOrder.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    OOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    OOrder.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    OOrder.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    OOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    OOrder.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    OOrder.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    OOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    OOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    OOrder.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    OOrder.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    OOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    OOrder.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    OOrder.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    OOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    OOrder.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    OOrder.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    OOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    OOrder.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    OOrder.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    OOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    OOrder.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    OOrder.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    OOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    OOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    OOrder.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    OOrder.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    OOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    OOrder.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    OOrder.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    OOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    OOrder.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    OOrder.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    OOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    OOrder.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    OOrder.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    OOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    OOrder.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    OOrder.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    OOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    OOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    OOrder.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    OOrder.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    OOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    OOrder.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    OOrder.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    OOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    OOrder.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    OOrder.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    OOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    OOrder.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    OOrder.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    OOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    OOrder.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    OOrder.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    OOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    OOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    OOrder.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    OOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // These totals come from the tb subquery: the summed pieces go into
                    // TotalQuntityBill and the summed metres into TotalMtrs.
                    OOrder.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());
                    OOrder.TotalMtrs = Convert.ToDouble(dr["TotalMtrs"].ToString());
                    OOrder.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    OOrder.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    OOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    OOrder.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // An empty challan-id list leaves the property at its default rather than
                    // setting it to empty text.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        OOrder.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    OOrder.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    OOrder.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // A NULL from the left joins means nothing was received through that route, so
                    // the local value stays 0.
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                        Qty = Double.Parse(dr["RcvdPcs"].ToString());

                    if (dr["RcvdInvPcs"] != null && dr["RcvdInvPcs"].ToString() != "")
                        InvQty = Double.Parse(dr["RcvdInvPcs"].ToString());

                    // ManualCleared is set only when at least one line was manually cleared;
                    // otherwise it keeps the Order default.
                    if (dr["manualcleared"] != null && dr["manualcleared"].ToString() != "")
                        OOrder.ManualCleared = Int32.Parse(dr["manualcleared"].ToString());

                    // The received quantity is the challan pieces plus the pieces on purchase
                    // lines with challan id 0. For example, 40 and 10 give 50, and an order with
                    // neither gives 0.
                    OOrder.InvQty = Qty + InvQty;
                    oOrderAll.Add(OOrder);
                }
                // The reader is closed before returning, and the list keeps the SQL sort order.
                dr.Close();
                return oOrderAll;
            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open, since the failure may
                // come before ExecuteReader or during Read.
                if (dr != null && !dr.IsClosed)
                    dr.Close();

                // The message reads Err ~ runtime class name ~ method name() : error text Source :
                // source, and the same text goes to both the dialog and the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog is modal, so the log line is written only after the user dismisses
                // it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on any failure, so they must check for null before using the
                // list.
                return null;
            }
        }
    }
}
