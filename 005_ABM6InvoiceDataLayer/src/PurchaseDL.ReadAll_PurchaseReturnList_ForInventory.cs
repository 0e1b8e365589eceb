/*
 * Fills a caller's list with purchase return invoices for an inventory view, each carrying the
 * meters, pieces and meter-times-rate amount summed from its transaction lines that match stock
 * rows of voucher type PR. One SQL string is built from the filter object: fixed joins first, then
 * optional conditions, then a date or year clause, then the sort order. Text filters go in as
 * MySqlParameter values, while numeric ids, amounts and dates are joined into the SQL text. Each
 * result row is copied field by field into a new Purchase and appended. Any exception is shown in
 * a message box and logged instead of being passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region ReadAll PurchaseReturnList for Inventory
        /// <summary>
        /// Appends to LstInvoice and never clears it, so rows already in the list stay ahead of the
        /// new ones. A reader opens only after every filter clause has been added to strSql. If any
        /// step fails, the catch below reports it and returns normally, and LstInvoice keeps the
        /// rows added before the failure.
        /// </summary>
        public void ReadAll_PurchaseReturnList_ForInventory(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                // The connection must be assigned before the command is built, because the
                // MySqlCommand below is created against it.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                string strFromDate = "";
                string strToDate = "";
                // Collects only the parameters whose placeholders are actually appended to strSql,
                // so the command never carries a parameter the SQL text does not name.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                // The yyyy-MM-dd form does not depend on the current culture, so these strings can
                // be put between quotes in the date BETWEEN clauses and compared with
                // date(M.IM_Date).
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // M is the invoice master; A, B and D are three joins to account_master giving the
                // customer, agent and sales account names; C adds the customer's city; Tb is the
                // per-invoice line summary built next.
                strSql = " select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Groups transaction lines by IT_Id, which the outer query matches to M.IM_Id. For
                // example, lines of 10 m at 50 and 5 m at 40 give Mtrs 15 and BillAmt 10*50 + 5*40
                // = 700.
                strSql += " (select sum(IT.IT_Mtrs) Mtrs,sum(IT.IT_Pcs) TotalPcs ,sum((IT.IT_Mtrs * IT.IT_Rate)) BillAmt,IT.IT_Id  ";
                strSql += "  from purchase_transaction IT, stock_master S";
                // A line is counted only when a stock row has the same id, item, roll number
                // (IT_Desc3 to S_RollNo) and category (IT_Desc1 to S_Category) with voucher type
                // PR. Lines without such a stock row are left out of the sums, and an invoice with
                // no matching line has no Tb row at all.
                strSql += " where IT.IT_Id = S.S_Id  and S_VoucherType = 'PR'  ";
                strSql += " and IT.IT_ItemId  = S.S_ItemId and S.S_RollNo = IT.IT_Desc3 ";
                strSql += " and IT.IT_Desc1 = S.S_Category  ";
                // With QtyType "S" only stock rows marked cleared are summed, so Mtrs, TotalPcs
                // and BillAmt cover cleared rolls only; the reading loop uses that summed BillAmt
                // in this mode.
                if (ObjInvoiceFilter.QtyType == "S")
                {
                    strSql += "  and S_Cleared = 'T'";
                }
                strSql += "  group by IT_Id ) Tb ";
                // These are all inner joins, so an invoice is dropped when its customer, agent or
                // sales account id has no account_master row or its customer has no account_detail
                // row. A customer with several account_detail rows makes the invoice appear once
                // per detail row.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID ";

                // Only the two names below add an account condition; any other FilterAccType
                // leaves the account unfiltered. In both cases CustId holds the id to match, and 0
                // means no restriction.
                switch (ObjInvoiceFilter.FilterAccType)
                {
                    case "Supplier":
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                        break;
                    case "Supp Agent":
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                        break;
                }

                // The range is taken from strStartNum and strEndNum, not from InvoiceNo itself,
                // which only switches the filter on. Only an empty string skips it; a null
                // InvoiceNo also adds the range.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // Prefix match on the customer reference column: the trailing % lets a filter
                    // of "AB" match "AB12" and "AB" but not "XAB".
                    strSql = strSql + " and M.IM_CustRefNo like @LRNo";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName != "")
                {
                    strSql = strSql + " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName));
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt != "")
                {
                    // The literal text "null" selects invoices whose delivery place is stored as a
                    // single space instead of comparing against the word itself.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSql += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // -1 means no lower bound. Both bounds compare the stored IM_BillAmt and are
                // inclusive, even in QtyType "S" mode, where the amount put on each object is the
                // cleared-roll sum.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    // The amount is joined in using the invariant culture's number format, so the
                    // decimal separator is always a point.
                    strSql = strSql + " and M.IM_BillAmt >= " + Convert.ToString(ObjInvoiceFilter.AmountFrom, System.Globalization.CultureInfo.InvariantCulture);
                }

                // -1 means no upper bound; with both bounds set to 500, only bills of exactly 500
                // remain.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + Convert.ToString(ObjInvoiceFilter.AmountTo, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    // As with DeliveryAt, the text "null" picks customers whose city is stored as
                    // a single space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // Zero or a negative id adds no condition; a positive id is joined into the SQL as
                // a plain integer.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                // Same rule as SalesId: only a positive UserId restricts the invoices.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                //Bill Type/
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Only "Due Bills" adds a condition; any other non-empty BillType is ignored.
                    // An invoice is due once its date plus its payment days has passed: dated day
                    // 1 with 30 payment days, it is included when DueDate is day 31 or later.
                    switch (ObjInvoiceFilter.BillType)
                    {
                        case "Due Bills":
                            strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                            break;
                    }
                }

                // A null LastYearFlag uses the else branch below, which builds the same clause as
                // the "F" and default cases.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    switch (ObjInvoiceFilter.LastYearFlag)
                    {
                        case "T":
                            // The opening parenthesis here is closed by the month test appended
                            // next, so the date range and month test are ORed together but ANDed
                            // with the rest of the query.
                            strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";
                            // With AmiMonthId 0 the month test holds for any non-null date, so the
                            // date range does not narrow the result.
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                            {
                                strSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                            }
                            else
                            {
                                // Compares months only, ignoring the year: a filter from March to
                                // May also admits March to May rows of other years. A range whose
                                // ToDate month is lower than its FromDate month, such as November
                                // to February, gives an empty month test, leaving only the date
                                // range.
                                strSql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                            break;
                        case "F":
                            // The year condition is added only when the requested range lies
                            // wholly within the company's From and To dates; a range reaching
                            // outside them is filtered by date alone, across all IM_Year values.
                            if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                            {
                                strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            }
                            // The date range is applied whether or not the year condition was
                            // added.
                            strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";

                            break;
                        default:
                            if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                            {
                                strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            }
                            strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                            break;
                    }
                }

                else
                {
                    // Same year-then-date logic as the "F" and default cases, used when no
                    // LastYearFlag is given.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                }


                // Sorts by invoice date, then by invoice number within the same date.
                strSql = strSql + " Order By M.IM_Date , M.IM_InvNo";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // The parameters must be attached before ExecuteReader, since the SQL text already
                // names each placeholder collected above.
                cmd.Parameters.AddRange(lstParams.ToArray());
                // The reader is closed when the using block is left, whether reading ends
                // normally or an exception is thrown while reading.
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {

                while (dr.Read())
                {
                    Purchase objInvoice = new Purchase();
                    objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    objInvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    string s = dr["IM_Date"].ToString();
                    // The date properties are assigned only when the column is non-empty, so a
                    // NULL date leaves the property at whatever a new Purchase starts with.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName are the aliases given in the select
                    // list; they come from the joined account tables, not from purchase_master.
                    objInvoice.CustName = dr["CustName"].ToString();
                    objInvoice.City = dr["City"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInvoice.SalesAccName = dr["SalesAcc"].ToString();
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInvoice.AgentName = dr["AgentName"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInvoice.From__IM_From = dr["IM_From"].ToString();
                    objInvoice.To__IM_To = dr["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();


                    objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The amount groups are read in the same order as their column numbering: a
                    // subtotal, five charge or tax slots, then the next subtotal.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    objInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    objInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    objInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    objInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    objInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    objInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    objInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    objInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    objInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    objInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    objInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    objInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    objInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    objInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());


                    objInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    objInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    objInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    objInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    objInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    objInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    objInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    objInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    objInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    // Must match the mode used in the query: in "S" mode the summed BillAmt from
                    // Tb is used, which counts only cleared rolls; otherwise the amount stored on
                    // the invoice is kept.
                    if (ObjInvoiceFilter.QtyType == "S")
                    {
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                    }
                    else
                    {
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    }

                    // ReceivedAmount is not read from the row in this method, so this branch and
                    // the two checks after it depend on the value a new Purchase starts with.
                    if (objInvoice.ReceivedAmount > 0)
                    {
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    if (objInvoice.ReceivedAmount != 0)
                    {
                        // PendingAmount is the bill less the amount received: a bill of 1000 with
                        // 400 received leaves 600.
                        objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
                    }
                    // An exact comparison of two doubles, so the invoice is marked "T" only when
                    // both values are equal to the last digit.
                    if (objInvoice.BillAmt__IM_BillAmt == objInvoice.ReceivedAmount)
                    {
                        objInvoice.ReceivedClear = "T";
                    }

                    // Mtrs and TotalPcs come from Tb, so in "S" mode these quantities, like
                    // BillAmt, cover cleared rolls only.
                    objInvoice.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    objInvoice.InvQty = Convert.ToDouble(dr["TotalPcs"].ToString());

                    objInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    LstInvoice.Add(objInvoice);
                }
                dr.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Builds text of the form "Err ~ <runtime class name> ~
                // ReadAll_PurchaseReturnList_ForInventory() : <message> Source : <source>". The
                // same text is shown to the user and then written to the exception log, and the
                // exception is not rethrown, so the caller returns normally.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
