/*
 * Reads invoice and opening-reference rows from MySQL into DataTables for agency listing screens,
 * and totals pending bill amounts. Each listing method builds one SQL string by appending a
 * condition for each InvoiceFilter field that holds a value other than its "no filter" value.
 * Free-text values are bound as MySqlCommand parameters, while ids, amounts and dates are written
 * straight into the text. Every method sets the shared field cn from objCmp.ConnectForReader(0)
 * before its query. Every method also catches any exception, shows it in a message box, writes it
 * to the exception log and does not rethrow. The first method runs one query per calendar month of
 * the range and moves ObjInvoiceFilter.FromDate forward one month after each pass.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using Weldano;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {




        /// <summary>
        /// Fills dtInvoice with invoice lines joined to party, customer, supplier, agent and city
        /// names, plus received and outstanding amounts from the reference table. It loops once per
        /// calendar month from FromDate to ToDate, running one query per pass and appending its
        /// rows to the same table. Example: 2023-11-15 to 2024-02-10 gives (2024-2023)*12 + (2-11)
        /// + 1 = 4 passes, for months 11, 12, 1 and 2. If ToDate is in an earlier month than
        /// FromDate, the count is zero or less and dtInvoice stays an empty table with no columns.
        /// </summary>
        public void ReadAllInvoice_AgencyList_WELNEFEN(InvoiceFilter ObjInvoiceFilter,string DateType, string RFlag, ref DataTable dtInvoice)
        {
            try
            {

                string dayFrom = "";
                string monthFrom = "";
                string yearFrom = "";
                string dayTo = "";
                string monthTo = "";
                string yearTo = "";


                string iDateFrom = "";
                string iDateTo = "";

            dayFrom = ObjInvoiceFilter.FromDate.Day.ToString();
            monthFrom = ObjInvoiceFilter.FromDate.Month.ToString();
            yearFrom = ObjInvoiceFilter.FromDate.Year.ToString();

            dayTo = ObjInvoiceFilter.ToDate.Day.ToString();
            monthTo = ObjInvoiceFilter.ToDate.Month.ToString();
            yearTo = ObjInvoiceFilter.ToDate.Year.ToString();

            // iDateFrom and iDateTo are taken once from the starting dates, so every pass keeps
            // the same overall day limits even after FromDate moves.
            iDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            iDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");



            int count_CPartyDate;

            count_CPartyDate = (ObjInvoiceFilter.ToDate.Year - ObjInvoiceFilter.FromDate.Year) * 12
                + (ObjInvoiceFilter.ToDate.Month - ObjInvoiceFilter.FromDate.Month);
            // The month difference ignores the days, so adding one counts both end months. A range
            // inside one month therefore gives exactly one pass.
            count_CPartyDate = count_CPartyDate + 1;

            // The table is created once before the loop and is not reset inside it, so each pass
            // adds to the rows of the passes before it.
            dtInvoice = new DataTable();
            int m;
            int no;

            for (m = 0; m < count_CPartyDate; m++)
            {
                cn = objCmp.ConnectForReader(0);
                // no is read from FromDate at the start of each pass, and FromDate gains a month
                // at the end of every pass, so no walks through the months. AddMonths clamps to
                // the last day of a month (Jan 31 becomes Feb 28 or 29), which does not change the
                // month number.
                no = ObjInvoiceFilter.FromDate.Month;
                // A new command on each pass means each pass starts with an empty parameter list,
                // so the same parameter names can be added again.
                MySqlCommand cmd = new MySqlCommand();
                // The outer select wraps the filtered invoice rows as A and adds three values.
                // RcvdAmount is the received total, or 0 when there is no receipt. OutStanding is
                // the bill amount minus the received total. PymtAmt is the sum of two charge
                // amounts. Example: IM_BillAmt 1000 with receipts of 600 gives RcvdAmount 600 and
                // OutStanding 400; with no receipts it gives 0 and 1000.
                string sqlstr = " select *,Ifnull(RcvdAmount1,0)RcvdAmount,(A.IM_BillAmt - Ifnull(RcvdAmount1,0)) OutStanding,(IM_Chrg8Amt + IM_Chrg1Amt) PymtAmt from ";
                sqlstr += "(select M.*, IT.IT_Id ,IT.IT_PCs,IT.IT_Desc1 Bales, IT.IT_Desc4 BalseNo , A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City  ";
                // These are inner joins, so an invoice appears only if all five account ids are
                // found in account_master, its customer has an account_detail row, and it has a
                // reference row of type 'IS'. The join to invoice_transaction gives one row per
                // transaction line, and each such row repeats the invoice's header columns and
                // bill amount.
                sqlstr += " from invoice_master M ,invoice_transaction IT, account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E, reference R";
                sqlstr += " where  M.IM_Id=IT.IT_Id and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId ";


                sqlstr += "  and M.IM_CustId = AD.AD_AccId ";

                // Reference rows flagged 'SR' are left out. The IS NULL test keeps rows that have
                // no flag, because NOT IN never matches a null R_Flag.
                sqlstr += "  and R.R_Id = M.IM_Id and R.R_Type = 'IS'  and (R.R_Flag not in ('SR') or R.R_Flag is null)  ";



                // Cleared 'A' means no clearing filter. Any other character is bound as a
                // one-character string and compared with R_Clear.
                if (ObjInvoiceFilter.Cleared != 'A')
                {
                    sqlstr = sqlstr + "  and R.R_Clear = @Cleared  ";
                    cmd.Parameters.AddWithValue("@Cleared", ObjInvoiceFilter.Cleared.ToString());
                }

                // BaleNoTran is matched against the transaction line's IT_Desc4 column, so only
                // the matching lines of an invoice are kept.
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        sqlstr = sqlstr + "  and IT.IT_Desc4 =  @BaleNoTran";
                        cmd.Parameters.AddWithValue("@BaleNoTran", ObjInvoiceFilter.BaleNoTran);
                    }
                }


                // The month and year numbers are compared. When both match and
                // LastYearFlag is not "T", the exact day range is used. Otherwise each pass
                // matches on the pass's month, as below.
                if ((monthFrom == monthTo) && (yearFrom == yearTo) && (ObjInvoiceFilter.LastYearFlag != "T"))
                    {

                    // The IM_Year condition using objCmp.CurrentYear is added only when the whole
                    // requested range lies within Company.FromDate to Company.ToDate. A range that
                    // reaches outside that period is searched across all years.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && ((ObjInvoiceFilter.ToDate <= Company.ToDate)))
                    {
                        {
                            sqlstr = sqlstr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                    }

                    // DateType chooses which date column is limited. Any value other than the
                    // three names, in either branch, adds no date condition at all.
                    if (DateType.ToString() == "InvoiceDate")
                     {
                         // IM_Date is wrapped in date(), so a stored time of day still matches the
                         // last day of the range. The entry and delivery dates below are compared
                         // as stored.
                         sqlstr = sqlstr + " and date(M.IM_Date) BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')";
                      }
                        if (DateType.ToString() == "EntryDate")
                    {
                        sqlstr = sqlstr + " and M.IM_EntryDate BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')";
                    }
                        if (DateType.ToString() == "DeliverDate")
                    {
                        sqlstr = sqlstr + " and M.IM_DeliverDate BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')";
                    }
                   
                }
                else
                    
                {
                    // This branch compares month(date) with the pass's month number. Unless
                    // LastYearFlag is "T", it also compares the year and keeps only dates inside the
                    // requested range; with "T", that month of every stored year is included.
                    if (DateType.ToString() == "InvoiceDate")
                    { 
                    // Continuing the four-pass example with LastYearFlag not "T": on the third
                    // pass no is 1 and FromDate.Year is 2024. Rows must therefore fall in January
                    // 2024 and also within 2023-11-15 to 2024-02-10.
                    sqlstr = sqlstr + " and month(M.IM_Date) BETWEEN ('"+ no +"') and ('"+ no +"')" + (ObjInvoiceFilter.LastYearFlag != "T" ? " and year(M.IM_Date) = " + ObjInvoiceFilter.FromDate.Year + " and date(M.IM_Date) BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')" : "");
                    }
                    if (DateType.ToString() == "EntryDate")
                    {
                        sqlstr = sqlstr + " and month(M.IM_EntryDate) BETWEEN ('" + no + "') and ('" + no + "')" + (ObjInvoiceFilter.LastYearFlag != "T" ? " and year(M.IM_EntryDate) = " + ObjInvoiceFilter.FromDate.Year + " and date(M.IM_EntryDate) BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')" : "");
                    }
                    if (DateType.ToString() == "DeliverDate")
                    {
                        sqlstr = sqlstr + " and  month(M.IM_DeliverDate) BETWEEN ('" + no + "') and ('" + no + "')" + (ObjInvoiceFilter.LastYearFlag != "T" ? " and year(M.IM_DeliverDate) = " + ObjInvoiceFilter.FromDate.Year + " and date(M.IM_DeliverDate) BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')" : "");
                    }
                }
                    // Each id filter treats 0 as "any". A non-zero id is written into the SQL text
                    // as a number.
                    if (ObjInvoiceFilter.PartyId != 0)
                {
                    sqlstr = sqlstr + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + "";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlstr = sqlstr + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sqlstr = sqlstr + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + "";
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sqlstr = sqlstr + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + "";
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sqlstr = sqlstr + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + "";
                }
                // The text --All-- stands for no station filter. Any other StationType must equal
                // IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sqlstr = sqlstr + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sqlstr = sqlstr + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                // An empty InvoiceNo means no filter. Any other value must match the invoice
                // number exactly.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sqlstr = sqlstr + " and M.IM_InvoiceNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }
                // The whole Suffix string is bound as one value, so NOT IN leaves out only
                // invoices whose prefix equals that full text.
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_Prefix NOT IN (@Suffix)";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_CommFlag=@CommFlag";
                    cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag.ToString());
                }
                // The literal text "null" selects invoices whose LR number is a single space. Any
                // other non-empty text is a prefix match, so 12 matches 12, 123 and 12A.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        sqlstr += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and M.IM_LRNo Like CONCAT(@LRNo, '%')";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }
                // TransportName uses the same "null" keyword for a single-space value. Any other
                // value needs an exact match.
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        sqlstr += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and M.IM_Transport = @TransportName";
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                    }
                }
                // City is tested against the customer's account_detail row already joined as AD.
                // "null" again selects a single-space city.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        sqlstr += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // Supplier city is checked with an EXISTS subquery on IM_SuppId. This filters the
                // invoice without joining another account_detail table, so no extra rows are
                // added.
                if (ObjInvoiceFilter.SuppCity != null && ObjInvoiceFilter.SuppCity != "")
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                    {
                        sqlstr += " and exists (select 1 from account_detail AD1 where AD1.AD_AccId = M.IM_SuppId and AD1.AD_City  = ' ') ";
                    }
                    else
                    {
                        sqlstr = sqlstr + " and exists (select 1 from account_detail AD1 where AD1.AD_AccId = M.IM_SuppId and AD1.AD_City  = @SuppCity)";
                        cmd.Parameters.AddWithValue("@SuppCity", ObjInvoiceFilter.SuppCity);
                    }
                }
                // -1 means no bound for AmountFrom and AmountTo. Both bounds are inclusive, so 500
                // to 500 keeps bills of exactly 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlstr = sqlstr + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlstr = sqlstr + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sqlstr = sqlstr + " and M.IM_CustRefNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                }

                // Only "Due Bills" adds a condition here: the invoice date plus IM_PymtDays days
                // must be on or before DueDate. Example: an invoice dated 2024-01-10 with 30 days
                // falls due on 2024-02-09. It is kept for any DueDate from 2024-02-09 on.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlstr = sqlstr + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }


                }
                // UserId and EditId add conditions only when above 0. EditId limits the query to
                // one invoice id, and every other filter still applies.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlstr = sqlstr + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sqlstr = sqlstr + " and M.IM_Id=" + ObjInvoiceFilter.EditId + "";
                }

                // This closes the derived table A and left-joins B, the receipt totals per
                // referenced invoice. Invoices without receipts keep their row with a null
                // RcvdAmount1, which the outer IFNULL turns into 0.
                sqlstr = sqlstr + "  ) A left Join ";
                sqlstr = sqlstr + "   (Select sum(R_Amt) RcvdAmount1,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId ) B On B.R_RefId = A.IM_Id ";


                // With OrderByFlag "InvNo", both DateType branches sort by invoice date, then
                // customer reference number. Otherwise rows sort by entry date or invoice date,
                // then IM_InvNo. The sort applies within one pass; across passes, rows stay
                // grouped by month in pass order.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlstr += " Order By A.IM_Date, A.IM_CustRefNo ";
                        }
                        else
                        {
                            sqlstr += " Order By A.IM_Date, A.IM_CustRefNo";
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlstr += " Order By A.IM_EntryDate, A.IM_InvNo ";
                        }
                        else
                        {
                            sqlstr += " Order By A.IM_Date, A.IM_InvNo ";
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        sqlstr += " Order By A.IM_EntryDate, A.IM_InvNo ";
                    }
                    else
                    {
                        sqlstr += " Order By A.IM_Date, A.IM_InvNo ";
                    }
                }
                cmd.CommandText = sqlstr;
                cmd.Connection = cn;
                MySqlDataAdapter paste = new MySqlDataAdapter(cmd);
                // Fill adds this month's rows to dtInvoice, creating the columns on the first pass
                // that returns a result.
                paste.Fill(dtInvoice);
                cn.Close();
                // Moving FromDate forward sets the next pass's month and year. After the loop,
                // ObjInvoiceFilter.FromDate is the starting date moved forward one month per pass.
                ObjInvoiceFilter.FromDate = ObjInvoiceFilter.FromDate.AddMonths(1);
            }
        }
            catch (Exception ex)
            {
                // The error is not rethrown. The message names the class and method, is shown in a
                // message box and written to the exception log, and dtInvoice keeps any rows
                // filled before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills dt with opening references of type 'IO' dated within FromDate to ToDate, each with
        /// customer name, city, agent name, received total, pending amount and a received clearing
        /// flag. It runs a single query over the whole range.
        /// </summary>
        public void ReadAll_OpeningReferenceList(ref DataTable dt,InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand();
            string sqlstr = "";
            string iDateFrom = "";
            string iDateTo = "";

            iDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            iDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

            // PendAmt is R_Amt minus the received total, counting no receipts as 0. RcvdClear
            // falls back to 'F' when there is no receipt row. Example: R_Amt 800 with receipts of
            // 300 gives RcvdAmt 300 and PendAmt 500.
            sqlstr = " SELECT *,IFNULL(RcvdAmount,0) RcvdAmt,(A.R_Amt - IFNULL(RcvdAmount,0)) PendAmt,IFNULL(b.R_Clear,'F') RcvdClear ,G.AgentName from ";
            sqlstr += " (select R.*,C.AM_AccName CustName ,AD.AD_City City from reference R, account_master C,account_detail AD  ";
            sqlstr += " where ";
            // These inner joins keep only references whose R_AccId has both an account_master row
            // and an account_detail row.
            sqlstr += " R.R_AccId = AD.AD_AccId and R.R_AccId = C.AM_AccId  ";
            sqlstr = sqlstr + "  and date(R.R_Date)  between ('" + iDateFrom + "') and ('" + iDateTo + "')   ";
           

            if (ObjInvoiceFilter.CustId != 0)
            {
                sqlstr = sqlstr + " and R.R_AccId=" + ObjInvoiceFilter.CustId + "";
            }

            if (ObjInvoiceFilter.AgentId != 0)
            {
                sqlstr = sqlstr + " and R.R_AgentId=" + ObjInvoiceFilter.AgentId + "";
            }

            if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
            {
                sqlstr = sqlstr + " and R.R_No = @InvoiceNo";
                cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString());
            }

            if (ObjInvoiceFilter.AmountFrom != -1)
            {
                sqlstr = sqlstr + " and R.R_Amt >= " + ObjInvoiceFilter.AmountFrom + "";
            }
            if (ObjInvoiceFilter.AmountTo != -1)
            {
                sqlstr = sqlstr + " and R.R_Amt <= " + ObjInvoiceFilter.AmountTo + "";
            }
            // Cleared 'T' keeps cleared references and 'P' keeps the others. Any other value adds
            // no condition. R_Clear != 'T' does not match a null R_Clear.
            if (ObjInvoiceFilter.Cleared == 'T')
            {
                sqlstr = sqlstr + " and R.R_Clear = 'T'";
            }
            else       
            if (ObjInvoiceFilter.Cleared == 'P')
            {
                sqlstr += " and R.R_Clear != 'T'";
            }

            sqlstr += " and R.R_Type = 'IO' )A ";
            // With LastYearFlagRcvdDate "T", the receipt join becomes an inner join, and a WHERE
            // clause then limits receipt dates to RFromDate through RToDate. Only references with
            // receipts in that window are returned. Otherwise the left join also keeps references
            // that have no receipts.
            if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
            { 
                sqlstr +="    join ";
            }
            else
            {
                sqlstr += "   left join";
            }
                sqlstr += "   (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId  ";
            sqlstr += "   from reference where  R_RefType = 'IO'  ";
            sqlstr += "   Group by R_RefId) b on A.R_Id = b.R_REfId ";
            // The agent name comes from a left join, so a reference without a matching agent
            // account still appears, with a null AgentName.
            sqlstr += "   left join (Select AM_AccName AgentName,AM_AccId AgentId  ";
            sqlstr += "   from account_master ) G on A.R_AgentId = G.AgentId ";

            if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
            {
                sqlstr = sqlstr + "  where  date(B.RcvdDate) BETWEEN  ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
            }
                cmd.CommandText = sqlstr;
                cmd.Connection = cn;
                MySqlDataAdapter paste = new MySqlDataAdapter(cmd);
            paste.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
        }



        /// <summary>
        /// Returns the total of IM_BillAmt minus IM_NetAmt over invoices whose prefix is not SR or
        /// AC. It covers one party, or all parties when CPartyId is 0 or less. Example: party rows
        /// of 250 and 100 give 350. It returns 0 when no rows match and when an error is caught.
        /// </summary>
        public double Get_PendingAmt(long CPartyId)
        {
            double amt = 0;
            try
            {
                cn = objCmp.ConnectForReader(0);
              string sqlstr = "select  sum((IM_BillAmt - IM_NetAmt)) Pending  from invoice_master   where  IM_Prefix NOT IN ('SR','AC') ";
                // When CPartyId is 0 or less, every party gives its own grouped row, and the loop
                // adds the values of all rows read.
                if (CPartyId > 0)
                {
                    sqlstr = sqlstr + " and IM_CPartyId = " + CPartyId + "";
                }

                sqlstr = sqlstr + " group by  IM_CPartyId";
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr["Pending"] != null && dr["Pending"].ToString() != "")
                    {
                        amt += Convert.ToDouble(dr["Pending"].ToString());
                    }
                }
                dr.Close();
                return amt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return amt;
            }
        }




        /// <summary>
        /// Fills dtInvoice with one row per invoice header from invoice_master, using one query
        /// over the whole date range. Each row carries the account names, the customer's city and
        /// Pending, which is IM_BillAmt minus IM_NetAmt. It reads no transaction lines or reference
        /// rows, so the paid state comes only from the invoice's own amount columns.
        /// </summary>
        public void ReadAllInvoice_AgencyListWELNEFEN(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dtInvoice)
        {
            try
            {
                string iDateFrom = "";
                string iDateTo = "";

                iDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                iDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                dtInvoice = new DataTable();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                string sqlstr = "   select  IM_Id,IM_InvoiceNo,IM_EntryDate,IM_Date,IM_CustRefno,IM_CpartyId,IM_CustId ,IM_SuppId,IM_SPartyId,IM_AgentId,IM_BillAmt,IM_Freight,(IM_Chrg8Amt+IM_Chrg1Amt) PymtAmt,(IM_BillAmt - IM_NetAmt) Pending, ";
                sqlstr += "  IM_NetAmt,IM_RcvdDate,IM_CommPer,IM_AgentCommPer,IM_LRNo,IM_LRDate,IM_Transport,IM_BaleNo,IM_Remarks2,IM_Remarks1,IM_VchNo,IM_Year,IM_RMClear,M.IM_GST,";
                sqlstr += " A.AM_AccName AgentName ,C.AM_AccName CustomerName,C1.AM_AccName PartyNameCustomer,S.AM_AccName SupplierName,S1.AM_AccName PartyNameSupplier,AD.AD_City City ";
                sqlstr += " from invoice_master M,account_master A ,account_master C,account_master C1,account_master S,account_master S1,account_detail AD";
                // Prefixes SR and AC are left out. The inner joins drop any invoice whose agent,
                // customer, customer party, supplier or supplier party has no account_master row,
                // or whose customer has no account_detail row.
                sqlstr += "   where     M.IM_Prefix NOT IN ('SR','AC') ";

                sqlstr += " and M.IM_AgentId = A.AM_AccId ";
                sqlstr += " and M.IM_CustId = C.AM_AccId ";
                sqlstr += " and M.IM_CpartyId = C1.AM_AccId ";
                sqlstr += " and M.IM_SuppId = S.AM_AccId ";
                sqlstr += " and M.IM_SPartyId = S1.AM_AccId ";
                sqlstr += " and M.IM_CustId = AD.AD_AccId ";

                // An EditId above 0 selects that invoice alone and skips every other filter in the
                // else block, including the date range and the year.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sqlstr = sqlstr + " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // DateQuery names the column that the date range limits. DateType must be one
                    // of the three names, because DateQuery is placed directly before BETWEEN, and
                    // an empty value would leave that clause without a column.
                    string DateQuery = "";

                    if (DateType.ToString() == "InvoiceDate")
                    {
                        DateQuery = "M.IM_Date";
                    }
                    if (DateType.ToString() == "EntryDate")
                    {
                        DateQuery = "M.IM_EntryDate";
                    }
                    if (DateType.ToString() == "DeliverDate")
                    {
                        DateQuery = "M.IM_DeliverDate";
                    }
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && ((ObjInvoiceFilter.ToDate <= Company.ToDate)))
                    {
                        {
                            sqlstr = sqlstr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                    }

                    sqlstr = sqlstr + " And " + DateQuery + " BETWEEN ('" + iDateFrom + "') and ('" + iDateTo + "')";
                    if (ObjInvoiceFilter.PartyId != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + "";
                    }
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                    if (ObjInvoiceFilter.Cust2Id != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + "";
                    }

                    if (ObjInvoiceFilter.SuppId != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + "";
                    }
                    if (ObjInvoiceFilter.SuppPartyId != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + "";
                    }


                    // Here City is an exact match on the customer's city with no "null" keyword,
                    // and BaleNoTran is matched against the header's IM_BaleNo.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                    {
                        sqlstr = sqlstr + " and AD.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }

                    if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    {

                        sqlstr = sqlstr + " and M.IM_BaleNo = @BaleNoTran";
                        cmd.Parameters.AddWithValue("@BaleNoTran", ObjInvoiceFilter.BaleNoTran);
                    }

                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        sqlstr = sqlstr + " and M.IM_Remarks2=@StationType";
                        cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                    }
                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        sqlstr = sqlstr + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        sqlstr = sqlstr + " and M.IM_InvoiceNo=@InvoiceNo";
                        cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                    }
                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        sqlstr = sqlstr + " and M.IM_CommFlag=@CommFlag";
                        cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag.ToString());
                    }
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                        {
                            sqlstr += " and M.IM_LRNo  = ' ' ";
                        }
                        else
                        {
                            sqlstr = sqlstr + " and M.IM_LRNo Like CONCAT(@LRNo, '%')";
                            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                        }
                    }
                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                        {
                            sqlstr += " and M.IM_Transport  = ' ' ";
                        }
                        else
                        {
                            sqlstr = sqlstr + " and M.IM_Transport = @TransportName";
                            cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                        }
                    }

                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sqlstr = sqlstr + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sqlstr = sqlstr + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                    }
                    // "Paid Bills" keeps invoices whose net amount equals the bill amount (Pending
                    // 0), and "UnPaid Bills" keeps the rest. "Due Bills" is handled in the check
                    // further down.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        sqlstr += " and M.IM_BillAmt = M.IM_NetAmt ";
                    }
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills")
                    {
                        sqlstr += " and M.IM_BillAmt != M.IM_NetAmt ";
                    }
                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sqlstr = sqlstr + " and M.IM_CustRefNo=@CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }

                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            sqlstr = sqlstr + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        }


                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        sqlstr = sqlstr + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                    }
                }
                // Ordering follows the same rules as the monthly listing, but uses the M alias
                // because there is no derived table here.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlstr += " Order By M.IM_Date, M.IM_CustRefNo ";
                        }
                        else
                        {
                            sqlstr += " Order By M.IM_Date, M.IM_CustRefNo";
                        }
                    }
                    else
                    {
                        if (DateType.ToString() == "EntryDate")
                        {
                            sqlstr += " Order By M.IM_EntryDate, M.IM_InvNo ";
                        }
                        else
                        {
                            sqlstr += " Order By M.IM_Date, M.IM_InvNo ";
                        }
                    }
                }
                else
                {
                    if (DateType.ToString() == "EntryDate")
                    {
                        sqlstr += " Order By M.IM_EntryDate, M.IM_InvNo ";
                    }
                    else
                    {
                        sqlstr += " Order By M.IM_Date, M.IM_InvNo ";
                    }
                }
                cmd.CommandText = sqlstr;
                cmd.Connection = cn;
                MySqlDataAdapter paste = new MySqlDataAdapter(cmd);
                paste.Fill(dtInvoice);
                cn.Close();
            }
            catch (Exception ex)
            {
                // As in the other methods, the error is shown and logged but not rethrown.
                // dtInvoice is then left as the new empty table, or with whatever rows Fill had
                // added.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
            }
}
