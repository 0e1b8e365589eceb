/*
 * Reads report data from the company's MySQL database: a GST 3B detail grouped by customer state,
 * voucher lists, a pending-amount summary for invoices or purchases, and an agency ledger. Each
 * method opens a reader connection through objCmp into the shared cn field, builds SQL text, and
 * either fills a caller's DataTable or maps reader rows into rptGST or Voucher objects. The agency
 * methods work as a set. GetOpeninBalanceForAgency_201105 gives the balance before a start date,
 * ReadAllVoucherLdgrNewAgency_201105 lists the vouchers from that date with the same account
 * filter, and ReadReversAccNameForAgency_201105 names the account on the other column of one
 * voucher. Every catch builds a message with the class and method name, shows it in a message box
 * and writes it to the exception log.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Item.Defination;
using System.Reflection;
using ABM6_Reports.Defination;
using ABM6_Invoice;
using ABM6_Voucher.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Runs one grouped query and turns each result row into an rptGST that carries the report
        /// header fields and the unregistered-interstate tax totals for one customer state. It
        /// returns an empty list when nothing matches and null when any step throws.
        /// </summary>
        public List<rptGST> Insert_Data_In_Rpt_GST3B_Excel_F2_111018_detail(DateTime Fromdate, DateTime ToDate)
        {
            try
            {
                List<rptGST> lstGST = new List<rptGST>();

                cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToCompanyDB);

                int i = 0;

                string Query = "";
                
                // Each output row sums the line-level taxable, CGST, SGST, IGST and cess amounts
                // of every matching invoice line, so an invoice with three lines adds all three.
                Query = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3,AD_GStateCode,AD_GState " + Environment.NewLine;
                Query = Query + " from invoice_master IM,invoice_transaction IT ,account_detail AD" + Environment.NewLine;
                // Only invoices with tax type 10 are counted, and rows with prefix SR are left
                // out.
                Query = Query + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine;
                // date() drops the time part, so both the from and to days are included in full.
                Query = Query + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                Query = Query + " and IM.IM_CustId = AD.AD_AccId  " + Environment.NewLine;
                // Keeps only unregistered customers whose state code differs from the company's,
                // on invoices whose IM_GTaxable is at most 250000. When the company state code is
                // null it is sent as an empty string, so every customer with a non-empty state
                // code passes that test.
                Query = Query + "   and IM_Remarks3 = 'UnRegistered'  and AD.AD_GStateCode != @StateCode  and IM_GTaxable <= 250000  " + Environment.NewLine;
                // Grouping by state code gives one row per customer state. AD_GState is read from
                // within that group.
                Query +=" Group by AD.AD_GStateCode    ";

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@StateCode", oGlobal.StateCode ?? "");
                DataTable dtTaxDetails = new DataTable();
                da.Fill(dtTaxDetails);

                i = 0;

                while (i < dtTaxDetails.Rows.Count)
                {
                    rptGST objrptGST = new rptGST();
                    
                    // These header values are copied onto every row from the global company
                    // settings, so each list element stands alone when it is saved.
                    objrptGST.SaveFlag = "New";
                    objrptGST.Fromdate__G_Fromdate = Fromdate;
                    objrptGST.ToDate__G_ToDate = ToDate;
                    objrptGST.CompanyName__G_CompanyName = oGlobal.CmpName;
                    objrptGST.GSTNo__G_GSTNo = oGlobal.GSTNo;
                    objrptGST.FinancialYear__G_FinancialYear = objCmp.CurrentYear;
                    objrptGST.MacId__G_MacId = oGlobal.MacId;


                    if (dtTaxDetails.Rows[i]["TaxableAmt"] != null && dtTaxDetails.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        objrptGST.ITaxableUR__G_ITaxableUR = Convert.ToDouble(dtTaxDetails.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtTaxDetails.Rows[i]["CGSTAmt"] != null && dtTaxDetails.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        objrptGST.ICGSTUR__G_ICGSTUR = Convert.ToDouble(dtTaxDetails.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtTaxDetails.Rows[i]["SGSTAmt"] != null && dtTaxDetails.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        objrptGST.ISGSTUR__G_ISGSTUR = Convert.ToDouble(dtTaxDetails.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtTaxDetails.Rows[i]["IGSTAmt"] != null && dtTaxDetails.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        objrptGST.IIGSTUR__G_IIGSTUR = Convert.ToDouble(dtTaxDetails.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtTaxDetails.Rows[i]["CessAmt"] != null && dtTaxDetails.Rows[i]["CessAmt"].ToString() != "")
                    {
                        objrptGST.ICessAmtUR__G_ICessAmtUR = Convert.ToDouble(dtTaxDetails.Rows[i]["CessAmt"].ToString());
                    }

                    if (dtTaxDetails.Rows[i]["AD_GStateCode"] != null && dtTaxDetails.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        // The state label joins code and name with a dash: code A1 with name North
                        // gives "A1-North". The name is appended without its own empty check.
                        objrptGST.state = dtTaxDetails.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTaxDetails.Rows[i]["AD_GState"].ToString();

                    }

                    

                    lstGST.Add(objrptGST);



                    i = i + 1;
                }
                return lstGST;
            }
            catch (Exception ex)
            {
                // Callers get null here rather than an exception, so they must test the result
                // before using it.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }



        /// <summary>
        /// Appends every voucher row to the caller's table, with the account name and the name of
        /// that account's group. The group name comes from a second copy of account_master joined
        /// through AM_GrpNo.
        /// </summary>
        public void ReadAllVoucher(ref DataTable dt, double AmountFrom, double AmountTo)
        {
            try
            {
                // A voucher without an account row, or an account whose group row is missing,
                // drops out because both joins are inner joins.
                cn = objCmp.ConnectForReader(1L);

                String Query = "";
                Query = Query + " select AM.AM_AccName AccountName,G.AM_AccName GroupName ,V_VoucherNo ,V_Date ," + Environment.NewLine;
                Query = Query + " V_Amt ,V_Sign ,V_Type ,V_Year  " + Environment.NewLine;
                Query = Query + " from vouchers V,account_master AM ,account_master G " + Environment.NewLine;
                Query = Query + " where AM.AM_AccId = V.V_AccId  and G.AM_AccId = AM.AM_GrpNo " + Environment.NewLine;
                
                // -1 means no lower bound and, below, no upper bound. Passing -1 for both returns
                // every voucher. The amounts are put into the SQL as plain text rather than as
                // parameters.
                if (AmountFrom != -1)
                {
                    Query = Query + " and v.V_amt >= " + AmountFrom + Environment.NewLine;
                }
                if (AmountTo != -1)
                {
                    Query = Query + " and v.V_amt <= " + AmountTo + Environment.NewLine;
                }
                // Sorting by account first groups each account's vouchers together in year, date
                // and voucher-number order.
                Query = Query + " order by AM.AM_AccName,V_Year,V_Date,V_VoucherNo,V_EntryType " + Environment.NewLine;
                MySqlDataAdapter Mda = new MySqlDataAdapter(Query, cn);
                Mda.Fill(dt);

                // The connection is closed only on success. After an exception the table keeps
                // whatever rows Fill had already added.
                cn.Close();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the caller's table with pending amounts per document prefix. Filter Type "I" works
        /// on sales invoices, and any other value works on purchases.
        /// </summary>
        public void Read_TotalSummary(Filter ObjFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1L);
                string Query = "";

                if (ObjFilter.Type == "I")
                {
                    // The literal VType column tags each output row with the side it came from, so
                    // callers can tell the rows apart once they are combined.
                    Query = " select R_Amt , RcvdAmount,sum(PendingAmt) Pending,IM_Prefix,SalesAccName , 'I' VType  from  " + Environment.NewLine;
                    Query = Query + "  (  " + Environment.NewLine;
                    // PendingAmt is the reference amount minus what was received against it, with
                    // no receipts counted as zero. A 1000 reference with 400 received gives 600,
                    // and with no receipts it gives 1000.
                    Query = Query + "  select A.*,P.*,ifnull(RcvdAmount,0) RcvdAmount, (A.R_Amt - ifnull(RcvdAmount,0)) PendingAmt from (  " + Environment.NewLine;

                    Query += "  select R_Amt,R_AccId,R_Id,R_Type,R_Date from reference R where   R_Type in ('I') and R_Clear = 'F' ";
                    // The current-year filter is added only when the filter range lies wholly
                    // inside the company's year. A range that crosses the year boundary therefore
                    // searches all years.
                    if (LorraTor.Company.FromDate <= ObjFilter.FromDate && ObjFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        Query = Query + " And R.R_Year = @CurrentYear ";
                    }
                    Query = Query + "  and  date(R_Date) BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "')  ";
                    Query = Query + " ) A  " + Environment.NewLine;
                    Query = Query + "  left join  " + Environment.NewLine;
                    // The left join keeps every open reference. One with no matching invoice
                    // (prefix SR or AC, or dated outside the range) gets NULL invoice columns, so
                    // its pending amount lands in a group whose IM_Prefix is NULL.
                    Query += "  (select IM_Id,IM_Prefix,IM_Type,AM_AccName SalesAccName  from invoice_master IM,account_master AM where AM.AM_AccId = IM.IM_SalesAccId and IM_Prefix not in  ('SR','AC') ";
                    if (LorraTor.Company.FromDate <= ObjFilter.FromDate && ObjFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        Query = Query + " And IM.IM_Year = @CurrentYear ";
                    }
                    Query = Query + "  and  date(IM_Date) BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "') ";
                    Query = Query + " )   " + Environment.NewLine;
                    Query = Query + "  P on A.R_Id = P.IM_Id  and A.R_Type = P.IM_Type  " + Environment.NewLine;
                    Query = Query + "  left join  " + Environment.NewLine;
                    Query = Query + "  (select sum(R_Amt) RcvdAmount,R_AccId,R_RefId,R_RefType from reference where R_RefType in ('I') group by R_RefId,R_RefType)   " + Environment.NewLine;
                    Query = Query + "  B on A.R_Id = B.R_RefId and A.R_Type = B.R_RefType and A.R_AccId = B.R_AccId )  " + Environment.NewLine;
                    // The outer grouping sums PendingAmt per invoice prefix. R_Amt, RcvdAmount and
                    // SalesAccName are not aggregated and come from a row within each group.
                    Query = Query + "  A group by IM_Prefix  " + Environment.NewLine;
                }
                else
                {
                    // The purchase branch has the same shape but reads type P references and
                    // purchase_master, excludes prefix PR, and never adds the current-year filter.
                    Query = " select R_Amt , RcvdAmount,sum(PendingAmt) Pending,IM_Prefix,SalesAccName , 'P' VType  from  " + Environment.NewLine;
                    Query = Query + "  (  " + Environment.NewLine;
                    Query = Query + "  select A.*,P.*,ifnull(RcvdAmount,0) RcvdAmount, (A.R_Amt - ifnull(RcvdAmount,0)) PendingAmt from (  " + Environment.NewLine;
                    Query += "  select R_Amt,R_AccId,R_Id,R_Type,R_Date from reference R where   R_Type in ('P') and R_Clear = 'F' ";
                    Query = Query + "  and  date(R_Date) BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "')  ";
                    Query = Query + " ) A  " + Environment.NewLine;
                    Query = Query + "  left join  " + Environment.NewLine;
                    Query += "  (select IM_Id,IM_Prefix,IM_Type,AM_AccName SalesAccName  from purchase_master IM,account_master AM where AM.AM_AccId = IM.IM_SalesAccId and IM_Prefix not in  ('PR') ";
                    Query = Query + "  and  date(IM_Date) BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "') ";
                    Query = Query + " )   " + Environment.NewLine;
                    Query = Query + "  P on A.R_Id = P.IM_Id  and A.R_Type = P.IM_Type  " + Environment.NewLine;
                    Query = Query + "  left join  " + Environment.NewLine;
                    Query = Query + "  (select sum(R_Amt) RcvdAmount,R_AccId,R_RefId,R_RefType from reference where R_RefType in ('P') group by R_RefId,R_RefType)   " + Environment.NewLine;
                    Query = Query + "  B on A.R_Id = B.R_RefId and A.R_Type = B.R_RefType and A.R_AccId = B.R_AccId )  " + Environment.NewLine;
                    Query = Query + "  A group by IM_Prefix  " + Environment.NewLine;
                }
                MySqlDataAdapter Mda = new MySqlDataAdapter(Query, cn);
                // The parameter is always supplied. When the query text has no @CurrentYear, as in
                // the purchase branch or a range outside the company year, it is simply not used.
                Mda.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear ?? "");
                Mda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Menu 603





        public double GetOpeninBalanceForAgency_201105(long AccId, long AccId2, string strflag, DateTime SDate, ref string OpSign)
        {
            try
            {
                cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToCompanyDB);
                double DblOpeningBalance = 0;
                string strSql = "";
                string CurrentD;
                CurrentD = objCmp.CurrentYear.Substring(0, 4);
                String str1 = CurrentD + "-04-01";

                DateTime dt = SDate;
                string strToDate = dt.ToString("yyyy-MM-dd");
                #region  Get Opening 
                // A deleted or missing account leaves the balance at 0 and OpSign at whatever the
                // caller passed in.
                strSql = strSql + " select * from account_master where AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader MyDr1 = cmd1.ExecuteReader();
                if (MyDr1.HasRows)
                {
                    MyDr1.Read();
                    DblOpeningBalance = Convert.ToDouble(MyDr1["AM_Opening"].ToString());
                    OpSign = MyDr1["AM_OpeningSign"].ToString();
                }


                MyDr1.Close();
                #endregion

                #region Get Opening balance from vouchers
                // The first reader is closed before cn is replaced, so the next query starts on a
                // fresh reader connection.
                cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToCompanyDB);
                strSql = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_SrNo = 9  and V_EntryType in ('PYMT','I') ";
                // For "Customer" the ledger account is matched on V_Acc2Id, and for any other flag
                // on V_AccId. A positive AccId2 further restricts the other column to that
                // account, and 0 or less leaves it open.
                if (strflag == "Customer")
                {
                    strSql = strSql + " and V_Acc2Id = " + AccId + "   ";
                }
                else
                {
                    strSql = strSql + " and V_AccId = " + AccId + "   ";
                }
                if (AccId2 > 0)
                {
                    if (strflag == "Customer")
                    {
                        strSql = strSql + " and V_AccId = " + AccId2 + "   ";
                    }
                    else
                    {
                        strSql = strSql + " and V_Acc2Id = " + AccId2 + "   ";
                    }
                }


                // The cut-off is strictly earlier than SDate, so vouchers up to the day before
                // SDate are counted and a ledger listing that starts at SDate carries on from here.
                strSql = strSql + " and  date(V_Date) <  '" + strToDate + "'  ";
                // Grouping by sign yields at most one total per sign value, which the loop below
                // stores as credit or debit.
                strSql = strSql + "  group by V_Sign ";


                double CR = 0;
                double DR = 0;

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader MyDr = cmd.ExecuteReader();

                if (MyDr.HasRows)
                {


                    while (MyDr.Read())
                    {
                        string SignFlag = "";
                        SignFlag = MyDr["V_Sign"].ToString();

                        // Only "C" counts as credit, and every other sign value is added to the
                        // debit total. If two non-C signs appear, the later one overwrites DR.
                        if (SignFlag == "C")
                        {
                            CR = Convert.ToDouble(MyDr["OpngBal"].ToString());
                        }
                        else
                        {
                            DR = Convert.ToDouble(MyDr["OpngBal"].ToString());
                        }
                    }

                    // Vouchers move a debit opening up by debits and down by credits, and the
                    // reverse for any other sign, including an empty one. If no voucher matches,
                    // the stored opening is returned unchanged.
                    if (OpSign == "D")
                    {
                        DblOpeningBalance = DblOpeningBalance + DR - CR;
                    }
                    else
                    {
                        DblOpeningBalance = DblOpeningBalance - DR + CR;
                    }
                }
                MyDr.Close();
                // A negative result means the balance crossed sides. An opening of 500 D with 200
                // debit and 900 credit gives -200, which becomes 200 with OpSign "C".
                if (OpSign == "D")
                {
                    if (DblOpeningBalance >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "C";
                        DblOpeningBalance = DblOpeningBalance * -1;
                    }
                }
                // This check runs after the debit check, but a balance just flipped there is
                // already positive, so it is not flipped back. A sign other than D or C is never
                // normalised.
                if (OpSign == "C")
                {
                    if (DblOpeningBalance >= 0)
                    {

                    }
                    else
                    {
                        OpSign = "D";
                        DblOpeningBalance = DblOpeningBalance * -1;
                    }
                }

            #endregion
                return DblOpeningBalance;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any failure the caller gets 0, and OpSign may already have been changed by
                // the account read.
                return 0;
            }
        }



        public List<Voucher> ReadAllVoucherLdgrNewAgency_201105(long AccId, long AccId2, string strflag, string StrDate, string EndDate)
        {
            try
            {
                cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToCompanyDB);

                List<Voucher> LstVch = new List<Voucher>();


                #region  Voucher detail
                string strSql = "";
                strSql = "select * from vouchers where V_srno = 9 and V_EntryType in ('I','PYMT')";

                if (strflag == "Customer")
                {
                    strSql = strSql + " and V_Acc2Id = " + AccId + "   ";
                }
                else
                {
                    strSql = strSql + " and V_AccId = " + AccId + "   ";
                }
                if (AccId2 > 0)
                {
                    if (strflag == "Customer")
                    {
                        strSql = strSql + " and V_AccId = " + AccId2 + "   ";
                    }
                    else
                    {
                        strSql = strSql + " and V_Acc2Id = " + AccId2 + "   ";
                    }
                }
                // The date range is applied only when both strings are non-empty, and otherwise
                // every date is returned. The strings are compared by MySQL, so they need a form
                // it reads as a date, such as the yyyy-MM-dd form the other queries here build.
                if (StrDate != "" && EndDate != "")
                {
                    strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                }
                    strSql = strSql + " order by V_Date ";



                

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Both parameters are always added. When the range clause was skipped, MySQL
                // ignores them.
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader MyDr = cmd.ExecuteReader();
                string InvoiceType = "";

                while (MyDr.Read())
                {
                    Voucher vchobj = new Voucher();
                    // These columns are converted without a null check, so a NULL in any of them
                    // throws and the whole call returns null.
                    vchobj.ID__V_Id = Convert.ToInt64(MyDr["V_Id"].ToString());
                    vchobj.EntryType__V_EntryType = MyDr["V_EntryType"].ToString();
                    vchobj.SerialNumber__V_SrNo = Convert.ToInt32(MyDr["V_SrNo"].ToString());
                    vchobj.MacId__V_MacId = Convert.ToInt32(MyDr["V_MacId"].ToString());
                    vchobj.RecordId__V_RecId = Convert.ToInt32(MyDr["V_RecId"].ToString());
                    vchobj.UserId__V_UserId = Convert.ToInt32(MyDr["V_UserId"].ToString());
                    // Optional columns are set only when non-empty, so the Voucher keeps its
                    // defaults for NULL dates and cheque details.
                    if (MyDr["V_Date"] != null && MyDr["V_Date"].ToString() != "")
                    {
                        vchobj.VoucherDate__V_Date = Convert.ToDateTime(MyDr["V_Date"].ToString());
                    }
                    if (MyDr["V_EntryDate"] != null && MyDr["V_EntryDate"].ToString() != "")
                    {
                        vchobj.EntryDate__V_EntryDate = Convert.ToDateTime(MyDr["V_EntryDate"].ToString());
                    }
                    vchobj.VoucherType__V_Type = MyDr["V_Type"].ToString();
                    vchobj.Amount__V_Amt = Convert.ToDouble(MyDr["V_Amt"].ToString());
                    vchobj.AmountSign__V_Sign = MyDr["V_Sign"].ToString();
                    vchobj.RefNo__V_RefNo = MyDr["V_RefNo"].ToString();
                    vchobj.VoucherNo__V_VoucherNo = MyDr["V_VoucherNo"].ToString();
                    vchobj.RefType__V_RefType = MyDr["V_RefType"].ToString();
                    vchobj.BankName__V_BankName = MyDr["V_BankName"].ToString();
                    vchobj.Remarks__V_Remarks = MyDr["V_Remarks"].ToString();
                    if (MyDr["V_ChqNo"] != null && MyDr["V_ChqNo"].ToString() != "")
                    {
                        vchobj.ChqNo__V_ChqNo = MyDr["V_ChqNo"].ToString();
                    }
                    if (MyDr["V_DrawnOn"] != null && MyDr["V_DrawnOn"].ToString() != "")
                    {
                        vchobj.DrawnOn__V_DrawnOn = MyDr["V_DrawnOn"].ToString();
                    }
                    if (MyDr["V_Branch"] != null && MyDr["V_Branch"].ToString() != "")
                    {
                        vchobj.Branch__V_Branch = MyDr["V_Branch"].ToString();
                    }
                    if (MyDr["V_ChqDate"] != null && MyDr["V_ChqDate"].ToString() != "")
                    {
                        vchobj.ChqDate__V_ChqDate = Convert.ToDateTime(MyDr["V_ChqDate"].ToString());
                    }

                    // The invoice type passed on depends on the entry type: RCPT gives "IC" and
                    // any other type gives "IS".
                    if (vchobj.EntryType__V_EntryType == "RCPT")
                    {
                        InvoiceType = "IC";
                    }
                    else
                    {
                        InvoiceType = "IS";
                    }
                    // GetAgainstInv is called once per row while this reader is still open, and
                    // its result is stored as the voucher's against-invoice text.
                    vchobj.AgainestInvoiceNO = GetAgainstInv(vchobj.ID__V_Id, vchobj.VoucherNo__V_VoucherNo, vchobj.EntryType__V_EntryType, InvoiceType, "");
                    LstVch.Add(vchobj);
                    
                }
                MyDr.Close();
                #endregion



                return LstVch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// Reads the rows of voucher ID with entry type Type and serial number SrNo, each with an
        /// account name. For "Customer" the name is joined on V_AccId, and otherwise on V_Acc2Id,
        /// which is the column opposite to the ledger filter used above.
        /// </summary>
        public List<Voucher> ReadReversAccNameForAgency_201105(long ID, string strflag, string Type, int SrNo)
        {
            try
            {
                List<Voucher> LstVch = new List<Voucher>();

                cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToCompanyDB);


                string strSql = "";
                // ID and SrNo go into the SQL as text, and Type is sent as a parameter. A null
                // Type is sent as an empty string, which matches no entry type that the other
                // queries here use.
                strSql = "select V.* ,  AM.AM_AccName AccName  from vouchers V  ,account_master AM  where  V.V_Id = " + ID + " and V.V_EntryType = @Type and V.V_SRNo  in ( " + SrNo + ")";
                if (strflag == "Customer")
                {
                    strSql += " and V_AccId = AM.AM_AccId   ";
                }
                else
                {
                    strSql += " and V_Acc2Id = AM.AM_AccId   ";

                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader MyDr = cmd.ExecuteReader();

                

                while (MyDr.Read())
                {
                    Voucher vchobj = new Voucher();
                    vchobj.ID__V_Id = Convert.ToInt64(MyDr["V_Id"].ToString());
                    // AccountId is always read from V_AccId, even when the name came from the
                    // account in V_Acc2Id.
                    vchobj.AccountId__V_AccId = Convert.ToInt64(MyDr["V_AccId"].ToString());
                    vchobj.AccountName = MyDr["AccName"].ToString();
                    vchobj.Amount__V_Amt = Convert.ToDouble(MyDr["V_Amt"].ToString());
                    vchobj.AmountSign__V_Sign = MyDr["V_Sign"].ToString();
                    vchobj.SerialNumber__V_SrNo = int.Parse(MyDr["V_Srno"].ToString());

                    // ChqNo starts empty, so rows without cheque details still carry a non-null
                    // string.
                    vchobj.ChqNo__V_ChqNo = "";
                    // Cheque numbers are looked up only for non-I types and only on the serial-1
                    // row of the voucher.
                    if (Type != "I")
                    {
                        if (vchobj.SerialNumber__V_SrNo == 1)
                        {
                            // group_concat joins every cheque number and drawn-on bank stored for
                            // this voucher into one comma-separated string each, giving one row
                            // per voucher.
                            string strSql2 = " select group_concat(RD_DrawnOn) BankName,Group_concat(Rd_ChqNo) ChqNo from reference_details where RD_Id = " + vchobj.ID__V_Id;
                            strSql2 += " and RD_Type = 'PYMT' Group by RD_Id; ";
                            // This lookup uses the transaction database and replaces the shared
                            // cn, while the outer reader keeps reading through its own command.
                            cn = objCmp.ConnectForReader(LorraTor.Company.connectionStringToTransDB);
                            MySqlCommand cmd2 = new MySqlCommand(strSql2, cn);
                            MySqlDataReader MyDr2 = cmd2.ExecuteReader();
                            while (MyDr2.Read())
                            {
                                // The joined cheque numbers are copied only when at least one
                                // drawn-on bank name exists.
                                if (MyDr2["BankName"] != null && MyDr2["BankName"].ToString() != "")
                                {
                                    vchobj.ChqNo__V_ChqNo = MyDr2["ChqNo"].ToString();
                                }
                            }
                        }
                    }


                    LstVch.Add(vchobj);
                }
                MyDr.Close();
                

                return LstVch;
            }
            catch (Exception ex)
            {
                // Any failure, including one in the cheque lookup, discards the rows read so far
                // and returns null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }








}
