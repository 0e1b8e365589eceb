/*
 * Builds and runs read-only MySQL queries for two screens: a per-invoice agent commission report
 * and a set of dashboard totals. ReadAll_AgentCommReport_BRIBERIO assembles one large statement
 * from the invoice filter: an inner derived table of filtered invoices joined to account names,
 * then left joins that add received, return, payment-split and paid-commission sums per invoice.
 * Readall_Invoice_dashboard runs four per-date quantity queries and four voucher sums, filling the
 * ref tables and amounts it receives. Both methods share the class-level connection field cn, and
 * each reports any failure by showing and logging a message instead of throwing.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        # region Invoice Commission Report 
        //********************************agent_comm_report_BRIBERIO**************************
        public void ReadAll_AgentCommReport_BRIBERIO(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            try
            {
                // The caller's table is always replaced, so on an early failure the caller gets
                // this new empty table, not the one it passed in.
                dt = new System.Data.DataTable();

                cn = objCmp.ConnectForReader(0);
                // The command is created before the SQL text so that named parameters can be
                // attached as each filter is added; CommandText is set only once the whole string
                // is built.
                MySql.Data.MySqlClient.MySqlCommand cmdSelect = new MySql.Data.MySqlClient.MySqlCommand();
                string FromDate;
                string ToDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // NetAmount treats a missing bank or cash sum as 0. NetCommAmt is bill amount
                // times commission percent over 100, rounded to 2 places; for example 12345 at 2
                // percent gives 246.90.
                String strRdr =
                    " select *, (IFNULL(BankAmt,0)+IFNULL(CashAmt,0)) NetAmount ,ROUND((A.IM_BillAmt* A.IM_CommPer/100),2) NetCommAmt ,(IM_Tax08Amt + IM_tax09Amt + IM_Tax10Amt) GSTAmt from ";
                strRdr +=
                    "(select M.*,A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                // Joins the invoice to account_master six times under different aliases, so each
                // party id on the invoice gets its own account name column.
                strRdr += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F";

                // The reference table joins only when a clearance filter applies; with 'A' no
                // reference row is needed and invoices without references still appear.
                if (ObjInvoiceFilter.Cleared != 'A') { strRdr += "  ,reference R "; }
                strRdr += " where   M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                if (ObjInvoiceFilter.Cleared != 'A')
                {
                    strRdr += "   and R.R_Id = M.IM_Id ";
                    // Limits the inner reference join to 'IS' rows that are not flagged 'SR'. A
                    // NULL flag is accepted explicitly, because NOT IN alone is not true for NULL.
                    strRdr += " and R.R_Type = 'IS'  and (R.R_Flag not in ('SR') or R.R_Flag is null) ";
                    // For Commission Reference Clear Or Not 
                    if (ObjInvoiceFilter.Cleared == 'T') { strRdr += " and R.R_Clear = 'T'  "; }
                    else if (ObjInvoiceFilter.Cleared == 'F') { strRdr += " and R.R_Clear != 'T'  "; }
                }
                // The city detail row comes from the customer when CityFlag is "C", and from the
                // supplier for any other value or when CityFlag is null.
                if (ObjInvoiceFilter.CityFlag != null)
                {
                    if (ObjInvoiceFilter.CityFlag == "C") { strRdr += "  and M.IM_CustId = AD.AD_AccId "; }
                    else { strRdr += "  and M.IM_SuppId = AD.AD_AccId "; }
                }
                else
                {
                    strRdr += "  and M.IM_SuppId = AD.AD_AccId ";
                }

                // The year column filter is added only when the whole requested range lies inside
                // the company's period; a range crossing the period bounds searches across all
                // years.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate) { strRdr = strRdr + " And M.IM_Year = '" + objCmp.CurrentYear + "' "; }

                // DateType must match one of these three strings exactly; any other value adds no
                // date condition. Only the invoice date is wrapped in date(), so any time part is
                // ignored there, while the entry and delivery columns are compared as stored.
                if (DateType.ToString() == "InvoiceDate") { strRdr += " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')"; }
                if (DateType.ToString() == "EntryDate") { strRdr += " and M.IM_EntryDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')"; }
                if (DateType.ToString() == "DeliverDate") { strRdr += " and M.IM_DeliverDate BETWEEN ('" + FromDate + "') and ('" + ToDate + "')"; }


                // An id of 0 means no filter for that party. Each non-zero id narrows the result
                // further, since the conditions are joined with AND.
                if (ObjInvoiceFilter.PartyId != 0) { strRdr += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId; }
                if (ObjInvoiceFilter.CustId != 0) { strRdr += " and M.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if (ObjInvoiceFilter.Cust2Id != 0) { strRdr += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id; }
                if (ObjInvoiceFilter.SuppId != 0) { strRdr += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId; }
                if (ObjInvoiceFilter.SuppPartyId != 0) { strRdr += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId; }

                // "--All--" is the value that turns the station filter off; any other value must
                // equal IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    strRdr = strRdr + " and M.IM_Remarks2=@StationType";
                    cmdSelect.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }

                if (ObjInvoiceFilter.AgentId != 0) { strRdr += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId; }
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strRdr = strRdr + " and M.IM_InvoiceNo=@InvoiceNo";
                    cmdSelect.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }

                // A non-empty Suffix excludes invoices whose prefix equals it, rather than
                // selecting them.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    if (ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        strRdr = strRdr + " and M.IM_Prefix !=@Suffix";
                        cmdSelect.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                    }
                }

                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects invoices whose LR number is a single space.
                    // Any other text is a prefix match, so "12" matches "12" and "1234".
                    if (ObjInvoiceFilter.LRNo.ToString() == "null") { strRdr += " and M.IM_LRNo  = ' ' "; }
                    else
                    {
                        strRdr = strRdr + " and M.IM_LRNo Like @LRNo";
                        cmdSelect.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }

                }

                if (ObjInvoiceFilter.TransportName != "")
                {
                    // The same "null" convention applies here, but other transport names must
                    // match exactly, not by prefix.
                    if (ObjInvoiceFilter.TransportName.ToString() == "null") { strRdr += " and M.IM_Transport  = ' ' "; }
                    else
                    {
                        strRdr = strRdr + " and M.IM_Transport = @TransportName";
                        cmdSelect.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                    }

                }

                // The City filter runs against the account_detail row picked by the CityFlag join
                // above, so the same city value can select different invoices for customer and
                // supplier mode.
                if (ObjInvoiceFilter.City != null)
                {
                    if (ObjInvoiceFilter.City != "")
                    {
                        if (ObjInvoiceFilter.City.ToString() == "null") { strRdr += " and AD.AD_City  = ' ' "; }
                        else
                        {
                            strRdr = strRdr + " and AD.AD_City  = @City";
                            cmdSelect.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }

                    }
                }
                // For Amount from
                if (ObjInvoiceFilter.AmountFrom != -1) { strRdr += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom; }
                // -1 disables each amount bound. Both bounds are inclusive, so 1000 to 5000 keeps
                // a 5000 bill.
                if (ObjInvoiceFilter.AmountTo != -1) { strRdr += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo; }




                if (ObjInvoiceFilter.CustRefNo != null)
                {
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        strRdr = strRdr + " and M.IM_CustRefNo=@CustRefNo";
                        cmdSelect.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }
                }

                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType != "")
                    {

                        // "Due Bills" keeps invoices whose date plus their payment days falls on
                        // or before DueDate. With 30 payment days, an invoice is kept once DueDate
                        // is at least 30 days after its date; other BillType values add no
                        // condition.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            strRdr = strRdr + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        }
                    }
                }


                // For User Wise
                if (ObjInvoiceFilter.UserId > 0)
                    strRdr += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;

                // Invoices with prefix 'AC' are always left out of the report rows. The commission
                // join below reads invoice_transaction rows whose IT_RefType is 'AC'.
                strRdr += " and M.IM_Prefix != 'AC'";
                // Closes derived table A. Every later join is a LEFT JOIN onto it, so an invoice
                // with no matching reference or payment rows still appears, with NULL sums.
                strRdr += " ) A ";

                //************************Received Amt*************************************
                strRdr += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo  from reference  ";
                // Received amount sums non-SR 'IS' references per invoice; the other selected
                // columns are not aggregated, so they come from the grouped rows as MySQL returns
                // them.
                strRdr += " where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B  ";
                strRdr += " On B.R_RefId = A.IM_Id ";
                //=================================SR Amt=========================================
                strRdr += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo  ";
                // Sums only the 'SR' flagged references, which table B leaves out, so received and
                // SR amounts never overlap.
                strRdr += " from reference  where  R_RefType = 'IS'  and R_Flag = 'SR' group by R_RefId)  C  ";
              
                strRdr += " on A.IM_Id = C.R_RefId   ";

                //****************************Rate Diff Amt************************************
                strRdr += " left join (SELECT R_RefId RDID,sum(R_Amt) RDAmt from reference_transaction    ";
                // Subqueries D to K each sum 'PYMT' reference transactions per invoice for one
                // account id taken from oGlobal; grouping also by R_AccId still gives one row per
                // invoice, since only one account matches.
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.RateDiffAcc + " ";
                strRdr += " group by R_RefId,R_AccId) D ON A.IM_ID = D.RDID ";
                //*********************************Discount Amt*********************************
                strRdr += " left join (SELECT R_RefId DiscID,sum(R_Amt) DiscAmt from reference_transaction   ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg4 + " ";
                strRdr += " group by R_RefId,R_AccId) E ON A.IM_ID = E.DiscID ";
                //*********************************Bank Amt*********************************
                strRdr += " left join (SELECT R_RefId BankID,sum(R_Amt) BankAmt from reference_transaction    ";
                // Bank amount covers every account in the bank group, so it groups only by
                // R_RefId, which adds the payments across all bank accounts into one sum per
                // invoice.
                strRdr += " WHERE R_Type = 'PYMT' and R_AccId in(select AM_AccId from account_master where AM_GrpNo = " + oGlobal.GrpBank + ") ";
                strRdr += " group by R_RefId) F ON A.IM_ID = F.BankID ";
                //*********************************Cash Amt*********************************
                strRdr += " left join (SELECT R_RefId CashID,sum(R_Amt) CashAmt from reference_transaction    ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.cashAcc + " ";
                strRdr += " group by R_RefId,R_AccId) G ON A.IM_ID = G.CashID ";
                //*********************************GoodsRetn Amt*********************************
                strRdr += " left join (SELECT R_RefId GRID,sum(R_Amt) GRAmt from reference_transaction   ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.GoodsReturnAcc + " ";
                strRdr += " group by R_RefId,R_AccId) H ON A.IM_ID = H.GRID ";
                //*********************************CashDisc Amt*********************************
                strRdr += " left join (SELECT R_RefId CDID,sum(R_Amt) CDAmt from reference_transaction  ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg5 + " ";
                strRdr += " group by R_RefId,R_AccId) I ON A.IM_ID = I.CDID ";
                //*********************************Brokerage Amt*********************************
                strRdr += " left join (SELECT R_RefId BrokID,sum(R_Amt) BrokAmt from reference_transaction    ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg6 + " ";
                strRdr += " group by R_RefId,R_AccId) J ON A.IM_ID = J.BrokID ";
                //********************************Interest Amt********************************
                strRdr += " left join (SELECT R_RefId InterestID,sum(R_Amt) IntAmt from reference_transaction  ";
                strRdr += " WHERE  R_Type = 'PYMT' and R_AccId =" + oGlobal.chrg7 + " ";
                strRdr += " group by R_RefId,R_AccId) K ON A.IM_ID = K.InterestID ";
                //********************************Commission Amt********************************
                strRdr += " left join (select IT_RefId CommId,sum(IT_InvQty) PaidComm from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) AC on  A.IM_Id = AC.CommId  ";

                // This WHERE comes after all the joins, so it filters the joined rows. "T" keeps
                // invoices with at least one commission entry, "F" keeps those with none, and any
                // other value or null keeps both.
                if (ObjInvoiceFilter.CommBillStatus != null)
                {
                    if (ObjInvoiceFilter.CommBillStatus == "T")
                    {
                        strRdr += "  where ifnull(AC.CommId,0) > 0 ";
                    }
                    else if (ObjInvoiceFilter.CommBillStatus == "F")
                    {
                        strRdr += "  where ifnull(AC.CommId,0) = 0 ";
                    }


                }

                // Rows are sorted by invoice date, then invoice number, within the same date.
                strRdr += "  Order By A.IM_Date, A.IM_InvNo ";

                cmdSelect.CommandText = strRdr;
                cmdSelect.Connection = cn;
                MySql.Data.MySqlClient.MySqlDataAdapter cmdRdr = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdSelect);
                // Filling runs the statement with the parameters added while the filters were
                // built, so CommandText must be set before this call.
                cmdRdr.Fill(dt);

                cn.Close();
            }
            catch (Exception exc)
            {
                // Any failure is caught here: the message is shown to the user and written to the
                // exception log, and the method returns normally.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region Dashboard Invoices 
        /// <summary>
        /// Each ref argument is reset and refilled. Tables hold one row per date in the filter
        /// range, newest first; the four amounts hold cash and bank receipts and payments for the
        /// same range.
        /// </summary>
        public void Readall_Invoice_dashboard(ref System.Data.DataTable dtSales, ref System.Data.DataTable dtPurchase, ref System.Data.DataTable dtJobIn, ref System.Data.DataTable dtJobOut, Weldano.InvoiceFilter ObjInvoiceFilter, ref double RcptAmt, ref double PymtAmt, ref double RcptBankAmt, ref double PymtBankAmt)
        {
            try
            {
                // The amounts are zeroed first, so they stay 0 when a query returns no value or an
                // exception stops the method part way.
                RcptAmt = 0; PymtAmt = 0; RcptBankAmt = 0; PymtBankAmt = 0;

                dtSales = new System.Data.DataTable();
                dtPurchase = new System.Data.DataTable();
                dtJobIn = new System.Data.DataTable();
                dtJobOut = new System.Data.DataTable();


                cn = objCmp.ConnectForReader(0);
                string FromDate;
                string ToDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                #region SaleInvoices Transactions
                // The inner query groups by invoice so that each bill amount is counted once. For
                // a 1000 bill with three lines of 2 pieces, a direct sum over the joined rows
                // would give 3000, while this gives 1000 and 6 pieces.
                String strRdrSales =
                    " select  A.IM_Date Date, sum(A.IM_BillAmt) TotalAmt,ROUND(sum(A.TotalQty)) TotalQty from ( ";
                strRdrSales += " SELECT M.IM_Date,M.IM_BillAmt ,Sum(IT.IT_Pcs) TotalQty ";
                strRdrSales += " FROM invoice_master M,invoice_transaction IT ";
                // The inner join drops invoices with no transaction rows, and prefixes 'AC' and
                // 'SR' are left out of the sales totals.
                strRdrSales += " WHERE M.IM_ID = IT.IT_ID  and IM_Prefix Not in ('AC','SR') ";

                strRdrSales += "  and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                strRdrSales += " group by M.IM_Id ) A  ";
                strRdrSales += " group by A.IM_Date order by A.IM_Date desc ";

                // This adapter runs plain text with no parameters, so the dates are inserted as
                // yyyy-MM-dd strings.
                MySql.Data.MySqlClient.MySqlDataAdapter cmdRdrDashSale = new MySql.Data.MySqlClient.MySqlDataAdapter(strRdrSales, cn);
                cmdRdrDashSale.Fill(dtSales);
                #endregion

                #region Purchase Invoice Transactions
                cn = objCmp.ConnectForReader(1);
                strRdrSales = " select  A.IM_Date Date, sum(A.IM_BillAmt) TotalAmt, ROUND(sum(A.TotalQty)) TotalQty from ( ";
                strRdrSales += " SELECT M.IM_Date,M.IM_BillAmt ,Sum(IT.IT_Pcs) TotalQty ";
                strRdrSales += " FROM purchase_master M,purchase_transaction IT ";
                // Purchase totals use the same two-level grouping over the purchase tables and
                // leave out prefix 'PR'.
                strRdrSales += " WHERE M.IM_ID = IT.IT_ID  AND IM_Prefix Not in ('PR') ";

                strRdrSales += "  and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                strRdrSales += " group by M.IM_Id ) A  ";
                strRdrSales += " group by A.IM_Date order by A.IM_Date desc ";

                MySql.Data.MySqlClient.MySqlDataAdapter cmdRdrDashSal1 = new MySql.Data.MySqlClient.MySqlDataAdapter(strRdrSales, cn);
                cmdRdrDashSal1.Fill(dtPurchase);
                #endregion

                #region JobWorkIn Invoice Transactions
                cn = objCmp.ConnectForReader(2);
                // Job work has no amount column here, only quantities. Job-in counts received
                // pieces for prefix 'JI'.
                strRdrSales = " select  A.IM_Date Date,  ROUND(sum(A.TotalQty)) TotalQty from ("; 
                strRdrSales += " SELECT M.IM_Date ,Sum(IT.IT_RcvdPcs) TotalQty ";
                strRdrSales += " FROM jobwork_master M,jobwork_transaction IT ";
                strRdrSales += " WHERE M.IM_ID = IT.IT_ID   and M.IM_Prefix = 'JI'  ";

                strRdrSales += "  and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                strRdrSales += " group by M.IM_Id ) A  ";
                strRdrSales += " group by A.IM_Date order by A.IM_Date desc ";

                MySql.Data.MySqlClient.MySqlDataAdapter cmdRdrDashSal2 = new MySql.Data.MySqlClient.MySqlDataAdapter(strRdrSales, cn);
                cmdRdrDashSal2.Fill(dtJobIn);
                #endregion

                #region JobWorkOut Invoice Transactions
                cn = objCmp.ConnectForReader(0);
                // Job-out counts issued pieces (IT_Pcs) for prefix 'JO-P', from the same job work
                // tables as job-in.
                strRdrSales = " select  A.IM_Date Date,  ROUND(sum(A.TotalQty)) TotalQty from (";
                strRdrSales += " SELECT M.IM_Date ,Sum(IT.IT_Pcs) TotalQty ";
                strRdrSales += " FROM jobwork_master M,jobwork_transaction IT ";
                strRdrSales += " WHERE M.IM_ID = IT.IT_ID   and M.IM_Prefix = 'JO-P'  ";

                strRdrSales += "  and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                strRdrSales += " group by M.IM_Id ) A  ";
                strRdrSales += " group by A.IM_Date order by A.IM_Date desc ";

                MySql.Data.MySqlClient.MySqlDataAdapter cmdRdrDashSal3 = new MySql.Data.MySqlClient.MySqlDataAdapter(strRdrSales, cn);
                cmdRdrDashSal3.Fill(dtJobOut);
                #endregion

                #region Cash Balance DashBoard
                cn = objCmp.ConnectForReader(0);
                // Cash receipts sum RCPT vouchers whose account belongs to the cash group id or
                // ids placed directly in the IN list.
                strRdrSales = "  select SUM(V_Amt) ReceiptAmt from vouchers where  V_EntryType = 'RCPT' AND V_AccId in  ";
                strRdrSales += " (select AM_accId from account_master where AM_GrpNo in (" + oGlobal.GrpCash + ")) ";
                strRdrSales += "  AND date(V_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                MySql.Data.MySqlClient.MySqlCommand cmdRdr = new MySql.Data.MySqlClient.MySqlCommand(strRdrSales, cn);
                MySql.Data.MySqlClient.MySqlDataReader rdr = cmdRdr.ExecuteReader();
                // SUM over no rows still returns one row with NULL. DBNull converts to an empty
                // string, so the check skips it and the amount stays 0.
                while (rdr.Read())
                {
                    if (rdr["ReceiptAmt"] != null && rdr["ReceiptAmt"].ToString() != "" )
                    {
                        RcptAmt = Double.Parse(rdr["ReceiptAmt"].ToString());
                    }
                                       
                }

                cn = objCmp.ConnectForReader(1);
                // Cash payments use the same cash account list, selecting PYMT vouchers instead of
                // RCPT.
                strRdrSales = "  select SUM(V_Amt) PymtAmt from vouchers where  V_EntryType = 'PYMT' AND V_AccId in  ";
                strRdrSales += " (select AM_accId from account_master where AM_GrpNo in (" + oGlobal.GrpCash + ")) ";
                strRdrSales += "  AND date(V_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                MySql.Data.MySqlClient.MySqlCommand cmdRdr1 = new MySql.Data.MySqlClient.MySqlCommand(strRdrSales, cn);
                MySql.Data.MySqlClient.MySqlDataReader rdr1 = cmdRdr1.ExecuteReader();
                while (rdr1.Read())
                {
                    if (rdr1["PymtAmt"] != null && rdr1["PymtAmt"].ToString() != "")
                    {
                        PymtAmt = Double.Parse(rdr1["PymtAmt"].ToString());
                    }

                }

              //bank Balance
                 cn = objCmp.ConnectForReader(2);
                // Bank receipts and payments repeat the cash logic with the bank group id in place
                // of the cash group.
                strRdrSales = "  select SUM(V_Amt) ReceiptBankAmt from vouchers where  V_EntryType = 'RCPT' AND V_AccId in  ";
                strRdrSales += " (select AM_accId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + ")) ";
                strRdrSales += "  AND date(V_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                MySql.Data.MySqlClient.MySqlCommand cmdRdr2 = new MySql.Data.MySqlClient.MySqlCommand(strRdrSales, cn);
                MySql.Data.MySqlClient.MySqlDataReader rdr2 = cmdRdr2.ExecuteReader();
                while (rdr2.Read())
                {
                    if (rdr2["ReceiptBankAmt"] != null && rdr2["ReceiptBankAmt"].ToString() != "")
                    {
                        RcptBankAmt = Double.Parse(rdr2["ReceiptBankAmt"].ToString());
                    }

                }

                cn = objCmp.ConnectForReader(0);
                // The last total, bank payments, is read the same way; parsing expects the numeric
                // text that SUM returns.
                strRdrSales = "  select SUM(V_Amt) PymtBankAmt from vouchers where  V_EntryType = 'PYMT' AND V_AccId in  ";
                strRdrSales += " (select AM_accId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + ")) ";
                strRdrSales += "  AND date(V_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                MySql.Data.MySqlClient.MySqlCommand cmdRdr4 = new MySql.Data.MySqlClient.MySqlCommand(strRdrSales, cn);
                MySql.Data.MySqlClient.MySqlDataReader rdr4 = cmdRdr4.ExecuteReader();
                while (rdr4.Read())
                {
                    if (rdr4["PymtBankAmt"] != null && rdr4["PymtBankAmt"].ToString() != "")
                    {
                        PymtBankAmt = Double.Parse(rdr4["PymtBankAmt"].ToString());
                    }

                }
               
                #endregion

                // The close runs only once the bank payment total has been read, since any
                // exception jumps straight to the catch block below.
                cn.Close();
            }
            catch (Exception exc)
            {
                // As in the report method, errors are shown and logged rather than rethrown, so
                // the caller may receive partly filled tables and some amounts still at 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
    }
}
