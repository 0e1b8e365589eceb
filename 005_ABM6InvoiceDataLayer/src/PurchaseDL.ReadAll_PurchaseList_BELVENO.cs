/*
 * Loads purchase invoices for a list screen. It builds one MySQL query from an InvoiceFilter, runs
 * it, and appends one Purchase per returned row to the caller's list. The query joins each
 * purchase_master row to its supplier, agent, city and sales account, and to a per-purchase sum of
 * 'P' stock received. It then left-joins a per-purchase sum of purchase_transaction metres. Each
 * filter value is added only when it differs from its empty value, either as a named parameter or
 * as text inside the SQL. Errors are shown in a message box and logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Linq;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Rows are appended to LstInvoice without clearing it, so calling twice with the same list
        /// gives each row twice. The list must exist before the call, because the Add on a null
        /// list throws and lands in the catch below.
        /// </summary>
        public void ReadAll_PurchaseList_BELVENO(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strQuery = "";
                // Both bounds are formatted as yyyy-MM-dd text and pasted into the date ranges
                // below. Only the date part is kept, so any time of day on the filter values has
                // no effect.
                string strStartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strTodate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // Collects the parameters for the string filters. They are attached to the command
                // only after the whole text is built, so every @name written into the text needs a
                // matching entry here.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                // The outer select wraps the filtered join as derived table A, so the
                // purchase_transaction totals are left-joined after all filters. The outer aliases
                // A and C are separate from the inner account_master A and account_detail C.
                strQuery = " select * from ";

                strQuery += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strQuery += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb sums S_RcvdStock per S_Id over purchase stock rows. Because it is joined on
                // M.IM_Id = Tb.S_Id, a purchase with no matching stock row is left out of the
                // result.
                strQuery += " (select SUM(S.S_RcvdStock) Rcvdmtrs,S_Id  from  stock_master S where  S_VoucherType = 'P'  ";

                // With QtyType S only cleared stock rows are summed, so purchases with no cleared
                // stock drop out entirely. The same flag later switches the bill amount to
                // IM_Note3.
                if (ObjInvoiceFilter.QtyType == "S")
                {
                    strQuery += "  and S_Cleared = 'T'";
                }
                strQuery += "   group by S_Id ) Tb ";
                // These are implicit inner joins: supplier name from account_master A, agent name
                // from B, city from account_detail C and sales account name from D. A purchase
                // missing any of these rows is not returned.
                strQuery += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.S_Id   and M.IM_SalesAccId = D.AM_AccID ";

                // The account type picks which column the same CustId is compared with: the
                // supplier id for Supplier, the agent id for Supp Agent. A CustId of 0, any other
                // type or no type adds no account filter. The id is written into the SQL as a
                // number.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strQuery = strQuery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strQuery = strQuery + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }

                }
                // IM_InvoiceNo is compared with BETWEEN the start and end numbers. A null start or
                // end is passed as DBNull, and BETWEEN against SQL NULL matches no row.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQuery = strQuery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", (object)ObjInvoiceFilter.strStartNum ?? DBNull.Value));
                    lstParams.Add(new MySqlParameter("@EndNum", (object)ObjInvoiceFilter.strEndNum ?? DBNull.Value));
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // This is a prefix match, because CONCAT appends the % wildcard to the
                    // parameter. An LRNo of AB matches IM_CustRefNo values such as AB and AB12.
                    strQuery = strQuery + " and M.IM_CustRefNo like CONCAT(@LRNo, '%')";
                    lstParams.Add(new MySqlParameter("@LRNo", (object)ObjInvoiceFilter.LRNo.ToString()));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strQuery = strQuery + " and M.IM_Transport = @TransportName";
                    lstParams.Add(new MySqlParameter("@TransportName", (object)ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The text null is a sentinel meaning a blank delivery place. It is compared
                    // with a single-space literal instead of being sent as a parameter.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strQuery = strQuery + " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strQuery = strQuery + " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", (object)ObjInvoiceFilter.DeliveryAt.ToString()));
                    }
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    // The GST invoice type is matched against IM_Remarks3. The trailing newline
                    // only separates clauses in the SQL text.
                    strQuery = strQuery + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@GstInvoiceType", (object)ObjInvoiceFilter.GstInvoiceType));
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // L keeps rows whose IM_GIGST equals 0, and O keeps rows with a positive
                    // IM_GIGST. Any other non-empty value adds no condition.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strQuery = strQuery + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strQuery = strQuery + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strQuery = strQuery + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", (object)ObjInvoiceFilter.InvType.ToString()));
                }
                // -1 means no lower bound here, and no upper bound below. Any other value, 0
                // included, is written into the SQL and compared inclusively. Example: AmountFrom
                // 500 and AmountTo 1000 keep bills from 500 to 1000. The test is on IM_BillAmt
                // even when QtyType S later shows IM_Note3 as the bill amount.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQuery = strQuery + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQuery = strQuery + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strQuery = strQuery + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", (object)ObjInvoiceFilter.CashCredit));
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // As with delivery place, the text null means a blank city and is compared
                    // with a single space. Other values go through the @City parameter.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strQuery = strQuery + " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strQuery = strQuery + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", (object)ObjInvoiceFilter.City.ToString()));
                    }
                }
                // Only positive ids filter, for the sales account here and the user below. A value
                // of 0 or less leaves that column unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strQuery = strQuery + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strQuery = strQuery + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Due Bills keeps purchases whose IM_Date plus IM_PymtDays days falls on or
                    // before DueDate. A bill with 30 payment days appears once DueDate reaches the
                    // thirtieth day after its date. Other BillType values add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strQuery = strQuery + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With LastYearFlag T, the date range is ORed with a month range inside one
                    // bracket, so a row passes if either its date or its month number is in range.
                    // Other non-null values take the else branch.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strQuery = strQuery + " And (date(M.IM_Date) BETWEEN('" + strStartDate + "') and ('" + strTodate + "')";

                        // AmiMonthId 0 uses months 1 to 12, which every dated row meets. Otherwise
                        // the months of FromDate and ToDate are used: months 4 and 6 keep rows
                        // from April to June of any year. If FromDate's month is later, as 11 and
                        // 2, the month part matches nothing and only the date range applies.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strQuery += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            strQuery += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) "; 
                        }
                        
                    }
                    else
                    {
                        // The IM_Year condition is added only when the requested range lies wholly
                        // inside LorraTor.Company's FromDate to ToDate. A range reaching outside
                        // it is filtered by date alone, across years.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // BETWEEN is inclusive at both ends, and date() drops the time, so a
                        // purchase at any hour of the end date is kept.
                        strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + strStartDate + "') and ('" + strTodate + "')";
                    }
                }
                else
                {
                    // With no LastYearFlag, the same year and date rules apply as in the non-T
                    // branch above.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + strStartDate + "') and ('" + strTodate + "')";
                }



                // PRMtrs sums IT_Mtrs per purchase. The LEFT JOIN keeps purchases without
                // transaction rows, for which PRMtrs comes back as NULL.
                strQuery += " ) A    LEFT JOIN (select sum(IT_Mtrs) PRMtrs,IT_RefId ";
                strQuery += " from purchase_transaction     ";
                strQuery += " group by IT_RefId )C ON  C.IT_RefId = A.IM_ID ";

                // Rows are added to the list in invoice date order. Rows sharing a date have no
                // fixed order between them.
                strQuery += " Order By A.IM_Date ";

                // Parameters are attached in the order they were collected. MySQL matches them to
                // the text by name, not by position.
                MySqlCommand oCmd = new MySqlCommand(strQuery, cn);
                foreach (MySqlParameter objParam in lstParams)
                {
                    oCmd.Parameters.Add(objParam);
                }

                MySqlDataReader dr;
                // An error in the built SQL throws here and goes to the outer catch before any row
                // is read.
                dr = oCmd.ExecuteReader();

                try
                {
                while (dr.Read())
                {
                    Purchase dt = new Purchase();
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    dt.Year__IM_Year = dr["IM_Year"].ToString();
                    string strDate = dr["IM_Date"].ToString();
                    // Date columns are assigned only when not empty, so a NULL date leaves the
                    // property as the new Purchase holds it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }


                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    dt.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, AgentName and SalesAcc are alias columns from the joined
                    // account tables, not purchase_master fields.
                    dt.CustName = dr["CustName"].ToString();
                    dt.City = dr["City"].ToString();
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    dt.SalesAccName = dr["SalesAcc"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dt.AgentName = dr["AgentName"].ToString();
                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();


                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // From here to IM_RndOff, the charge and tax groups share one pattern. Desc
                    // and Perc stay as text, while Amt and the TotalAmt columns between the groups
                    // are parsed as double.
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    // QtyType S takes the bill amount from IM_Note3 and leaves it unset when that
                    // note is blank. Every other QtyType uses IM_BillAmt.
                    if (ObjInvoiceFilter.QtyType == "S")
                    {
                        if (dr["IM_Note3"] != null && dr["IM_Note3"].ToString() != "")
                        {
                            dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_Note3"].ToString());
                        }
                    }
                    else
                    {
                        dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    }

                    // PRAmt is left unset for purchases without transaction rows, where the
                    // left-joined PRMtrs is empty.
                    if (dr["PRMtrs"] != null && dr["PRMtrs"].ToString() != "")
                    {
                        dt.PRAmt = Convert.ToDouble(dr["PRMtrs"].ToString());
                    }



                    // The Chrg1 to Chrg9 amounts and IM_NetAmt are read only when ReceivedAmount
                    // is above zero. Otherwise they keep the values the new Purchase holds.
                    if (dt.ReceivedAmount > 0)
                    {

                        dt.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        dt.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        dt.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        dt.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        dt.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        dt.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        dt.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        dt.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        dt.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        dt.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    // BillAmt 1000 with ReceivedAmount 400 gives PendingAmount 600. With
                    // ReceivedAmount 0, PendingAmount is not assigned.
                    if (dt.ReceivedAmount != 0)
                    {
                        dt.PendingAmount = dt.BillAmt__IM_BillAmt - dt.ReceivedAmount;
                    }
                    // ReceivedClear becomes T only on exact double equality. 1000 received against
                    // 1000.004 billed stays unmarked, while 0 against 0 is marked.
                    if (dt.BillAmt__IM_BillAmt == dt.ReceivedAmount)
                    {
                        dt.ReceivedClear = "T";
                    }

                    // IM_Note2 and IM_Note1 hold quantities as text. Blank notes leave TotalQty
                    // and InvQty unset, and non-numeric text throws.
                    if (dr["IM_Note2"] != null && dr["IM_Note2"].ToString() != "")
                    {
                        dt.TotalQty = Convert.ToDouble(dr["IM_Note2"].ToString());
                    }

                    if (dr["IM_Note1"] != null && dr["IM_Note1"].ToString() != "")
                    {
                        dt.InvQty = Convert.ToDouble(dr["IM_Note1"].ToString());
                    }

                    // Rcvdmtrs is the Tb stock sum, so with QtyType S it counts only cleared
                    // stock.
                    if (dr["Rcvdmtrs"] != null && dr["Rcvdmtrs"].ToString() != "")
                    {
                        dt.RcvdQty = Convert.ToDouble(dr["Rcvdmtrs"].ToString());
                    }





                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // A row is added only after all its fields converted, so a row that fails
                    // midway is never partly added.
                    LstInvoice.Add(dt);
                }

                }
                finally
                {
                    // The reader is closed whether or not a row throws, which frees the
                    // connection opened above for later queries.
                    dr.Close();
                }
            }

            catch (Exception ex)
            {
                // The message carries the class name, this method's name, the exception text and
                // its source. It is shown to the user and written to the exception log. The
                // exception is not rethrown, so callers get the list as filled so far.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
