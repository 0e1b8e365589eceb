/*
 * Loads invoice lists, per-customer bill totals and sales-return balances from MySQL into
 * DataTables, and runs two updates on invoice_master rows. Each method opens a reader connection
 * through objCmp.ConnectForReader(0) into the shared cn field, builds its SQL text piece by piece
 * from filter values, binds free-text values as named parameters, and then fills a table or
 * executes. Comma-separated id lists become one parameter per id through AddIdListParameters,
 * which must add its parameters to the same command that later runs. Every method catches all
 * exceptions, shows them in a message box and writes them to the exception log, so callers never
 * see an exception and may get an empty or partly filled result.
 */
using System;
using System.Data;

using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
    #region Field    


      
         #endregion 

    #region Function                

        /// <summary>
        /// Replaces dt with reference rows dated within FromDate..ToDate, each joined twice to
        /// account_master to add the customer name (through R_AccId) and the agent name (through
        /// R_AgentId). Both joins are inner, so a reference row with no matching customer or agent
        /// account is left out.
        /// </summary>
        public void ReadAll_OpenningInvoiceList_211116(ref DataTable dt, InvoiceFilter ObjInvoiceFilter,long EditId)
        {
           
            
            try
            {
                // dt is reassigned rather than cleared, so the caller's variable points to a new,
                // empty table even when a later step fails.
                dt = new DataTable();
                
                cn = objCmp.ConnectForReader(0);
                string strSqlCmd = System.Environment.NewLine ;

                // The yyyy-MM-dd text is what the SQL compares as a date literal, so the time part
                // of the filter values plays no role.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strSqlCmd += " select R.*,AM.AM_AccName CustName,A.AM_AccName AgentName " + System.Environment.NewLine;
                strSqlCmd += " from reference  R,account_master AM,account_master A " + System.Environment.NewLine;
                // date() drops the time of R_Date, and BETWEEN includes both ends, so a row
                // stamped late on ToDate is still returned.
                strSqlCmd +=     " where R.R_AccId = AM.AM_AccId and R.R_AgentId = A.AM_AccId and date(R.R_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" +System.Environment.NewLine; ;
                                                                                                                                                                              

                // A CustId of 0 means no customer restriction.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSqlCmd = strSqlCmd + " and R.R_AccId =" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }
                // The invoice-number range clause is added only when InvoiceNo renders as
                // non-empty text; its bounds come from strStartNum and strEndNum, bound below as
                // parameters.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSqlCmd = strSqlCmd + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                }
                // Sorting by date and then by reference number gives a stable order for rows that
                // share a day.
                strSqlCmd = strSqlCmd + "   Order by R.R_Date, R.R_No  " + System.Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strSqlCmd, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                da.Fill(dt);
            }
            catch (Exception Exc)
            {
                // The log line joins the class name, the method name, the exception message and
                // its source, so the entry shows where the failure happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }

        /// <summary>
        /// Replaces dt with invoices joined to their customer, agent, sales account and haste
        /// account names and the customer's city, leaving out AC and SR prefixes and the SR suffix.
        /// Filters are added to the WHERE text one by one; the bill-status HAVING clause comes
        /// after all of them and the ORDER BY comes last.
        /// </summary>
        public void ReadAll_InvoiceList_211116(ref DataTable dt, InvoiceFilter ObjInvoiceFilter,  long EditId)
        { 
            try
            {
                dt = new DataTable();
                
                cn = objCmp.ConnectForReader(0);
                string strSqlCmd = System.Environment.NewLine ;

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // The aliases (InvoiceNo, Pcs, Mtrs, CustName, PendingAmt and others) become the
                // column names of the returned table; date() drops the time from each datetime
                // column.
                strSqlCmd += " select M.IM_ID,IM_InvoiceNo,IM_Prefix,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,IM_Year,date(IM_Date) IM_Date,IM_LRNO,date(IM_LRDate) IM_LRDate,IM_ChallanNo,date(IM_ChallanDate) IM_ChallanDate,IM_OrderNo,date(IM_OrderDate) IM_OrderDate, " + System.Environment.NewLine;
                strSqlCmd += " IM_Pcs Pcs,IM_Mtrs Mtrs,IM_BaleNo,IM_NoOfBale,IM_AgentCommPer,IM_Transport,IM_DeliveryAt,IM_CashCredit,IM_RcvdChallan,IM_Remarks1,IM_PymtDays, " + System.Environment.NewLine;
                strSqlCmd += " IM_NetAmt,IM_Chrg1Amt,IM_Chrg2Amt,IM_Chrg3Amt,IM_Chrg4Amt,IM_Chrg5Amt,IM_Chrg6Amt,IM_Chrg7Amt,IM_Chrg8Amt,IM_Chrg9Amt,IM_Chrg10Amt,IM_Chrg11Amt,IM_Chrg12Amt ,IM_GRAmt,IM_VchNo,IM_GrNo, date(IM_RcvdDate) IM_RcvdDate,IM_RMClear,IM_RClear ," + System.Environment.NewLine;
                strSqlCmd += " IM_CommId ,date(IM_GrDate) IM_GrDate, " + System.Environment.NewLine;
                // PendingAmt is the bill minus what has been netted and returned; for example
                // IM_BillAmt 1000, IM_NetAmt 600 and IM_GRAmt 150 give PendingAmt 250.
                strSqlCmd += " IM_BillAmt ,(IM_BillAmt - (IM_NetAmt+IM_GRAmt)) PendingAmt ," + System.Environment.NewLine;
                strSqlCmd += " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City, " + System.Environment.NewLine;
                strSqlCmd += " D.AM_AccName SalesAcc,E.AM_AccName HasteName " + System.Environment.NewLine;
                strSqlCmd += "  from invoice_master M , account_master A, account_master B, " + System.Environment.NewLine;
                strSqlCmd += " account_detail C,account_master D,account_master E " + System.Environment.NewLine;
                // All joins are inner, so an invoice whose customer has no account_detail row, or
                // whose agent, sales account or haste id has no account_master row, is dropped
                // from the list.
                strSqlCmd += " where IM_Prefix not in ('AC','SR') and IM_Suffix != 'SR' and  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + System.Environment.NewLine;
                strSqlCmd += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId  " + System.Environment.NewLine;

                // The year restriction applies only when the whole filter range lies inside the
                // company period; a range that reaches outside it searches every year, and only
                // the date range below applies.
                if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                {
                    strSqlCmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' " ;
                    
                }
                
                   // The date range always applies; the leading space keeps it apart from the year
                   // clause, which ends without a newline.
                   strSqlCmd +=     " And date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" +System.Environment.NewLine; 



                // A non-zero EditId narrows the list to that one invoice, on top of every other
                // filter.
                if (EditId != 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_Id = " + EditId + " " + System.Environment.NewLine;
                }

                // FilterAccType decides which column CustId matches: the customer for "Customer",
                // the haste account for "Haste"; with any other value CustId is ignored.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine; ;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                    }
                }
                // An AgentId of 0 or less means any agent.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;
                }
                // For each text filter, both null and empty mean no restriction, and the clause
                // with its placeholder is added only otherwise.
                if (ObjInvoiceFilter.InvType != null)
                {
                    if (ObjInvoiceFilter.InvType != "")
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_Prefix = @InvType" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.OtherRefNo != null)
                {
                    if (ObjInvoiceFilter.OtherRefNo != "")
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_OtherRef = @OtherRefNo" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSqlCmd = strSqlCmd + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.LRNo != null)
                {
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        // The literal text "null" selects invoices whose LR number is a single
                        // space; other text matches as a prefix, so "12" finds "12", "123" and
                        // "12A".
                        if (ObjInvoiceFilter.LRNo == "null")
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_LRNo  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_LRNo like concat(@LRNo,'%')" + System.Environment.NewLine;
                        }

                    }
                }
                if (ObjInvoiceFilter.TransportName != null )
                {
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        // The same "null" rule as for LR numbers, here with an exact match for any
                        // other text.
                        if (ObjInvoiceFilter.TransportName == "null")
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_Transport  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_Transport = @TransportName" + System.Environment.NewLine;
                        }

                    }
                }
                if (ObjInvoiceFilter.TransportId > 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_TransportId=" + ObjInvoiceFilter.TransportId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.BaleNo != null)
                {
                    if (ObjInvoiceFilter.BaleNo != "")
                    {
                        // The bale number is matched anywhere in the field, so "7" finds "17" and
                        // "B70".
                        strSqlCmd = strSqlCmd + " and M.IM_BaleNo like concat('%',@BaleNo,'%')" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_DeliveryAt  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                        }

                    }
                }
                // -1 means no bound; both bounds are inclusive, so AmountFrom 500 with AmountTo -1
                // keeps only bills of 500 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null)
                {
                    if (ObjInvoiceFilter.CashCredit != "")
                    {
                        strSqlCmd = strSqlCmd + " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.City != null)
                {
                    if (ObjInvoiceFilter.City != "")
                    {
                        // City is compared on account_detail, the customer's detail row, with the
                        // same "null" rule as the other text filters.
                        if (ObjInvoiceFilter.City == "null")
                        {
                            strSqlCmd = strSqlCmd + " and C.AD_City  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " and C.AD_City = @City" + System.Environment.NewLine;
                        }
                    }
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    // The sales account and user ids are written as quoted text, and MySQL
                    // compares them against the id columns.
                    strSqlCmd = strSqlCmd + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSqlCmd = strSqlCmd + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.ChallanRcvd != null)
                {
                    if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        // "Y" keeps invoices with a received challan; any other non-empty value
                        // adds a != 'Y' comparison, which in SQL also excludes rows where the
                        // column is NULL.
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_RcvdChallan = 'Y'" +System.Environment.NewLine;
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_RcvdChallan != 'Y'" +System.Environment.NewLine;
                        }
                    }
                }
                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType != "")
                    {
                        // A bill is due when its invoice date plus IM_PymtDays falls on or before
                        // DueDate; for example a bill dated the 1st with 30 payment days is due on
                        // the 31st. Due Bills also get the unpaid HAVING clause below.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            strSqlCmd = strSqlCmd + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '"+ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd")+"' " + System.Environment.NewLine;
                        }
                        else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        {
                            strSqlCmd = strSqlCmd + " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                        }

                    }

                }


                // "T" keeps invoices with a commission id, "F" keeps those without one, and any
                // other value, including null, adds IM_CommId >= 0.
                if (ObjInvoiceFilter.CommFlag == "T")
                {  
                    strSqlCmd = strSqlCmd + "  and IM_CommId > 0 " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag == "F")
                {
                    strSqlCmd = strSqlCmd + " and  IM_CommId = 0 " + System.Environment.NewLine;
                }
                else
                {
                    strSqlCmd = strSqlCmd + "and  IM_CommId >= 0 " + System.Environment.NewLine;
                }

                 if (ObjInvoiceFilter.LastYearFlagRcvdDate != null)
                {
                    // Only "T" adds the received-date range RFromDate..RToDate; any other value
                    // leaves received dates open.
                    if (ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                    {
                        strSqlCmd = strSqlCmd + "  AND  date(M.IM_RcvdDate) BETWEEN  ('" + strRFromDate + "') and ('" + strRToDate + "') " + System.Environment.NewLine; ;
                    }
                }

                // HAVING without GROUP BY filters rows on the PendingAmt alias, which MySQL does
                // not allow in WHERE. Paid means nothing pending, a cash sale or a manual clear;
                // UnPaid and Due Bills require the opposite of all three.
                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                      strSqlCmd = strSqlCmd + "  Having  (PendingAmt = 0 or M.IM_CashCredit = 'Cash' or IM_RMClear = 'T') " + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills" ||  ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSqlCmd = strSqlCmd + "  Having  (PendingAmt > 0 and M.IM_CashCredit <> 'Cash' and IM_RMClear <> 'T') " + System.Environment.NewLine;
                    }
                }
                
                // ORDER BY has to follow the HAVING clause, which is why it is appended last.
                strSqlCmd = strSqlCmd + "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;

               
                 // Every placeholder that any branch above may have written is bound here, so each
                 // clause that was added finds its value.
                 MySqlDataAdapter   da = new MySqlDataAdapter(strSqlCmd, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                da.SelectCommand.Parameters.AddWithValue("@OtherRefNo", ObjInvoiceFilter.OtherRefNo);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                da.SelectCommand.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                da.SelectCommand.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo);
                da.SelectCommand.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                da.SelectCommand.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                da.Fill(dt);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }
        
        /// <summary>
        /// Runs two queries for one customer and prefix, leaving out invoice EditId. The first
        /// appends to dt one aggregate row of bill sum, invoice ids and invoice numbers for
        /// invoices with zero IM_Tax08Amt and a commission flag other than 'T'. When EditChallanIds
        /// is given, it also appends a second row for AC invoices whose IM_ChallanIds is not one of
        /// those ids. The second query puts the total of all bill amounts into TotalAmt. dt is not
        /// cleared first, so rows add to whatever the caller passed in.
        /// </summary>
        public void Read_TotalBillAmt_AgentComm(long CustId, string Prefix, ref double TotalAmt, ref DataTable dt, long EditId, string EditChallanIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSqlCmd = "";

                MySqlDataAdapter da;
                MySqlCommand cmd;
                MySqlDataReader dr;

                cmd = new MySqlCommand();
                // An aggregate with no GROUP BY returns one row even when nothing matches, with
                // NULL sum and lists; group_concat gives comma-separated text, so ids 5 and 9 give
                // "5,9".
                strSqlCmd = " select sum(IM_BillAmt) PendingAmt,group_concat(IM_Id) Ids,group_concat(IM_InvoiceNo) BillNo from invoice_master where IM_Prefix = @Prefix and IM_CustId = " + CustId + " and IM_Tax08Amt = 0 and IM_CommFlag != 'T' and IM_Id != " + EditId + " ";
                // An empty string skips the union; a piece that is not a number makes
                // AddIdListParameters throw, and the catch below reports it.
                if (EditChallanIds.Length > 0)
                {
                    strSqlCmd = strSqlCmd + "  union ";
                    strSqlCmd = strSqlCmd + "  select sum(IM_BillAmt) PendingAmt,group_concat(IM_Id) Ids,group_concat(IM_InvoiceNo) BillNo from invoice_master ";
                    // The id parameters go onto cmd before the adapter is built from it; the
                    // adapter uses cmd as its SelectCommand, so @Prefix added through
                    // SelectCommand lands on the same command.
                    strSqlCmd = strSqlCmd + "  where IM_Prefix = 'AC' and IM_CustId = " + CustId + " and IM_ChallanIds not in (" + AddIdListParameters(cmd, "ChallanId", EditChallanIds) + ")";
                }
                cmd.CommandText = strSqlCmd;
                cmd.Connection = cn;
                da = new MySqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                da.Fill(dt);

                // A separate command totals every bill for this prefix and customer, without the
                // tax and commission conditions used above.
                strSqlCmd = "select sum(IM_BillAmt) BillAmt,IM_Prefix ,IM_CustId from invoice_master where IM_Prefix = @Prefix and IM_CustId = " + CustId + " and IM_Id != " + EditId + ";";
                cmd = new MySqlCommand(strSqlCmd, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                dr = cmd.ExecuteReader();
                // The aggregate gives one row; a NULL sum renders as empty text and is skipped, so
                // TotalAmt keeps the caller's value when no invoices match.
                while (dr.Read())
                {
                    if (dr["BillAmt"] != null)
                    {
                        if (dr["BillAmt"].ToString() != "")
                        {
                            TotalAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                        }
                    }
                }
                // The reader is closed so that the connection can run later commands; MySQL allows
                // only one open reader per connection.
                dr.Close();

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Update From Invoice List

        public void Update_Invoice_FromInvoiceList(BaseInvoice ObjInvoice)
        {
            // Does nothing when the id is 0 or less. Otherwise it always writes delivered-by and
            // delivery-at, and writes entry and deliver dates only when their date is not
            // DateTime.MinValue, which stands for "not set".
            try
            {
                if (ObjInvoice.Id__IM_Id > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    string strSqlCmd = "Update  invoice_master set IM_DeliverdBy = @DeliverdBy ";
                    strSqlCmd = strSqlCmd + " ,IM_DeliveryAt = @DeliveryAt ";

                    // For example, an unset entry date leaves IM_EntryDate as it is, while a set
                    // deliver date is written as yyyy-MM-dd text.
                    if (ObjInvoice.EntryDate__IM_EntryDate.Date != DateTime.MinValue)
                    {
                        strSqlCmd = strSqlCmd + " ,IM_EntryDate = '" + ObjInvoice.EntryDate__IM_EntryDate.ToString("yyyy-MM-dd") + "' ";
                    }
                    if (ObjInvoice.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue)
                    {
                        strSqlCmd = strSqlCmd + " ,IM_DeliverDate = '" + ObjInvoice.DeliverDate__IM_DeliverDate.ToString("yyyy-MM-dd ") + "' ";
                    }
                    // The update is limited to the one invoice with this id.
                    strSqlCmd = strSqlCmd + " where IM_Id='" + ObjInvoice.Id__IM_Id + "' ";

                    MySqlCommand cmd = new MySqlCommand(strSqlCmd, cn);
                    cmd.Parameters.AddWithValue("@DeliverdBy", ObjInvoice.DeliverdBy__IM_DeliverdBy);
                    cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoice.DeliveryAt__IM_DeliveryAt);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Update_Invoice_Registored(string StrRefIds,string strType)
        {
            try
            {
              
                cn = objCmp.ConnectForReader(0);
                string strSqlCmd = "Update  invoice_master set IM_Remarks3 = @Type ";
                MySqlCommand cmd = new MySqlCommand();
                
                // AddIdListParameters puts its parameters on cmd, so this same cmd is the one
                // given the text and then executed.
                strSqlCmd = strSqlCmd + " where IM_Id in (" + AddIdListParameters(cmd, "RefId", StrRefIds) + ")";
                cmd.CommandText = strSqlCmd;
                cmd.Connection = cn;
                cmd.Parameters.AddWithValue("@Type", strType);
                cmd.ExecuteNonQuery();
                  
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        private static string AddIdListParameters(MySqlCommand cmd, string prefix, string ids)
        {
            string[] parts = ids.Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@" + prefix + i;
                cmd.Parameters.AddWithValue(names[i], long.Parse(parts[i].Trim()));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Appends to dt the customer's SR invoices that are not cancelled, each with the total
        /// received against it and OnAccAmt, the bill minus that total. A left join keeps invoices
        /// with no receipts, with zero received; for example a bill of 800 with 300 received gives
        /// OnAccAmt 500, and with nothing received gives 800.
        /// </summary>
        public void ReadAll_SalesReturnList_Datatable_Receipt(ref DataTable dt, long CustId,bool AllBill)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                
                string  strSqlCmd = System.Environment.NewLine;
                                     
                strSqlCmd = "   select A.*, ifnull(R.RcvdAmt,0) RcvdAMt, (A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt from  (   " + System.Environment.NewLine;
                strSqlCmd += " select * from invoice_master M  where    IM_Prefix = 'SR' and  M.IM_CustId=" + CustId + " and IM_IsCancel = 0  " + System.Environment.NewLine;
                strSqlCmd = strSqlCmd + "  ) A  " + System.Environment.NewLine; 
                
                // Grouping type-SR references by R_Id adds up several receipts against one
                // invoice, so the join gives one row per invoice.
                strSqlCmd += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id  from reference SR  where  SR.R_Type = 'SR'  group by SR.R_Id   ) R " ;
                strSqlCmd = strSqlCmd + " on A.IM_Id = R.R_Id " + System.Environment.NewLine; 

             

                // Without AllBill, only invoices with an amount still on account are kept; HAVING
                // is used because OnAccAmt is an alias.
                if (AllBill == false)
                {
                    strSqlCmd = strSqlCmd + " having  OnAccAmt > 0  " + System.Environment.NewLine;
                }

                strSqlCmd = strSqlCmd + "   Order by A.IM_date, A.IM_InvoiceNo  " + System.Environment.NewLine;
              
                MySqlDataAdapter da = new MySqlDataAdapter(strSqlCmd, cn);
                da.Fill(dt);
                // The shared connection is closed here, after a fill that succeeded.
                cn.Close();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
   
    }
}
