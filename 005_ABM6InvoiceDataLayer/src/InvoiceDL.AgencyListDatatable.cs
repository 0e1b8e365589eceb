/*
 * Reads invoice lists for agency reports from MySQL into DataTables, filtered by the fields of an
 * InvoiceFilter. The first method builds one query that joins each invoice with its account names
 * and cities, its quantity and bale totals, and its received and SR amounts, then returns a new
 * table, or null on error. The second runs one query per calendar month of the filter's date range
 * and appends every pass's rows to a table the caller passes in, adding bank, cash and charge
 * payment totals for each invoice. Both methods open their connection through
 * objCmp.ConnectForReader() into the shared field cn. Both report exceptions through a MessageBox
 * and oGlobal.objLog instead of rethrowing.
 */
#region
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.OleDb;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;
using Weldano;
#endregion
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region "Global Variable"

        #endregion

        #region ReadAllInvoice_AgencyList_Datatable
        /// <summary>
        /// Builds the SQL text piece by piece from the filter. Text values go in as MySqlParameter
        /// entries, while ids, amounts and dates are concatenated into the text. The method fills
        /// and returns a new DataTable. A null DateType throws inside the try, so the caller gets
        /// null, as with any other failure.
        /// </summary>
        public DataTable ReadAllInvoice_AgencyList_Datatable(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            try
            {
                // The connection is kept in the shared field cn, which the adapter below uses, so
                // it must be assigned before the adapter is created.
                cn = objCmp.ConnectForReader();

                List<ABM6_Invoice.Defination.Invoice> UserObj = new List<ABM6_Invoice.Defination.Invoice>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                // Both dates are formatted as yyyy-MM-dd so that MySQL reads them as date
                // literals. Any time of day on the filter dates is dropped.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select wraps the filtered invoice set so that the receipt joins and
                // the ORDER BY below can refer to its columns through the alias A.
                string strSQL = " select * from ";
                // account_master is joined six times under separate aliases, one for each role on
                // the invoice: customer party, customer, supplier party, supplier, agent and
                // second customer. AD and AD1 supply the customer city and the supplier city.
                strSQL += "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name,AD1.AD_City SuppCity ";
                strSQL += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E,account_master F,";
                // tb holds one row per invoice id from invoice_transaction. Its columns are the
                // summed pieces, the summed bale count and a list of bale numbers wrapped in
                // commas. For example, rows with bale numbers 12 and 123 give ",12,123,".
                strSQL += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ";
                // These are inner joins, so an invoice drops out of the result when any referenced
                // account, either account_detail row or its transaction rows is missing.
                strSQL += " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";
                strSQL += "  and M.IM_CustId = AD.AD_AccId ";
                strSQL += "  and M.IM_SuppId = AD1.AD_AccId ";
                
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length>0)
                    {
                        // Wrapping the search value in commas matches whole entries only.
                        // Searching for 12 gives "%,12,%", which matches ",12,123,". Searching for
                        // 2 gives "%,2,%", which does not match that list.
                        strSQL = strSQL + "  and BalseNo like  @BaleNoTran";
                        parameters.Add(new MySqlParameter("@BaleNoTran", "%," + ObjInvoiceFilter.BaleNoTran + ",%"));
                    }
                    
                }
               



                // With LastYearFlag "T", the date condition and the month condition added below
                // are grouped in parentheses and joined by OR. Otherwise only the date condition
                // follows this AND.
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    strSQL += " and ( ";
                }
                else
                {
                    strSQL += " and";
                }
                //Invoice date--
                if (DateType.ToString() == "InvoiceDate")
                {
                    strSQL += "  M.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }
                //Entry date--
                if (DateType.ToString() == "EntryDate")
                {
                    strSQL += " M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }
                // Deliver Date
                if (DateType.ToString() == "DeliverDate")
                {
                    strSQL += " M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    if (ObjInvoiceFilter.AmiMonthId == 0)
                    {
                        // month() returns 1 to 12 for every non-null entry date, so this OR lets
                        // every such row through, whatever the date range is.
                        strSQL += "  or month(M.IM_EntryDate)  between ('1') and ('12')  ) ";
                    }
                    else
                    {
                        // The months of FromDate and ToDate are compared with no year. For
                        // example, months 4 and 6 keep entries from April to June of any year.
                        strSQL += "  or month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                }
                // For each id filter, zero means no filter. A nonzero id is appended as a number.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    strSQL += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strSQL += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    strSQL += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    strSQL += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // The text "--All--" turns the station filter off. Any other value must equal
                // IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    strSQL += " and M.IM_Remarks2=@StationType";
                    parameters.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    strSQL += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // An empty InvoiceNo means no filter.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strSQL += " and M.IM_InvoiceNo=@InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    // The parameter binds as one value, so NOT IN here excludes exactly one prefix
                    // string.
                    strSQL += " and M.IM_Prefix NOT IN (@Suffix)";
                    parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                if (ObjInvoiceFilter.CommFlag!=null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    strSQL += " and M.IM_CommFlag=@CommFlag";
                    parameters.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag.ToString()));
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The text "null" selects invoices whose LR number is stored as a single
                    // space. Any other value is matched as a prefix through LIKE.
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        strSQL += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and M.IM_LRNo Like @LRNo";
                        parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    // As with LRNo, "null" selects a blank transport, and any other value must
                    // match exactly.
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        strSQL += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and M.IM_Transport = @TransportName";
                        parameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    // The customer city is filtered on AD. The supplier city below is filtered on
                    // AD1. The text "null" selects a blank city.
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        strSQL += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and AD.AD_City  = @City";
                        parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                    {
                        strSQL += " and AD1.AD_City  = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and AD1.AD_City  = @SuppCity";
                        parameters.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                    }
                }

                // -1 means no bound, so 0 is a real lower or upper limit. Both bounds together
                // form an inclusive range on IM_BillAmt.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strSQL = strSQL + " and M.IM_CustRefNo=@CustRefNo";
                    parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // An invoice is due on IM_Date plus IM_PymtDays days. An invoice dated day D
                    // with 30 payment days is kept when D+30 falls on or before DueDate. Any
                    // BillType other than "Due Bills" adds no condition.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSQL += @" and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + @"' ";
                    }
                }


                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }
                // A positive EditId narrows the result to that single invoice.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQL += " and M.IM_Id=" + ObjInvoiceFilter.EditId;
                }

                // This closes the inner select and names it A. That outer A is a separate scope
                // from the account_master alias A inside it.
                strSQL += "  ) A left join";
                // B holds the receipt total of each invoice from reference rows of type IS. It
                // leaves out SR rows and keeps rows whose flag is null, because NOT IN alone would
                // drop null flags. With the left join, invoices without receipts stay in the
                // result with a null RcvdAmount.
                strSQL += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // C holds the SR totals of each invoice. Its join to invoice_master through R_Id
                // brings in the SR entry's own invoice number as InvNo and its id as SrId.
                strSQL += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo,IM_InvNo InvNo,R_Id SrId  ";
                strSQL += "  from reference  R ,invoice_master IM where  R_RefType = 'IS'  and R_Flag = 'SR'  and IM.IM_Id = R.R_Id  group by R_RefId)  C on A.IM_Id = C.R_RefId ";


                // OrderByFlag "InvNo" sorts by invoice date and customer reference number. Any
                // other value, or null, sorts by entry date or invoice date, depending on
                // DateType, and then by IM_InvNo.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        // Both DateType branches here produce the same ordering.
                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL += " Order By A.IM_Date, A.IM_CustRefNo ";
                        }
                        else
                        {
                            strSQL += " Order By A.IM_Date, A.IM_CustRefNo";
                        }


                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL += " Order By A.IM_EntryDate, A.IM_InvNo ";
                        }
                        else
                        {
                            strSQL += " Order By A.IM_Date, A.IM_InvNo ";
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        strSQL += " Order By A.IM_EntryDate, A.IM_InvNo ";
                    }
                    else
                    {
                        strSQL += " Order By A.IM_Date, A.IM_InvNo ";
                    }
                }





                DataTable dt = new DataTable();

                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                // The parameter names collected above must match the @ placeholders in strSQL.
                // Each one was added together with its placeholder.
                da.SelectCommand.Parameters.AddRange(parameters.ToArray());
                da.Fill(dt);

                return dt;
            }
            catch (Exception er)
            {
                // Errors are shown to the user, written to the exception log and turned into a
                // null return, so callers must check for null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region ReadAllInvoice_AgencyList_CommList_Datatable
        /// <summary>
        /// Runs one query for each calendar month from FromDate to ToDate and appends every result
        /// to the caller's dt, which must already exist. Each row carries an invoice with its
        /// account names, its receipt data and its payment totals by bank, cash and five charge
        /// accounts. Nothing is returned. On error, rows from earlier passes stay in dt.
        /// </summary>
        public void ReadAllInvoice_AgencyList_CommList_Datatable(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
        {
            try
            {
                // These parts are captured once, before FromDate is advanced. The same-month test
                // inside the loop therefore always compares the original ends of the range.
                string FD = ObjInvoiceFilter.FromDate.Day.ToString();
                string FM = ObjInvoiceFilter.FromDate.Month.ToString();
                string FY = ObjInvoiceFilter.FromDate.Year.ToString();

                string TD = ObjInvoiceFilter.ToDate.Day.ToString();
                string TM = ObjInvoiceFilter.ToDate.Month.ToString();
                string TY = ObjInvoiceFilter.ToDate.Year.ToString();

                // Formatted once as well, so every pass bounds its dates by the original range,
                // even though the filter's FromDate moves forward.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // This counts the calendar months the range touches, both ends included. From
                // November of one year to February of the next gives 12 + 2 - 11 = 3, plus 1 makes
                // 4 passes: November, December, January and February. When ToDate lies in an
                // earlier month than FromDate, the count is zero or less and no pass runs.
                int MonthCount = ((ObjInvoiceFilter.ToDate.Year - ObjInvoiceFilter.FromDate.Year) * 12) + ObjInvoiceFilter.ToDate.Month - ObjInvoiceFilter.FromDate.Month;
                MonthCount = MonthCount + 1;
                for (int i = 0; i < MonthCount; i++)
                {
                    // Each pass opens its own connection and closes it after filling.
                    cn = objCmp.ConnectForReader();
                    // This is the month of the current pass, taken from FromDate as it has been
                    // advanced so far.
                    int MonthIs = ObjInvoiceFilter.FromDate.Month;
                    List<MySqlParameter> parameters = new List<MySqlParameter>();

                    // NetAmount adds the bank and cash payments, treating a missing total as 0.
                    // For example, BankAmt 500 with no cash rows gives 500. The charge totals are
                    // returned separately and are not included. ACID is 0 when an invoice has no
                    // AC transaction.
                    string strSQL = "  select A.*,B.RcvdAmount,B.R_Clear,B.R_Date,B.R_No,P.BankAmt,Q.CashAmt,R.Charg2Amt,S.Charg3Amt,T.Charg4Amt,U.Charg5Amt,V.Charg9Amt,ifnull(IT.IT_REFId,0)ACID, (ifnull(BankAmt,0)+ifnull(CashAmt,0)) NetAmount from ( " + System.Environment.NewLine;
                    strSQL += " select IM_ID,IM_CustRefNo,IM_Date,IM_LRNO,IM_LrDate,IM_CustId,IM_SuppId,IM_SPartyId,IM_CPartyId,IM_AgentId,IM_Transport,IM_CommPer,IM_AgentCommPer,IM_BillAmt ,IM_Year,";
                    strSQL = strSQL + " A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName, E.Am_AccName AgentName" + Environment.NewLine;
                    strSQL += " from invoice_master M ,reference R, account_master A, account_master B,  account_master C,account_master D,account_master E";
                    // Invoices with prefix AC are always left out of this list.
                    strSQL += " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId and  IM_Prefix != 'AC'";
                    // Because this is an inner join, only invoices with at least one matching
                    // non-SR reference row of type IS appear in the result.
                    strSQL += "  and R.R_Id = M.IM_Id and R.R_Type = 'IS'  and (R.R_Flag not in ('SR') or R.R_Flag is null)  ";

                    // Cleared 'A' means all. Any other character must equal R_Clear.
                    if (ObjInvoiceFilter.Cleared != 'A')
                    {
                        strSQL = strSQL + " and R.R_Clear = @Cleared  ";
                        parameters.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Cleared.ToString()));
                    }
                    // The exact-date branch is taken only when both ends fall in the same calendar
                    // month and year and LastYearFlag is not "T". Otherwise every pass filters by
                    // the month of FromDate; unless LastYearFlag is "T", the pass also keeps the
                    // year of FromDate and the day bounds of the range.
                    if (FM == TM && FY == TY && ObjInvoiceFilter.LastYearFlag != "T")
                    {
                        // The year filter is added only when the whole range lies within the
                        // company's period.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQL = strSQL + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        if (DateType.ToString() == "InvoiceDate")
                        {
                            strSQL = strSQL + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL += " and M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                        if (DateType.ToString() == "DeliverDate")
                        {
                            strSQL += " and M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "InvoiceDate")
                        {
                            // With LastYearFlag "T" this matches on the month number alone, with no
                            // year, so invoices of the same month from every year in the table are
                            // pulled. Otherwise the pass is held to the year of FromDate and the day
                            // bounds of the range. The single-month branch above narrows the
                            // rows by full date, and by IM_Year when the range lies within the
                            // company year.
                            strSQL += " and month(M.IM_Date) BETWEEN ('" + MonthIs + "') and ('" + MonthIs + "')";
                            // The year comes from the advanced FromDate, so a range crossing a
                            // year end moves forward with it. The December pass uses year Y, and
                            // the January pass uses year Y+1.
                            if (ObjInvoiceFilter.LastYearFlag != "T")
                                strSQL += " and year(M.IM_Date) = " + ObjInvoiceFilter.FromDate.Year + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                        if (DateType.ToString() == "EntryDate")
                        {
                            strSQL += " and month(M.IM_EntryDate) BETWEEN ('" + MonthIs + "') and ('" + MonthIs + "')";
                            if (ObjInvoiceFilter.LastYearFlag != "T")
                                strSQL += " and year(M.IM_EntryDate) = " + ObjInvoiceFilter.FromDate.Year + " and M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                        if (DateType.ToString() == "DeliverDate")
                        {
                            strSQL += " and  month(M.IM_DeliverDate) BETWEEN ('" + MonthIs + "') and ('" + MonthIs + "')";
                            if (ObjInvoiceFilter.LastYearFlag != "T")
                                strSQL += " and year(M.IM_DeliverDate) = " + ObjInvoiceFilter.FromDate.Year + " and M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                    }

                    // The same sentinels as in the first method apply here: 0 for ids, "--All--"
                    // for station, an empty string for text values and -1 for amounts.
                    if (ObjInvoiceFilter.PartyId != 0)
                    {
                        strSQL += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        strSQL += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                    }
                    if (ObjInvoiceFilter.SuppId != 0)
                    {
                        strSQL += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {
                        strSQL += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                    }
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        strSQL += " and M.IM_Remarks2=@StationType";
                        parameters.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                    }
                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        strSQL += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        strSQL += " and M.IM_InvoiceNo=@InvoiceNo";
                        parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo));
                    }
                    if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        // A single != comparison, which has the same effect as the single-value
                        // NOT IN in the first method.
                        strSQL = strSQL + " and M.IM_Prefix !=@Suffix";
                        parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag != "")
                    {
                        strSQL = strSQL + " and M.IM_CommFlag  = @CommFlag";
                        parameters.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                    }
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                    }
                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            strSQL += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'" + System.Environment.NewLine;
                        }
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        strSQL += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                    }
                    // This closes the invoice select as A. The outer join aliases R to V are
                    // separate scopes from the reference alias R used inside it.
                    strSQL = strSQL + " ) A" + System.Environment.NewLine;

                    // IT lists the invoice ids that appear as IT_RefId on AC transactions, and
                    // feeds ACID.
                    strSQL = strSQL + "     left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on ";
                    strSQL = strSQL + "  A.IM_Id = IT.IT_RefId ";
                    strSQL = strSQL + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";

                    // P sums the PYMT rows of each invoice posted to any account in the bank group
                    // oGlobal.GrpBank.
                    strSQL = strSQL + " left join (select R_RefId RefIdB ,sum(R_Amt) BankAmt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " WHERE R_Type = 'PYMT' and R_AccId in(select AM_AccId from account_master where AM_GrpNo = " + oGlobal.GrpBank + ")" + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId) P ON A.IM_ID = P.RefIdB" + Environment.NewLine;
                    // Q sums the PYMT rows posted to the single cash account oGlobal.cashAcc.
                    strSQL = strSQL + " left join (SELECT R_RefId RefIdC,sum(R_Amt) CashAmt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.cashAcc + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) Q ON A.IM_ID = Q.RefIdC" + Environment.NewLine;
                    // The joins R through V each sum the PYMT rows for one charge account taken
                    // from oGlobal. Each one yields its own column, which is null when no row
                    // exists.
                    strSQL = strSQL + " left join (select R_RefId RefId2,sum(R_Amt) Charg2Amt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg2 + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) R ON A.IM_ID = R.RefId2" + Environment.NewLine;
                    strSQL = strSQL + " left join (select R_RefId RefId3,sum(R_Amt) Charg3Amt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg3 + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) S ON A.IM_ID = S.RefId3" + Environment.NewLine;
                    strSQL = strSQL + " left join (select R_RefId RefId4,sum(R_Amt) Charg4Amt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg4 + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) T ON A.IM_ID = T.RefId4" + Environment.NewLine;
                    strSQL = strSQL + " left join (select R_RefId RefId5,sum(R_Amt) Charg5Amt from reference_transaction   " + Environment.NewLine;
                    strSQL = strSQL + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg5 + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) U ON A.IM_ID = U.RefId5" + Environment.NewLine;
                    strSQL = strSQL + " left join (select R_RefId RefId9,sum(R_Amt) Charg9Amt from reference_transaction    " + Environment.NewLine;
                    strSQL = strSQL + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg9 + Environment.NewLine;
                    strSQL = strSQL + " group by R_RefId,R_AccId) V ON A.IM_ID = V.RefId9" + Environment.NewLine;

                    MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                    da.SelectCommand.Parameters.AddRange(parameters.ToArray());
                    // Fill appends to dt. The first pass creates the columns, and each later pass
                    // adds rows under the same column names.
                    da.Fill(dt);
                    cn.Close();

                    // This advances the filter object's own FromDate, which drives the next pass.
                    // The caller's filter is left one month past the last month processed.
                    ObjInvoiceFilter.FromDate = ObjInvoiceFilter.FromDate.AddMonths(1);
                }
            }
            catch (Exception er)
            {
                // Errors stop the remaining passes. They are shown to the user and logged, and
                // rows already filled stay in dt.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
