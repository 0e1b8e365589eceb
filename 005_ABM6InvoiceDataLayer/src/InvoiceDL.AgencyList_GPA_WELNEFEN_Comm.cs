/*
 * Builds MySQL queries that list invoice_master rows with agent, customer, supplier and party
 * names and the customer's city, turning an InvoiceFilter into WHERE clauses by string
 * concatenation. Both methods share the same joins and nearly the same filter chain. The second
 * wraps that query in a derived table, adds a generated flag from invoice_transaction and,
 * optionally, a received-amount total, and can return the SQL without running it. Each method
 * opens a reader connection into the shared cn field and fills the ref DataTable through a
 * MySqlDataAdapter. On any exception it shows a message box and writes the exception log instead
 * of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Replaces dtInvoice with the rows that match the filter, so rows the caller had before
        /// are dropped. If a failure happens after the new table is created, that table stays empty
        /// and the caller gets no exception, only the message box and the log entry.
        /// </summary>
        public void ReadAllInvoice_AgencyListGPA(InvoiceFilter ObjInvoiceFilter, String DateType, String RFlag, ref DataTable dtInvoice)
        {
            try
            {
                // Dates are rendered as yyyy-MM-dd text so they can be placed inside quoted SQL
                // literals for the BETWEEN range below.
                String strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                dtInvoice = new DataTable();
                // The connection goes into the class field cn, not a local, so other members of
                // this partial class that use cn see the same connection.
                cn = objCmp.ConnectForReader(0);
                String sqlcmd = "";
                // Two values are computed here. PymtAmt is IM_Chrg8Amt plus IM_Chrg1Amt, and
                // Pending is IM_BillAmt minus IM_NetAmt. For example, BillAmt 1000 with NetAmt 600
                // gives Pending 400.
                sqlcmd = "   select  IM_Id,IM_InvoiceNo,IM_EntryDate,IM_Date,IM_CustRefno,IM_CpartyId,IM_CustId ,IM_SuppId,IM_SPartyId,IM_AgentId,IM_BillAmt,IM_Freight,(IM_Chrg8Amt+IM_Chrg1Amt) PymtAmt,(IM_BillAmt - IM_NetAmt) Pending, ";
                sqlcmd = sqlcmd + "  IM_NetAmt,IM_RcvdDate,IM_CommPer,IM_AgentCommPer,IM_LRNo,IM_LRDate,IM_Transport,IM_BaleNo,IM_Remarks2,IM_Remarks1,IM_VchNo,IM_Year,IM_RMClear,";
                sqlcmd = sqlcmd + " A.AM_AccName AgentName ,C.AM_AccName CustomerName,C1.AM_AccName PartyNameCustomer,S.AM_AccName SupplierName,S1.AM_AccName PartyNameSupplier,AD.AD_City City ";
                // The comma list with equality conditions works as inner joins. An invoice appears
                // only if its agent, customer, customer party, supplier and supplier party all
                // exist in account_master and its customer has an account_detail row.
                sqlcmd = sqlcmd + " from invoice_master M,account_master A ,account_master C,account_master C1,account_master S,account_master S1,account_detail AD";
                // Invoices whose prefix is SR or AC are never listed, whatever the filter says.
                sqlcmd = sqlcmd + "   where     M.IM_Prefix NOT IN ('SR','AC') ";
                sqlcmd = sqlcmd + " and M.IM_AgentId = A.AM_AccId ";
                sqlcmd = sqlcmd + " and M.IM_CustId = C.AM_AccId ";
                sqlcmd = sqlcmd + " and M.IM_CpartyId = C1.AM_AccId ";
                sqlcmd = sqlcmd + " and M.IM_SuppId = S.AM_AccId ";
                sqlcmd = sqlcmd + " and M.IM_SPartyId = S1.AM_AccId ";
                sqlcmd = sqlcmd + " and M.IM_CustId = AD.AD_AccId ";
                // A positive EditId selects that single invoice and skips every date and field
                // filter in the else branch. The GST filter and the ordering after this block
                // still apply.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_Id = " + ObjInvoiceFilter.EditId;
                }
                else
                {
                    String StrDate = "";
                    // DateType must exactly match one of three texts, and the match is
                    // case-sensitive. It picks which date column the range is tested on: invoice,
                    // entry or delivery date.
                    if (DateType.ToString() == "InvoiceDate")
                        StrDate = "M.IM_Date";
                    if (DateType.ToString() == "EntryDate")
                        StrDate = "M.IM_EntryDate";
                    if (DateType.ToString() == "DeliverDate")
                        StrDate = "M.IM_DeliverDate";
                    // The year condition is added only when the whole requested range lies inside
                    // Company.FromDate to Company.ToDate. A range reaching outside that period is
                    // tested on dates alone, across all years.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        sqlcmd = sqlcmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // BETWEEN includes both ends, so invoices dated on FromDate and on ToDate both
                    // match.
                    sqlcmd = sqlcmd + " And " + StrDate + " BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";

                    // For each id filter, 0 means the filter is not applied. Any other value
                    // becomes an exact numeric match.
                    if (ObjInvoiceFilter.PartyId != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId; ;
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                    }
                    if (ObjInvoiceFilter.SuppId != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                    }
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                    {
                        // Free-text values are passed through MySqlHelper.EscapeString before
                        // being wrapped in single quotes.
                        sqlcmd = sqlcmd + " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'";
                    }
                    if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    {
                        sqlcmd = sqlcmd + " and M.IM_BaleNo = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.BaleNoTran) + "'";
                    }
                    // The text "--All--" turns the station filter off. Any other StationType text
                    // must equal IM_Remarks2.
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        sqlcmd = sqlcmd + " and M.IM_Remarks2='" + MySqlHelper.EscapeString(ObjInvoiceFilter.StationType.ToString()) + "'";
                    }
                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                    }
                    // An empty InvoiceNo means no invoice-number filter. Any other value must
                    // match exactly.
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        sqlcmd = sqlcmd + " and M.IM_InvoiceNo='" + MySqlHelper.EscapeString(ObjInvoiceFilter.InvoiceNo ?? "") + "'";
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        sqlcmd = sqlcmd + " and M.IM_CommFlag='" + MySqlHelper.EscapeString(ObjInvoiceFilter.CommFlag) + "'";
                    }
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        // The literal text "null" selects rows whose LR number is a single space.
                        // Any other value is a prefix match, so "AB" matches "AB123".
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                            sqlcmd += " and M.IM_LRNo  = ' ' ";
                        else
                            sqlcmd = sqlcmd + " and M.IM_LRNo Like '" + MySqlHelper.EscapeString(ObjInvoiceFilter.LRNo) + "%'";
                    }
                    // Same "null" convention as the LR number, but the transport name must match
                    // exactly, not by prefix.
                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                            sqlcmd += " and M.IM_Transport  = ' ' ";
                        else
                            sqlcmd = sqlcmd + " and M.IM_Transport = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.TransportName) + "'";
                    }
                    // -1 means no bound. 0 is a real bound, so AmountFrom 0 still adds IM_BillAmt
                    // >= 0.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sqlcmd = sqlcmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sqlcmd = sqlcmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                    }
                    // Paid bills are those with BillAmt equal to NetAmt, which means a Pending of
                    // 0. Unpaid bills are all others, such as the 1000/600 case above.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        sqlcmd += " and M.IM_BillAmt = M.IM_NetAmt ";
                    }
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills")
                    {
                        sqlcmd += " and M.IM_BillAmt != M.IM_NetAmt ";
                    }
                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sqlcmd = sqlcmd + " and M.IM_CustRefNo='" + MySqlHelper.EscapeString(ObjInvoiceFilter.CustRefNo) + "'";
                    }
                    // "Due Bills" keeps invoices whose date plus IM_PymtDays falls on or before
                    // DueDate. An invoice dated on day D with 30 payment days matches once DueDate
                    // is D+30 or later. Because BillType holds a single value, this case and the
                    // paid/unpaid cases never combine.
                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            sqlcmd = sqlcmd + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        }
                    }
                    // A positive UserId limits the list to invoices stored with that IM_UserId.
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        sqlcmd = sqlcmd + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                    }
                }
                // "Y" keeps invoices with GST above zero and "N" keeps invoices with GST equal to
                // zero. Null or any other value adds no GST condition.
                if (ObjInvoiceFilter.GSTApproved != null)
                {
                    if (ObjInvoiceFilter.GSTApproved == "Y")
                    {
                        sqlcmd += " and M.IM_GST  > 0";
                    }
                    else if (ObjInvoiceFilter.GSTApproved == "N")
                    {
                        sqlcmd += " and M.IM_GST  = 0";
                    }
                }
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    // OrderByFlag "InvNo" sorts by invoice date, then customer reference, whatever
                    // DateType is. Any other flag, or null, sorts by entry date when DateType is
                    // "EntryDate" and by invoice date otherwise, then by IM_InvNo.
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo ";
                        }
                        else
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo";
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlcmd += " Order By M.IM_EntryDate, M.IM_InvNo ";
                        }
                        else
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_InvNo ";
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        sqlcmd += " Order By M.IM_EntryDate, M.IM_InvNo ";
                    }
                    else
                    {
                        sqlcmd += " Order By M.IM_Date, M.IM_InvNo ";
                    }
                }

                // The adapter opens and uses cn as needed and loads every matching row into
                // dtInvoice in the order set by ORDER BY.
                MySqlDataAdapter dtadap = new MySqlDataAdapter(sqlcmd, cn);
                dtadap.Fill(dtInvoice);
                cn.Clone();
            }
            catch (Exception Ex)
            {
                // The error text holds the class name, the method name, the exception message and
                // its source. It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the commission listing query and returns its text. When blnQueryFlag is true the
        /// query is only built, not run, and dtInvoice stays a new empty table. RFromDate and
        /// RToDate are used only when Receiveddtflag is set.
        /// </summary>
        public String ReadAllInvoice_AgencyListWELNEFEN_Comm(InvoiceFilter ObjInvoiceFilter, String DateType, String RFlag, ref DataTable dtInvoice, bool blnQueryFlag)
        {
            try
            {
                String strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // These received-date strings are used only by the plain received-date range
                // further down.
                String strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                String strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                dtInvoice = new DataTable();
                cn = objCmp.ConnectForReader(0);
                String sqlcmd = " " + Environment.NewLine;
                // The outer select reads every column of the derived table A. It adds GenFlag,
                // which is the invoice's own id when a matching invoice_transaction row exists and
                // 0 otherwise.
                sqlcmd = "  select A.*,ifnull(GenFlag,0) GenFlag   " + Environment.NewLine;
                // This extra column refers to alias C, which exists only when the join under the
                // same flag is appended at the end. Both conditions must stay in step, or the SQL
                // names an unknown table.
                if (ObjInvoiceFilter.CommCalculateFlag == true)
                {
                    sqlcmd += "  ,ifnull(C.RcvdAMt,0) PymtAmt  ";
                }
                // Unlike the first method, the inner select returns IM_GST and all nine charge
                // columns separately and has no Pending column.
                sqlcmd = sqlcmd + " from (  select IM_GST, IM_Id,IM_InvoiceNo,IM_EntryDate,IM_Date,IM_CustRefno,IM_CpartyId,IM_CustId ,IM_SuppId,IM_SPartyId,IM_AgentId,IM_BillAmt,IM_Freight,(IM_Chrg8Amt+IM_Chrg1Amt) PymtAmt,IM_Chrg1Amt,IM_Chrg2Amt,IM_Chrg3Amt,IM_Chrg4Amt,IM_Chrg5Amt,IM_Chrg6Amt,IM_Chrg7Amt,IM_Chrg8Amt,IM_Chrg9Amt,IM_CommPer,IM_AgentCommPer,IM_NetAmt,  " + Environment.NewLine;
                sqlcmd = sqlcmd + "  IM_RcvdDate,IM_LRNo,IM_LRDate,IM_Transport,IM_BaleNo,IM_Remarks2,IM_Remarks1,IM_VchNo,IM_Year, " + Environment.NewLine;
                sqlcmd = sqlcmd + " A.AM_AccName AgentName ,C.AM_AccName CustomerName,C1.AM_AccName PartyNameCustomer,S.AM_AccName SupplierName,S1.AM_AccName PartyNameSupplier,AD.AD_City City  " + Environment.NewLine;
                sqlcmd = sqlcmd + " from invoice_master M,account_master A ,account_master C,account_master C1,account_master S,account_master S1,account_detail AD " + Environment.NewLine;
                sqlcmd = sqlcmd + "   where     M.IM_Prefix NOT IN ('SR','AC')  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_AgentId = A.AM_AccId  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_CustId = C.AM_AccId  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_CpartyId = C1.AM_AccId  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_SuppId = S.AM_AccId  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_SPartyId = S1.AM_AccId  " + Environment.NewLine;
                sqlcmd = sqlcmd + " and M.IM_CustId = AD.AD_AccId  " + Environment.NewLine;

                String StrDate = " " + Environment.NewLine;
                if (DateType.ToString() == "InvoiceDate")
                    StrDate = "M.IM_Date " + Environment.NewLine;
                if (DateType.ToString() == "EntryDate")
                    StrDate = "M.IM_EntryDate " + Environment.NewLine;
                if (DateType.ToString() == "DeliverDate")
                    StrDate = "M.IM_DeliverDate " + Environment.NewLine;

                // With LastYearFlag "T", month and day are tested together as one range in any
                // year, and only when AmiMonthId is above 1. Otherwise this branch adds no date
                // filter at all. Take From 5 Mar and To 20 May: any date from 5 Mar to 20 May of
                // any year matches.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // Any LastYearFlag other than "T" takes the same path as a null flag, applying
                    // the year check and the full date range.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId > 1)
                        {
                            sqlcmd = sqlcmd + "  and (month(" + StrDate + ") * 100 + day(" + StrDate + "))  between (" + (ObjInvoiceFilter.FromDate.Month * 100 + ObjInvoiceFilter.FromDate.Day) + ") and (" + (ObjInvoiceFilter.ToDate.Month * 100 + ObjInvoiceFilter.ToDate.Day) + ")    " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            sqlcmd = sqlcmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        sqlcmd = sqlcmd + " And " + StrDate + " BETWEEN ('" + strFromDate + "') and ('" + strToDate + "') " + Environment.NewLine;
                    }
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        sqlcmd = sqlcmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sqlcmd = sqlcmd + " And " + StrDate + " BETWEEN ('" + strFromDate + "') and ('" + strToDate + "') " + Environment.NewLine;
                }

                // A received-date condition is added only when Receiveddtflag is true and
                // LastYearFlagRcvdDate is not null. When LastYearFlagRcvdDate is null, no
                // received-date limit applies at all.
                if (ObjInvoiceFilter.Receiveddtflag)
                {
                    if (ObjInvoiceFilter.LastYearFlagRcvdDate != null)
                    {
                        if (ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                        {
                            if (ObjInvoiceFilter.AmiMonthRcvdId > 1)
                            {
                                // Received dates are compared by month and day only, as
                                // month×100+day. RFromDate 1 Apr and RToDate 30 Jun give 401 and
                                // 630, so a receipt on 15 May of any year (515) matches.
                                sqlcmd = sqlcmd + "  and (month(IM_RcvdDate) * 100 + day(IM_RcvdDate))  between (" + (ObjInvoiceFilter.RFromDate.Month * 100 + ObjInvoiceFilter.RFromDate.Day) + ") and (" + (ObjInvoiceFilter.RToDate.Month * 100 + ObjInvoiceFilter.RToDate.Day) + ")    " + Environment.NewLine;
                            }
                        }
                        else
                        {
                            // This received-date range uses full dates and adds no IM_Year
                            // condition.
                            sqlcmd = sqlcmd + " And IM_RcvdDate  BETWEEN ('" + strRFromDate + "') and ('" + strRToDate + "') " + Environment.NewLine;
                        }
                    }
                }


                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    sqlcmd = sqlcmd + " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                {
                    sqlcmd = sqlcmd + " and M.IM_BaleNo = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.BaleNoTran) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sqlcmd = sqlcmd + " and M.IM_Remarks2='" + MySqlHelper.EscapeString(ObjInvoiceFilter.StationType.ToString()) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sqlcmd = sqlcmd + " and M.IM_InvoiceNo='" + MySqlHelper.EscapeString(ObjInvoiceFilter.InvoiceNo ?? "") + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    sqlcmd = sqlcmd + " and M.IM_CommFlag='" + MySqlHelper.EscapeString(ObjInvoiceFilter.CommFlag) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        sqlcmd = sqlcmd + " and M.IM_LRNo  = ' '  " + Environment.NewLine;
                    else
                        sqlcmd = sqlcmd + " and M.IM_LRNo Like '" + MySqlHelper.EscapeString(ObjInvoiceFilter.LRNo) + "%' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        sqlcmd = sqlcmd + " and M.IM_Transport  = ' '  " + Environment.NewLine;
                    else
                        sqlcmd = sqlcmd + " and M.IM_Transport = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.TransportName) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlcmd = sqlcmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlcmd = sqlcmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    sqlcmd = sqlcmd + " and M.IM_BillAmt = M.IM_NetAmt  " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType == "UnPaid Bills")
                {
                    sqlcmd = sqlcmd + " and M.IM_BillAmt != M.IM_NetAmt  " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlcmd = sqlcmd + " and M.IM_CustRefNo='" + MySqlHelper.EscapeString(ObjInvoiceFilter.CustRefNo) + "' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlcmd = sqlcmd + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  " + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlcmd = sqlcmd + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + " " + Environment.NewLine;
                }
                // In this method the second sort key is IM_CustRefNo in every branch. The first
                // key is IM_EntryDate only when OrderByFlag is not "InvNo" and DateType is
                // "EntryDate", and IM_Date otherwise.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo  " + Environment.NewLine;
                        }
                        else
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlcmd += " Order By M.IM_EntryDate, M.IM_CustRefNo  " + Environment.NewLine;
                        }
                        else
                        {
                            sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo  " + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        sqlcmd += " Order By M.IM_EntryDate, M.IM_CustRefNo  " + Environment.NewLine;
                    }
                    else
                    {
                        sqlcmd += " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                    }
                }

                // This closes the derived table. Inside it, A is the agent's account_master row,
                // while outside it A names the whole filtered invoice list.
                sqlcmd += " ) A   " + Environment.NewLine;
                // The left join keeps invoices with no AC transaction referencing them. For those
                // rows GenFlag comes back null, and the outer ifnull turns it into 0.
                sqlcmd += " left join (select IT_RefId GenFlag from invoice_transaction where IT_RefId > 0 and IT_RefType = 'AC' ) B on A.IM_Id = B.GenFlag  " + Environment.NewLine;
                if (ObjInvoiceFilter.CommCalculateFlag == true)
                {
                    // Sums R_Amt per referenced invoice over IC reference rows, leaving out those
                    // flagged SR. Invoices with no such receipts get PymtAmt 0 through the outer
                    // ifnull.
                    sqlcmd += " left join (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('IC')  and R_Flag != 'SR' " + Environment.NewLine;
                    // Only receipts posted to accounts in the bank or cash groups are counted. The
                    // two group numbers from oGlobal are pasted into the IN list as they stand.
                    sqlcmd += " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                    sqlcmd += "   group by R_RefId)  C on A.IM_Id = C.R_RefId " + Environment.NewLine;
                }
                // With blnQueryFlag false the query runs against cn. With it true the caller
                // receives only the SQL text.
                if (blnQueryFlag == false)
                {
                    MySqlDataAdapter dtadap = new MySqlDataAdapter(sqlcmd, cn);
                    // CommandTimeout is in seconds, so this query may run for up to an hour before
                    // the provider gives up.
                    dtadap.SelectCommand.CommandTimeout = 3600;
                    dtadap.Fill(dtInvoice);
                    cn.Clone();
                }
                // The returned text keeps each clause on its own line because every piece ends
                // with Environment.NewLine.
                return sqlcmd;
            }
            catch (Exception Ex)
            {
                // Errors are reported the same way as in the first method. The empty string
                // returned here tells callers that no query text was produced.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
    }
}
