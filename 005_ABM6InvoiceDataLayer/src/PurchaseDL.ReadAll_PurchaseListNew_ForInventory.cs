/*
 * Loads purchase invoices that match an InvoiceFilter and appends them to the caller's list, with
 * quantities taken from stock records. One MySQL query is built as text. Its inner derived table
 * joins purchase_master to account names, the customer's city and per-invoice totals from
 * purchase_transaction lines that have matching stock_master rows. Optional filter clauses are
 * added only for the filter fields that are set. Two outer left joins then add the cleared
 * received quantity and a sum of lines that point back to the invoice by IT_RefId. Each row
 * becomes a Purchase, in IM_Date order. Any exception is shown in a message box and logged, and
 * rows already added stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ABM6_Item;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Appends to LstInvoice without clearing it, so entries already in the list are kept ahead
        /// of the new rows. A null list or filter fails inside the try block, so the caller gets
        /// the message box and log entry instead of an exception.
        /// </summary>
        public void ReadAll_PurchaseListNew_ForInventory(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            string sSQL, sDateFrom, sDateTo;
            MySqlCommand cmd;
            // Starts as null so the catch block can tell whether ExecuteReader was reached before
            // it tries to close the reader.
            MySqlDataReader dtrd = null;
            Purchase dt;
    
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The command is created before the SQL text so that each filter branch can add
                // its parameter as it appends the matching placeholder. Every @name added here
                // must also appear in the final text.
                cmd = new MySqlCommand();

                sSQL = "";
                // Both bounds are formatted as four-digit year, two-digit month and two-digit day,
                // and are pasted into the date BETWEEN clauses further down as quoted literals.
                sDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                sDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select reads from derived table A so that the left joins to B and C
                // can match on A.IM_ID. The aggregate aliases Mtrs, TotalPcs and BillAmt come
                // through from the inner select.
                sSQL = " select * from ";
                sSQL += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                sSQL += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb totals each invoice's lines: metres, pieces, and metres times rate. For
                // example, lines of 10 at rate 50 and 5 at rate 40 give Mtrs 15 and BillAmt 700. A
                // line counts only if a 'P' stock row has the same id, item, roll (IT_Desc3) and
                // category (IT_Desc1). An invoice with no such line has no Tb row and is dropped
                // by the inner join below.
                sSQL += " (select sum(IT.IT_Mtrs) Mtrs,sum(IT.IT_Pcs) TotalPcs ,sum((IT.IT_Mtrs * IT.IT_Rate)) BillAmt,IT.IT_Id  ";
                sSQL += "  from purchase_transaction IT, stock_master S";
                sSQL += " where IT.IT_Id = S.S_Id  and S_VoucherType = 'P'  ";
                sSQL += " and IT.IT_ItemId  = S.S_ItemId and S.S_RollNo = IT.IT_Desc3 ";
                sSQL += " and IT.IT_Desc1 = S.S_Category  ";
                // With QtyType "S", only stock rows with S_Cleared = 'T' feed the sums. The
                // mapping loop then also takes BillAmt from this sum instead of IM_BillAmt.
                if (ObjInvoiceFilter.QtyType == "S")
                {
                    sSQL += "  and S_Cleared = 'T'";
                }
                sSQL += "  group by IT_Id ) Tb ";
                // These are inner joins: customer name, agent name, the customer's account_detail
                // row for City, and sales account name. An invoice lacking any one of these
                // matches is left out of the result.
                sSQL += " where  M.IM_CustId=A.AM_AccId "+
                        "  and M.IM_AgentId= B.Am_AccId "+
                        "  and M.IM_CustId = C.AD_AccId "+
                        "  and M.IM_Id = Tb.It_Id " +
                        "  and M.IM_SalesAccId = D.AM_AccID " ;

                // Compared as text. "Supplier" filters on IM_CustId and "Supp Agent" filters on
                // IM_AgentId, both using the same CustId value. A CustId of 0, or any other
                // FilterAccType text, adds no account condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId ;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sSQL += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // The test is on InvoiceNo, but the bounds come from strStartNum and strEndNum.
                // BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                // This is a prefix match on IM_CustRefNo: a value of "AB" becomes the pattern
                // "AB%" and matches "AB12" but not "XAB".
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sSQL += " and M.IM_CustRefNo like @LRNo";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sSQL += " and M.IM_Transport = @Transport";
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                // The literal text "null" selects invoices whose IM_DeliveryAt is a single space.
                // Any other non-empty value must match exactly.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        sSQL += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        sSQL += " and M.IM_DeliveryAt = @DeliveryAt";
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sSQL += " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                // -1 means no bound. Each bound that is set is inclusive and compared against the
                // stored IM_BillAmt. For example, 1000 and 5000 keep bills from 1000 through 5000,
                // even when QtyType "S" later shows the Tb total instead.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sSQL += " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                // Works like DeliveryAt: "null" matches a City of a single space, and any other
                // value must match exactly, on the joined account_detail row.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sSQL += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        sSQL += " and C.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // The sales account and user filters apply only when the value is positive, so 0
                // or a negative value leaves them out.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sSQL += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId ;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sSQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId ;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Keeps invoices whose due date, IM_Date plus IM_PymtDays days, falls on or
                    // before DueDate. With IM_PymtDays 30, an invoice qualifies once DueDate is at
                    // least 30 days after its date. Other BillType values add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sSQL += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed by the month clause below. This
                        // keeps the OR inside one group, so the earlier AND conditions still apply
                        // to every row.
                        sSQL += " And (date(M.IM_Date)" +
                                " BETWEEN('" + sDateFrom + "') and ('" + sDateTo + "')";

                        // With AmiMonthId 0, the month test spans 1 to 12, so any row with a
                        // non-null IM_Date passes the whole group whatever the date range.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            sSQL += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Matches the month of any year. For example, filter months 4 and 6
                            // accept April through June. If the from month is greater than the to
                            // month, as in 11 and 2, BETWEEN matches no month and only the date
                            // range can let a row through.
                            sSQL += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The IM_Year restriction is added only when the filter range lies inside
                        // the LorraTor.Company dates. A wider range relies on the date BETWEEN
                        // alone, so invoices from other IM_Year values can appear.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            sSQL += " And M.IM_Year = @CurrentYear ";
                            cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                        }
                        sSQL += "  and  date(M.IM_Date) BETWEEN  ('" + sDateFrom + "') and ('" + sDateTo + "')";
                    }
                }
                else
                {
                    // A null LastYearFlag is handled exactly like any value other than "T".
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sSQL += " And M.IM_Year = @CurrentYear ";
                        cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                    }
                    sSQL += "  and  date(M.IM_Date) BETWEEN  ('" + sDateFrom + "') and ('" + sDateTo + "')";
                }

                // B sums cleared incoming ('+') purchase stock quantity per S_Id. The WHERE clause
                // fixes S_QtySign, so the grouping yields one row per S_Id. Being a left join, an
                // invoice with no cleared receipt keeps Rcvdmtrs as NULL.
                sSQL += ") A left join (Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '+' and S_Cleared = 'T' and s_voucherType = 'P'  group by S_Id,S_QtySign) B  On B.S_Id = A.IM_ID ";

                // C sums IT_Mtrs over every purchase_transaction row whose IT_RefId equals this
                // invoice's id. It is NULL when no line refers back to it.
                sSQL += "    LEFT JOIN (select sum(IT_Mtrs) PRMtrs,IT_RefId "+
                        " from purchase_transaction     "+
                        " group by IT_RefId )C ON  C.IT_RefId = A.IM_ID ";
                // The list receives rows in this date order. Invoices with the same date have no
                // set order among themselves.
                sSQL += " Order By A.IM_Date ";

                cmd.CommandText = sSQL;
                cmd.Connection = cn;
                // Runs only after every placeholder has its parameter. A SQL error here goes
                // straight to the catch block with the list untouched.
                dtrd = cmd.ExecuteReader();

                while (dtrd.Read())
                {
                    dt = new Purchase();
                    // Fields are read through ToString and then converted. A NULL column gives an
                    // empty string, which makes Convert and int.Parse throw and ends the whole
                    // loop, so these columns must hold values. Date columns are guarded instead.
                    dt.Id__IM_Id = Convert.ToInt64(dtrd["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(dtrd["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(dtrd["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dtrd["IM_UserId"].ToString());
                    dt.Type__IM_Type = dtrd["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = dtrd["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dtrd["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dtrd["IM_InvNo"].ToString());
                    dt.Year__IM_Year = dtrd["IM_Year"].ToString();

                    string str = dtrd["IM_Date"].ToString();
                    // The indexer returns DBNull rather than null, so the empty-string test is
                    // what skips a NULL date and leaves the property at its default. The text is
                    // parsed back in the current culture that produced it.
                    if (dtrd["IM_Date"] != null && dtrd["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dtrd["IM_Date"].ToString());
                    }
                    dt.InvoiceNumber__IM_InvoiceNo = dtrd["IM_InvoiceNo"].ToString();
                    if (dtrd["IM_EntryDate"] != null && dtrd["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrd["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = dtrd["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = dtrd["IM_ChallanNo"].ToString();
                    if (dtrd["IM_ChallanDate"] != null && dtrd["IM_ChallanDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrd["IM_ChallanDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = dtrd["IM_LRNo"].ToString();
                    if (dtrd["IM_LRDate"] != null && dtrd["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dtrd["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = dtrd["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dtrd["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dtrd["IM_BaleNo"].ToString();
                    dt.NoOFBale__IM_NoOfBale = int.Parse(dtrd["IM_NoOfBale"].ToString());
                    dt.CashCredit__IM_CashCredit = dtrd["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dtrd["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = dtrd["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(dtrd["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName are the aliases set in the inner
                    // select, not purchase_master columns.
                    dt.CustName = dtrd["CustName"].ToString();
                    dt.City = dtrd["City"].ToString();
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrd["IM_SPartyId"].ToString());
                    dt.SalesAccName = dtrd["SalesAcc"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrd["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrd["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dtrd["IM_AgentId"].ToString());
                    dt.AgentName = dtrd["AgentName"].ToString();
                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrd["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(dtrd["IM_HasteId"].ToString());
                    dt.TransportName__IM_Transport = dtrd["IM_Transport"].ToString();
                    dt.From__IM_From = dtrd["IM_From"].ToString();
                    dt.To__IM_To = dtrd["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dtrd["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dtrd["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dtrd["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dtrd["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dtrd["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dtrd["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dtrd["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dtrd["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dtrd["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dtrd["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dtrd["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dtrd["IM_Note3"].ToString();
                    // Each amount is turned to text and parsed back as double in the current
                    // culture. A NULL amount column throws, like the numeric ids above.
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrd["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dtrd["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dtrd["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrd["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dtrd["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dtrd["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrd["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dtrd["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dtrd["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrd["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dtrd["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dtrd["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrd["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dtrd["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dtrd["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrd["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrd["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dtrd["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dtrd["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrd["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dtrd["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dtrd["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrd["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dtrd["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dtrd["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrd["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dtrd["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dtrd["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrd["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dtrd["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dtrd["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrd["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrd["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dtrd["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dtrd["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrd["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dtrd["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dtrd["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrd["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dtrd["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dtrd["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrd["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dtrd["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dtrd["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrd["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dtrd["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dtrd["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrd["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrd["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dtrd["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dtrd["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrd["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dtrd["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dtrd["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrd["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dtrd["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dtrd["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrd["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dtrd["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dtrd["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrd["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dtrd["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dtrd["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrd["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrd["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dtrd["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dtrd["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrd["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dtrd["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dtrd["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrd["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dtrd["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dtrd["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrd["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dtrd["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dtrd["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrd["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dtrd["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dtrd["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrd["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrd["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dtrd["IM_RndOff"].ToString());
                    // Must mirror the QtyType test used when building Tb. For "S", the bill amount
                    // is the cleared-stock total, for example the 700 from the Tb example.
                    // Otherwise it is the stored IM_BillAmt.
                    if (ObjInvoiceFilter.QtyType == "S")
                    {
                        dt.BillAmt__IM_BillAmt = Convert.ToDouble(dtrd["BillAmt"].ToString());
                    }
                    else
                    {
                        dt.BillAmt__IM_BillAmt = Convert.ToDouble(dtrd["IM_BillAmt"].ToString());
                    }

                    // PRMtrs is NULL when C found no referring lines, and PRAmt then keeps its
                    // default. Otherwise PRAmt receives the summed IT_Mtrs.
                    if (dtrd["PRMtrs"] != null && dtrd["PRMtrs"].ToString() != "")
                    {
                        dt.PRAmt = Convert.ToDouble(dtrd["PRMtrs"].ToString());
                    }

                    // ReceivedAmount is tested as it stands on the new Purchase. Nothing in this
                    // method assigns it before this point, so what is read here depends on that
                    // value.
                    if (dt.ReceivedAmount > 0)
                    {
                        dt.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dtrd["IM_Chrg1Amt"].ToString());
                        dt.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dtrd["IM_Chrg2Amt"].ToString());
                        dt.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dtrd["IM_Chrg3Amt"].ToString());
                        dt.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dtrd["IM_Chrg4Amt"].ToString());
                        dt.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dtrd["IM_Chrg5Amt"].ToString());
                        dt.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dtrd["IM_Chrg6Amt"].ToString());
                        dt.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dtrd["IM_Chrg7Amt"].ToString());
                        dt.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dtrd["IM_Chrg8Amt"].ToString());
                        dt.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dtrd["IM_Chrg9Amt"].ToString());
                        dt.NetAmt__IM_NetAmt = Convert.ToDouble(dtrd["IM_NetAmt"].ToString());
                    }
                    if (dt.ReceivedAmount != 0)
                    {
                        // For example, a bill of 700 with 200 received gives a PendingAmount of
                        // 500.
                        dt.PendingAmount = dt.BillAmt__IM_BillAmt - dt.ReceivedAmount;
                    }
                    // This is an exact double comparison. A bill of 0 with a ReceivedAmount of 0
                    // also counts as equal and sets "T".
                    if (dt.BillAmt__IM_BillAmt == dt.ReceivedAmount)
                    {
                        dt.ReceivedClear = "T";
                    }
                    // Tb is inner-joined, so Mtrs and TotalPcs are present on every row. They hold
                    // the same stock-matched line totals described for Tb.
                    dt.TotalQty = Convert.ToDouble(dtrd["Mtrs"].ToString());
                    dt.InvQty = Convert.ToDouble(dtrd["TotalPcs"].ToString());

                    // Rcvdmtrs is NULL when B had no cleared receipt for the invoice, and RcvdQty
                    // then keeps its default.
                    if (dtrd["Rcvdmtrs"] != null && dtrd["Rcvdmtrs"].ToString() != "")
                    {
                        dt.RcvdQty = Convert.ToDouble(dtrd["Rcvdmtrs"].ToString());
                    }

                    dt.AddInStock__IM_AddInStock = dtrd["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dtrd["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dtrd["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dtrd["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dtrd["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dtrd["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = dtrd["IM_Cleared"].ToString();

                    // The row is added only after every field converts. A failure partway through
                    // a row drops that row but keeps the ones already added.
                    LstInvoice.Add(dt);

                }
                dtrd.Close();
            }
            catch (Exception lException)
            {
                // Builds text such as "Err ~ PurchaseDL ~ ReadAll_PurchaseListNew_ForInventory()
                // :   <message> Source : <source>", using the runtime type name and the current
                // method name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + lException.Message + " Source : " + lException.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed only if ExecuteReader succeeded and the reader is still
                // open. The exception is not rethrown, so the caller sees only a possibly partial
                // list.
                if (dtrd != null && !dtrd.IsClosed)
                {
                    dtrd.Close();
                }
            }
        }

    }
}
