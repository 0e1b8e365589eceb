/*
 * Builds one MySQL query over purchase challan master rows, runs it, and turns each result row
 * into a PChallan, returning the list in order of challan date and then invoice number. The inner
 * query joins each master row to its customer, sales and HasteName accounts, the customer's city,
 * and a per-challan sum of transaction pieces. It then appends the filters set on the
 * InvoiceFilter in a fixed order, some through command parameters and some as literal text. The
 * outer query left-joins two more per-challan aggregates: invoiced pieces and a manual-cleared
 * count. Any exception is shown in a message box and logged, and the method returns null instead
 * of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using Weldano;
using LorraTor;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Returns an empty list when nothing matches and null when anything throws, so callers
        /// must tell those two results apart. Some filter fields are changed on the caller's
        /// object: a literal "null" in LRNo or OrderNo is overwritten with an empty string.
        /// </summary>
        public List<PChallan> ReadAll_PurchaseChallanListForEvtaria(InvoiceFilter ObjInvoiceFilter)
        {
            List<PChallan> lst;
            string str, fromdate, todate;
            MySqlCommand cmd;
            MySqlDataReader dr = null;
            double qty;
            PChallan ObjPurchaseChallan;
            try
            {
                // The command built below runs on this connection, and the reader opened on it is
                // closed on both the success path and the error path.
                cn = objCmp.ConnectForReader(0);
                lst = new List<PChallan>();
                str = "";
                // The command is created with empty text so that parameters can be added while the
                // SQL string grows; the finished text is assigned only just before it runs.
                cmd = new MySqlCommand("", cn);

                // Both bounds are cut to a date-only yyyy-MM-dd string and compared against
                // date(M.IM_Date), so the time of day on either side plays no part and both end
                // days are included.
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The whole filtered master query becomes the derived table IM1, so that the outer
                // left joins can attach per-challan aggregates without changing which master rows
                // qualify.
                str = "select * from ( ";

                // M.* and tb.* bring every master column plus ItemId and TotalQty; the aliases
                // CustName, SalesAccName, City and HasteName are read back by these exact names in
                // the loop below.
                str += " select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  ";
                str += "  from purchasechallan_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // tb sums IT_PCs per IT_Id and is matched on M.IM_Id = tb.ItemId, so IT_Id here
                // holds the master id. Because every table in this list is an inner join, a master
                // row with no transaction rows, or without a matching customer, sales or haste
                // account or customer detail row, does not appear in the result at all.
                str += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from purchasechallan_transaction T group by T.IT_Id) tb ";
                str += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";
                

                // LastYearFlag picks how the date condition is built: "T" gives a date-or-month
                // test, while null and every other value give the same year-and-date-range test.
                if ((ObjInvoiceFilter.LastYearFlag) != null)
                {
                   
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // This opens a parenthesis that closes in the month clause below, so the
                        // date range and the month range are OR-ed together and both remain AND-ed
                        // with the rest of the filters.
                        str += " And (date(M.IM_Date) BETWEEN('" + fromdate + "') and ('" + todate + "')";

                        // With AmiMonthId 0 the month range is 1 to 12, which every non-null
                        // IM_Date satisfies, so in that case the date range no longer narrows the
                        // rows.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            str += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // The months come from the two filter dates, and the year is not
                            // compared. For example, FromDate in April and ToDate in June match
                            // months 4 to 6 of any year. If the start month is later than the end
                            // month, such as 11 to 2, BETWEEN matches no month, and only the date
                            // range selects rows.
                            str += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The year restriction is added only when the whole requested range lies
                        // inside the company's FromDate to ToDate period. A range that reaches
                        // outside that period is filtered by dates alone, so it can return rows
                        // from other years.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        str += "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')";
                    }
                    
                }
                else
                {

                    // This is the same year-and-date logic as the non-"T" branch above, used when
                    // LastYearFlag is null.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    str += "  and  date(M.IM_Date) BETWEEN  ('" + fromdate + "') and ('" + todate + "')";
                    
                }

                // Zero means "any customer" and "any user"; any other id is compared for equality.
                if (ObjInvoiceFilter.CustId != 0)
                {    str += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;    }

                if (ObjInvoiceFilter.UserId != 0)
                {    str += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;    }

                // InvoiceNo only switches this condition on. The two bounds come from strStartNum
                // and strEndNum, and BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    str += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // LRNo must not be null here, because ToLower runs before the null check below.
                // The text "null" in any case means "rows whose IM_CustRefNo is empty". The
                // comparison is against IM_CustRefNo, not IM_LRNo.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    str = str + " and M.IM_CustRefNo = '" + ObjInvoiceFilter.LRNo + "'";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // This is a prefix match: an LRNo of "AB" becomes the parameter "AB%", which
                    // matches "AB12" and "ABX" but not "XAB".
                    str = str + " and M.IM_CustRefNo like @LRNo";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }


                // City follows the same convention: "null" selects customers whose detail row has
                // an empty city, any other non-empty value must match exactly, and City must not
                // be null when it reaches this line.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    str += " and C.AD_City = ''";

                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    str = str + " and C.AD_City = @City";
                    cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                }

                // OrderNo uses the LRNo convention: "null" matches an empty IM_OrderNo and clears
                // the caller's field, and other text is matched as a prefix on IM_OrderNo.
                if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.OrderNo = "";
                    str = str + " and M.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
                }
                else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    str = str + " and M.IM_OrderNo like @OrderNo";
                    cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo + "%");
                }

                // An empty Flag adds no condition, "T" keeps only cleared rows, and any other
                // value keeps rows whose IM_Cleared is not 'T'. In SQL, the != test also drops
                // rows where IM_Cleared is NULL.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {    str += " and M.IM_Cleared != 'T'";    }
                    else
                    {
                        str = str + " and M.IM_Cleared = @Flag";
                        cmd.Parameters.AddWithValue("@Flag", ObjInvoiceFilter.Flag);
                    }
                }

                // -1 switches each bound off; otherwise the bounds are inclusive on IM_BillAmt, so
                // AmountFrom 100 and AmountTo 500 keep bills from 100 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {    str += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom  ;   }

                if (ObjInvoiceFilter.AmountTo != -1)
                {    str += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo    ;    }



                // This closes the derived table IM1. Inv sums purchase_transaction pieces per
                // nonzero IT_ChallanId. It is a left join, so a challan with no invoice lines
                // stays in the result with RcvdInvPcs NULL, which the loop turns into zero.
                str += " ) IM1 left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId OrderId ,it_challanId ,IT_SRNO from purchase_transaction  ";
                str += "  where  it_challanId != 0 group by IT_ChallanId) Inv on IM1.IM_Id = Inv.it_challanId ";
                // tb1 counts purchasechallan_transaction rows marked manually cleared with a
                // positive it_challanId, grouped by IT_Id. A challan with none gets NULL, and its
                // Manualcleared value is then left unset.
                str += "Left Join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from purchasechallan_transaction where it_manualcleared = 'T' and it_challanId > 0 group by IT_Id) tb1 on im1.IM_Id=tb1.ItemId1 ";
                str += "   Order by IM1.Im_Date, IM1.IM_InvoiceNo";

                // All parameters were added while the string was built; the text is assigned once
                // here, after every clause is in place.
                cmd.CommandText = str;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // qty is reset for each row so that a challan without invoiced pieces gets
                    // zero rather than the previous row's value.
                    qty = 0;
                    ObjPurchaseChallan = new PChallan();


                    // Every value is read as text and then parsed. A database NULL gives an empty
                    // string, which the numeric and date conversions reject with an exception that
                    // ends the whole call with null. Columns without an empty-check must therefore
                    // hold a value in every returned row; only the checked columns may be NULL,
                    // and those keep the PChallan default.
                    ObjPurchaseChallan.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjPurchaseChallan.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjPurchaseChallan.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjPurchaseChallan.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjPurchaseChallan.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjPurchaseChallan.Year__IM_Year = dr["IM_Year"].ToString();
                    // The indexer returns DBNull rather than null for a missing value, so it is
                    // the empty-string test that actually skips NULL columns here and in the later
                    // checks.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {    ObjPurchaseChallan.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    { ObjPurchaseChallan.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString()); }
                    ObjPurchaseChallan.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjPurchaseChallan.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as a number, while IM_InvoiceNo below is kept as text,
                    // the same column the invoice-number range filter compares.
                    ObjPurchaseChallan.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    { ObjPurchaseChallan.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    ObjPurchaseChallan.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {    ObjPurchaseChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());    }

                    ObjPurchaseChallan.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    { ObjPurchaseChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }
                    ObjPurchaseChallan.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    { ObjPurchaseChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    ObjPurchaseChallan.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                    ObjPurchaseChallan.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }
                    ObjPurchaseChallan.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjPurchaseChallan.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjPurchaseChallan.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale has no empty-check, so a NULL bale count fails the whole read.
                    ObjPurchaseChallan.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjPurchaseChallan.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjPurchaseChallan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjPurchaseChallan.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjPurchaseChallan.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName and City come from the customer account and its detail row, and are
                    // joined through IM_CustId.
                    ObjPurchaseChallan.CustName = dr["CustName"].ToString();
                    ObjPurchaseChallan.City = dr["City"].ToString();
                    ObjPurchaseChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // This holds the tb1 count of manually cleared transaction rows; it is set
                    // only when at least one exists.
                    if (dr["ManualCleared"] != null && dr["ManualCleared"].ToString() != "")
                    {    ObjPurchaseChallan.Manualcleared = int.Parse(dr["ManualCleared"].ToString());    }
                    ObjPurchaseChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {    ObjPurchaseChallan.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {    ObjPurchaseChallan.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());    }
                    ObjPurchaseChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjPurchaseChallan.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // SalesAccName is joined through IM_SalesAccId, and HasteName below through
                    // IM_HasteId.
                    ObjPurchaseChallan.SalesAccName = dr["SalesAccName"].ToString();
                    ObjPurchaseChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjPurchaseChallan.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjPurchaseChallan.HasteName = dr["HasteName"].ToString();
                    ObjPurchaseChallan.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjPurchaseChallan.From__IM_From = dr["IM_From"].ToString();
                    ObjPurchaseChallan.To__IM_To = dr["IM_To"].ToString();
                    ObjPurchaseChallan.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjPurchaseChallan.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjPurchaseChallan.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjPurchaseChallan.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjPurchaseChallan.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjPurchaseChallan.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjPurchaseChallan.Remarks1__IM_Remarks1  = dr["IM_Remarks1"].ToString();
                    ObjPurchaseChallan.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjPurchaseChallan.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjPurchaseChallan.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjPurchaseChallan.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjPurchaseChallan.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns are converted to double, while each description and
                    // percentage is kept exactly as stored, as text.
                    ObjPurchaseChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjPurchaseChallan.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjPurchaseChallan.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjPurchaseChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjPurchaseChallan.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjPurchaseChallan.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjPurchaseChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjPurchaseChallan.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjPurchaseChallan.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjPurchaseChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjPurchaseChallan.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjPurchaseChallan.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjPurchaseChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjPurchaseChallan.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjPurchaseChallan.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjPurchaseChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjPurchaseChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjPurchaseChallan.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjPurchaseChallan.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjPurchaseChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjPurchaseChallan.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjPurchaseChallan.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjPurchaseChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjPurchaseChallan.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjPurchaseChallan.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjPurchaseChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjPurchaseChallan.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjPurchaseChallan.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjPurchaseChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjPurchaseChallan.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjPurchaseChallan.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjPurchaseChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjPurchaseChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjPurchaseChallan.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjPurchaseChallan.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjPurchaseChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjPurchaseChallan.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjPurchaseChallan.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjPurchaseChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjPurchaseChallan.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjPurchaseChallan.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjPurchaseChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjPurchaseChallan.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjPurchaseChallan.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjPurchaseChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjPurchaseChallan.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjPurchaseChallan.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjPurchaseChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjPurchaseChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjPurchaseChallan.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjPurchaseChallan.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjPurchaseChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjPurchaseChallan.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjPurchaseChallan.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjPurchaseChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjPurchaseChallan.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjPurchaseChallan.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjPurchaseChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjPurchaseChallan.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjPurchaseChallan.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjPurchaseChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjPurchaseChallan.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjPurchaseChallan.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjPurchaseChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjPurchaseChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjPurchaseChallan.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjPurchaseChallan.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjPurchaseChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjPurchaseChallan.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjPurchaseChallan.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjPurchaseChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjPurchaseChallan.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjPurchaseChallan.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjPurchaseChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjPurchaseChallan.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjPurchaseChallan.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjPurchaseChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjPurchaseChallan.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjPurchaseChallan.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjPurchaseChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjPurchaseChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    ObjPurchaseChallan.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjPurchaseChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // TotalQty is the tb sum of IT_PCs for this challan, so it is normally present
                    // because of the inner join. The check still leaves the default in place when
                    // it is empty.
                    if (dr["TotalQty"] != null && dr["TotalQty"].ToString() != "")
                    {    ObjPurchaseChallan.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());    }
                    // RcvdInvPcs comes from the Inv left join and is empty when no invoice lines
                    // exist. In that case InvQty stays at the zero set at the top of the loop.
                    if (dr["RcvdInvPcs"] != null && dr["RcvdInvPcs"].ToString() != "")
                    { qty = Convert.ToDouble(dr["RcvdInvPcs"].ToString()); }
                    ObjPurchaseChallan.InvQty = qty;
                    ObjPurchaseChallan.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // IM_VoucherId and IM_PymtDays have no empty-check, so NULL in either fails
                    // the read like the other unchecked numeric columns.
                    ObjPurchaseChallan.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjPurchaseChallan.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjPurchaseChallan.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // An empty IM_ChallanIds leaves the PChallan default instead of an empty
                    // string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {    ObjPurchaseChallan.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();    }
                    ObjPurchaseChallan.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjPurchaseChallan.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    lst.Add(ObjPurchaseChallan);
                }
                // The reader is closed before returning so that the connection is free for its
                // next command.
                dr.Close();

                return lst;

            }
            catch (Exception ex)
            {
                // The log line carries the runtime type name and this method's name, then the
                // exception message and source, joined with the "~" and ":" separators shown.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure during Read or conversion leaves the reader open, and it is closed
                // here so that the connection can take another command.
                if (dr != null && !dr.IsClosed)
                {    dr.Close();    }
                // Null here is the error signal, separate from the empty list returned when no
                // rows match.
                return null;
            }

        }
    }
}
