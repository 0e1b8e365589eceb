/*
 * Reads payment vouchers from MySQL for the WELNEFEN report, either as a list of Payment objects
 * or into a caller's DataTable. Each voucher is picked by its serial-9 row in vouchers, which acts
 * as the header. The other rows with the same V_Id and other serial numbers are then read to
 * spread their amounts into per-serial fields or columns. GetAgainstInv joins reference rows to
 * collect invoice numbers, a reference amount and account ids. Each method reassigns the shared cn
 * field through objCmp.ConnectForReader. On error, each method shows a message box, logs it and
 * returns null, "" or 0.
 */
#region NameSpaces

using LorraTor;
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ClassLibrary1;

#endregion

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Builds one SQL select from the optional filters and reads it row by row into Payment
        /// objects. For each row it calls GetAgainstInv and GetDiscAmount, which open connection 2
        /// while this reader is still open on connection 0. Returns an empty list when nothing
        /// matches, and null when any step throws.
        /// </summary>
        public List<Payment> ReadAllAgency_WELNEFEN(string SDate, string EDate,
                                        int CashBankId, int CustomerId, string strStartNum, string strEndNum, long UserId,int CustomerId2,string Chqno)
        {
            List<Payment> Payments;
            string query;
            MySqlCommand cmd;
            MySqlDataReader dt;
            Payment pay;
            // These start as the row's customer and supplier account ids; GetAgainstInv replaces
            // them only when reference rows supply a different value.
            string strRefIds, StrrefIdSupp;
            double RefAmt;

            //Variables for WELNEFEN
            double GrAmt;       // V_SrNo = 2;
            double ReturnAmt;   // V_SrNo = 3;
            double DiscAmt;     // V_SrNo = 4;
            double CDAmt;       // V_SrNo = 5;
            double BrokerageAmt; // V_SrNo = 6;
            double InterestAmt; // V_SrNo = 7;
            double CashAmt;     // V_SrNo = 8;
            double OthersAmt;        // V_SrNo = 10;
            double BCAmt; // V_SrNo = 11;
            try
            {
                Payments = new List<Payment>();
                cn = objCmp.ConnectForReader(0);
                // The inner select, aliased M, filters the header rows. It is wrapped so the payee
                // name and cheque details can be joined on afterwards.
                query = "  select * from ( ";
                query = query + "Select A.*,  AM.AM_AccName AccName from" ;
                query = query + " vouchers  A, ";
                if (CashBankId > 0)
                {
                    // B holds the serial 1 or 8 PAYMENT rows posted to the chosen cash/bank
                    // account. The later A.V_ID = B.V_Id condition keeps only vouchers paid
                    // through that account.
                    query = query + "(select * from vouchers where V_Type = 'PAYMENT' and v_srno in (1,8) and V_AccID = " + CashBankId + ") B, ";
                }
                query = query + " account_master AM ";
                query = query + " where A.V_AccId=AM.AM_AccId" ;
                // Serial 9 gives exactly one header row per voucher, so each voucher appears once
                // in the result.
                query = query + " and  A.v_type='PAYMENT' and A.v_srno=9 ";
                // The number range is applied only when both bounds are non-empty; the parameters
                // are still added below either way.
                if (strStartNum != "" && strEndNum != "")
                {
                    query = query + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                // A value of 0 or less means no filter for each of these ids.
                if (CustomerId > 0) { query = query + " and A.V_AccId = " + CustomerId; }
                if (CustomerId2 > 0) { query = query + " and A.V_Acc2Id = " + CustomerId2; }
                if (UserId > 0) { query = query + " and A.V_UserId = " + UserId + "  "; }
                if (CashBankId > 0) { query = query + " and A.V_ID = B.V_Id "; }

                // The date range is applied only when both dates are given. The outer order by
                // below sorts the final rows in every case.
                if (!string.IsNullOrEmpty(SDate) && !string.IsNullOrEmpty(EDate))
                {
                    query = query + " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_Date, A.V_VchNo";
                }

                query = query + "  )M left join";
                // This is a left join, so vouchers with no matching V_Acc2Id account are kept and
                // CustName reads as DBNull.
                query = query + "  (select AM_AccId,AM_AccName CustName from account_master ) B  on B.AM_AccId = M.V_Acc2Id ";
                // D groups PYMT reference_details rows by RD_Id, and GROUP_CONCAT joins their
                // values with commas. A voucher paid with two cheques therefore still yields a
                // single row, with a ChqNo such as "100,200".
                query = query + "  left join    (select RD_Id,Group_Concat(RD_ChqNo) ChqNo,Group_Concat(date(Rd_Date)) ChqDate,Group_Concat(RD_DrawnOn) DrawnOn,RD_Type from reference_details where  RD_Type = 'PYMT' group by RD_Id) D " ;
                // Matching also requires V_EntryType to equal 'PYMT', the RD_Type that D keeps.
                query = query + "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type";
                if (Chqno != "")
                {
                    // The value is wrapped in % signs below, so "123" matches "561234" or
                    // "100,1234". Vouchers with no cheque have a null ChqNo from the left join, so
                    // they drop out whenever this filter is on.
                    query =query + "  Having D.ChqNo like @ChqNo  ";
                }
                query = query + "  order by M.V_Date, M.V_VchNo";
                
                cmd = new MySqlCommand(query, cn);
                // All five parameters are added every time, whichever placeholders the built text
                // contains.
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                cmd.Parameters.AddWithValue("@ChqNo", "%" + Chqno + "%");
                dt = cmd.ExecuteReader();

                // Load data 
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        pay = new Payment();
                        // A NULL column reads as DBNull, whose text is empty, and
                        // Convert.ToInt64("") throws. One such row makes the whole method return
                        // null.
                        pay.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        pay.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        pay.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        pay.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());
                        
                        // The list row stands for the whole voucher, so the serial, account and
                        // amount fields are zeroed. The header's own V_Amt goes into
                        // SupplierAmount instead.
                        pay.SerialNumber__V_SrNo = 0;
                        // A NULL date reads as DBNull, so the empty-text test leaves VoucherDate
                        // at its default.
                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            pay.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }
                        pay.AccountId__V_AccId = 0;
                        pay.Amount__V_Amt = 0;
                        pay.AmountSign__V_Sign = "A";
                        pay.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        pay.RefType__V_RefType = dt["V_RefType"].ToString();
                        pay.Remarks__V_Remarks = dt["V_Remarks"].ToString();
                        pay.VoucherType__V_Type = dt["V_Type"].ToString();
                        pay.Prefix__V_Prefix = dt["V_Prefix"].ToString();
                        pay.Suffix__V_Suffix = dt["V_Suffix"].ToString();
                        pay.VchNo__V_VchNo = Convert.ToInt32(dt["V_VchNo"].ToString());
                        pay.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        pay.OrderId__V_OrderId = Convert.ToInt64(dt["V_OrderId"].ToString());
                        // The header row's V_AccId is stored as the supplier and its V_Acc2Id as
                        // the customer.
                        pay.SupplierAccountId = Convert.ToInt64(dt["V_AccId"].ToString());
                        pay.SupplierAccountName = dt["AccName"].ToString();
                        pay.CustomerAccountId = Convert.ToInt64(dt["V_Acc2Id"].ToString());
                        pay.CustName = dt["CustName"].ToString();
                        pay.SupplierAmount = Convert.ToDouble(dt["V_Amt"].ToString());

                        if (dt["ChqNo"] != null && dt["ChqNo"].ToString() != "")
                        {
                            pay.ChqNo__V_ChqNo = dt["ChqNo"].ToString();
                        }
                        else
                        {
                            pay.ChqNo__V_ChqNo = "";
                        }
                        if (dt["ChqDate"] != null && dt["ChqDate"].ToString() != "")
                        {
                            // The comma-joined cheque dates from D are stored in the Branch field.
                            pay.Branch__V_Branch = dt["ChqDate"].ToString();
                        }
                        else
                        {
                            pay.Branch__V_Branch = "";
                        }
                        if (dt["DrawnOn"] != null && dt["DrawnOn"].ToString() != "")
                        {
                            pay.DrawnOn__V_DrawnOn = dt["DrawnOn"].ToString();
                        }
                        else
                        {
                            pay.DrawnOn__V_DrawnOn = "";
                        }

                        strRefIds = pay.CustomerAccountId.ToString();
                        StrrefIdSupp = pay.SupplierAccountId.ToString();
                        RefAmt = 0;
                        // Load AgainstRef Data
                        pay.Invno = GetAgainstInv(pay.ID__V_Id, pay.VoucherNo__V_VoucherNo.ToString(),ref RefAmt,ref strRefIds,ref StrrefIdSupp);

                        // ReInnialize variables
                        GrAmt = 0;
                        ReturnAmt = 0;
                        DiscAmt = 0;
                        CDAmt = 0;
                        BrokerageAmt = 0;
                        InterestAmt = 0;
                        CashAmt = 0;
                        OthersAmt = 0;
                        BCAmt = 0;
                        // The returned value is the serial-1 amount.
                        double BankCashAmount = GetDiscAmount(pay.ID__V_Id, ref GrAmt, ref ReturnAmt, ref DiscAmt, ref CDAmt, ref BrokerageAmt, ref InterestAmt, ref CashAmt, ref OthersAmt, ref BCAmt);
                        pay.CashBankAmount = BankCashAmount;
                        pay.CashAmt = CashAmt;
                        pay.Account2Amt = GrAmt;
                        pay.Account3Amt = ReturnAmt;
                        pay.Account4Amt = DiscAmt;
                        pay.Account5Amt = CDAmt;
                        pay.Account6Amt = BrokerageAmt;
                        pay.Account7Amt = InterestAmt;
                        // Account9Amt receives the serial-10 amount. BCAmt, for serial 11, is
                        // filled by GetDiscAmount but not copied onto the Payment.
                        pay.Account9Amt = OthersAmt;

                        pay.RefAmt = RefAmt;
                        pay.RefIds = strRefIds;
                        pay.RefIdsSupp = StrrefIdSupp;

                        Payments.Add(pay);
                    }
                }
                dt.Close();
                return Payments;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null here, as opposed to an empty list when no rows match.
                return null;
            }
        }
        
        /// <summary>
        /// Fills the caller's DataTable with header rows, unless QueryFlag is true. It then adds
        /// ten amount columns and fills them from each voucher's other serial rows. Returns the
        /// main SQL text, or "" on error. A non-zero EditId replaces every list filter with a
        /// single voucher id. The table must not already have the Acc columns, because Columns.Add
        /// would throw a duplicate-name error and the method would return "".
        /// </summary>
        public string ReadAllAgency_WELNEFEN_Datatable(ref DataTable dt, Defination.Filter ObjFilter, bool QueryFlag)
        {
            // Code will be used for WELNEFEN , POC Payment Datatbale
            string query;
            MySqlDataAdapter da;
            int i;
            string voucherId;
            double v_Amt;
            DataTable dtVoucherData;

            int srno, j;
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The newlines keep the returned SQL text readable.
                query = "  " + Environment.NewLine;
                query = query + "   select M.*,B.CustName " + Environment.NewLine;
                query = query + "  from ( Select A.*,  AM.AM_AccName AccName from " + Environment.NewLine;
                query = query + " vouchers  A,  " + Environment.NewLine;
                if (ObjFilter.BankCashId > 0)
                {
                    // In list mode this derived table is tied to A by the V_ID condition added
                    // below, leaving only vouchers paid through that cash/bank account.
                    query = query + "(select * from vouchers where V_Type = 'PAYMENT' and v_srno in (1,8) and V_AccID = " + ObjFilter.BankCashId + ") B,  " + Environment.NewLine;
                }
                query = query + " account_master AM  " + Environment.NewLine;
                query = query + " where A.V_AccId=AM.AM_AccId " + Environment.NewLine;
                query = query + " and  A.v_type='PAYMENT' and A.v_srno=9  " + Environment.NewLine;
                // EditId 0 means list mode; any other value selects that one voucher.
                if (ObjFilter.EditId == 0)
                {
                    if (ObjFilter.strStartNum != "" && ObjFilter.strEndNum != "")
                    {
                        // The bounds are quoted and escaped, and a null bound becomes ''. A null
                        // passes the != "" test, so a null start with an end of "5" gives the
                        // range '' to '5'.
                        query = query + " and A.V_VchNo between  ('" + MySqlHelper.EscapeString(ObjFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjFilter.strEndNum ?? "") + "')   " + Environment.NewLine;
                    }
                    if (ObjFilter.CustId > 0) { query = query + " and A.V_AccId = " + ObjFilter.CustId + " " + Environment.NewLine; }
                    if (ObjFilter.Cust2Id > 0) { query = query + " and A.V_Acc2Id = " + ObjFilter.Cust2Id + " " + Environment.NewLine; }
                    // CustIds is a comma-separated list, and "0" on its own means no filter.
                    // ToAccountIdList throws on a non-numeric entry, which makes the method return
                    // "".
                    if(ObjFilter.CustIds != null && ObjFilter.CustIds != "" && ObjFilter.CustIds != "0") { query = query + " and A.V_AccId in (" + ToAccountIdList(ObjFilter.CustIds) + ") " + Environment.NewLine; }
                    if (ObjFilter.Cust2Ids != null && ObjFilter.Cust2Ids != "" && ObjFilter.Cust2Ids != "0") { query = query + " and A.V_Acc2Id in (" + ToAccountIdList(ObjFilter.Cust2Ids) + ") " + Environment.NewLine; }
                    if (ObjFilter.UserId > 0) { query = query + " and A.V_UserId = " + ObjFilter.UserId + "   " + Environment.NewLine; }
                    if (ObjFilter.BankCashId > 0) { query = query + " and A.V_ID = B.V_Id  " + Environment.NewLine; }
                    // Keeps only vouchers with a positive on-account amount whose V_Extra2 is not
                    // 'T'.
                    if (ObjFilter.blnOnAcc) { query = query + "   and V_onAccAmt > 0 and V_Extra2 != 'T'  " + Environment.NewLine; }
                    // DeliveryAt "T" keeps rows with V_Extra3 = 'T' and "F" keeps the rest. Any
                    // other value applies no filter.
                    if (ObjFilter.DeliveryAt != null && ObjFilter.DeliveryAt == "T") { query += " and A.V_Extra3 ='T'  "; }
                    if (ObjFilter.DeliveryAt != null && ObjFilter.DeliveryAt == "F") { query += " and A.V_Extra3 !='T'  "; }

                    if (ObjFilter.DateType != null && ObjFilter.DateType == "EntryDate")
                    {
                        query = query + " and A.V_EntryDate BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                    }
                    else
                    {
                        // The V_Year filter is added only when the whole range falls inside the
                        // company period. A range that starts earlier or ends later can return
                        // vouchers from other years.
                        if (Company.FromDate <= ObjFilter.FromDate && ObjFilter.ToDate <= Company.ToDate)
                        {
                            query = query + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        query = query + " and A.V_Date BETWEEN   ('" + ObjFilter.FromDate.ToString("yyyy-MM-dd") + "') AND  ( '" + ObjFilter.ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                    }                    
                    query = query + " order by A.V_EntryDate,A.V_Date, A.V_VchNo " + Environment.NewLine;
                }
                else
                {
                    query = query + " and A.V_ID = "+ ObjFilter.EditId +" " + Environment.NewLine;    
                }
                query = query + "  )M  " + Environment.NewLine;
                query = query + "  left join (select AM_AccId,AM_AccName CustName from account_master ) B  on B.AM_AccId = M.V_Acc2Id  " + Environment.NewLine;
                // Unlike the list method, this is an inner join with an exact match. Vouchers
                // without that cheque number are dropped, and no cheque columns are added to the
                // table because the outer select takes only M.* and CustName.
                if (ObjFilter.ChequeNo != null && ObjFilter.ChequeNo != "")
                {
                    // Grouping by RD_Id keeps one row per voucher even if the same cheque number
                    // is recorded twice against it.
                    query = query + "   join    (select RD_Id,RD_ChqNo ChqNo, RD_Type from reference_details where  RD_Type = 'PYMT' and  RD_ChqNo = '" + MySqlHelper.EscapeString(ObjFilter.ChequeNo) + "'  group by RD_Id) D  " + Environment.NewLine;
                    query = query + "  on M.V_Id = D.RD_Id and M.V_EntryType = D.RD_Type " + Environment.NewLine;
                }
                query = query + "  order by M.V_EntryDate,M.V_Date, M.V_VchNo " + Environment.NewLine;

                // With QueryFlag true the table is not filled, but the columns are still added and
                // the loop runs over any rows the table already holds.
                if (!QueryFlag)
                {
                    da = new MySqlDataAdapter(query, cn);
                    da.Fill(dt);
                }

                // Adds a column in the DataTable.
                dt.Columns.Add("Acc1Amt", typeof(double));
                dt.Columns.Add("Acc2Amt", typeof(double));
                dt.Columns.Add("Acc3Amt", typeof(double));
                dt.Columns.Add("Acc4Amt", typeof(double));
                dt.Columns.Add("Acc5Amt", typeof(double));
                dt.Columns.Add("Acc6Amt", typeof(double));
                dt.Columns.Add("Acc7Amt", typeof(double));
                dt.Columns.Add("Acc8Amt", typeof(double));
                // There is no Acc9Amt column: the columns are named by serial number, and serial 9
                // is the header row, which the per-voucher query excludes.
                dt.Columns.Add("Acc10Amt", typeof(double));
                dt.Columns.Add("Acc11Amt", typeof(double));

                string mainQuery = query;
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    voucherId = dt.Rows[i]["V_Id"].ToString();
                    v_Amt = Convert.ToDouble(dt.Rows[i]["V_Amt"].ToString());
                    // One extra query runs per header row, fetching every row of the voucher
                    // except serial 9.
                    query = "select * from vouchers where V_Id = " + voucherId + " and V_EntryType = 'PYMT' and V_SrNo not in(9)";
                    da = new MySqlDataAdapter(query, cn);
                    dtVoucherData = new DataTable();
                    da.Fill(dtVoucherData);
                    // If a serial appears twice, the later row's amount overwrites the earlier
                    // one. Serials outside the listed ones are ignored, and a column with no
                    // matching row stays DBNull.
                    for (j = 0; j < dtVoucherData.Rows.Count; j++)
                    {
                        // int.Parse throws on a NULL or non-numeric serial. The method then
                        // returns "" and leaves the table partly filled.
                        srno = int.Parse(dtVoucherData.Rows[j]["V_srno"].ToString());

                        if (srno == 1)
                        {
                            dt.Rows[i]["Acc1Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 2)
                        {
                            dt.Rows[i]["Acc2Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 3)
                        {
                            dt.Rows[i]["Acc3Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 4)
                        {
                            dt.Rows[i]["Acc4Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 5)
                        {
                            dt.Rows[i]["Acc5Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 6)
                        {
                            dt.Rows[i]["Acc6Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 7)
                        {
                            dt.Rows[i]["Acc7Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 8)
                        {
                            dt.Rows[i]["Acc8Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 10)
                        {
                            dt.Rows[i]["Acc10Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                        else if (srno == 11)
                        {
                            dt.Rows[i]["Acc11Amt"] = Convert.ToDouble(dtVoucherData.Rows[j]["V_Amt"].ToString());
                        }
                    }
                }
                // The query variable is overwritten inside the loop, so the main select is kept
                // aside and returned.
                return mainQuery;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller's table may already hold rows and the added columns when this is
                // returned.
                return "";
            }
        }

        /// <summary>
        /// Joins each payment reference row (type PYMT, R_Id equal to the voucher id, R_No equal to
        /// the voucher number) to the 'Is' row its R_RefId points at. The R_No values of those rows
        /// are returned comma-joined and ordered, e.g. "101,105". Returns "" when nothing matches
        /// and null on error.
        /// </summary>
        public string GetAgainstInv(long Id, string VchNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string query = "select R1.*,R2.R_No  InvNo from reference R1,reference R2 where  R1.R_Type = 'PYMT' and R1.R_Id = " + Id + " and R1.R_Type = 'PYMT' and R1.R_No = @VchNo and R1.R_RefId = R2.R_Id  and R2.R_Type = 'Is' order By R2.R_NO";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                // A null voucher number is sent as "", so it matches only an empty R_No.
                cmd.Parameters.AddWithValue("@VchNo", VchNo ?? "");
                MySqlDataReader dtReader = cmd.ExecuteReader();
                string Invno = "";

                while (dtReader.Read())
                {
                    Invno = Invno + dtReader["InvNo"].ToString() + ",";
                }
                dtReader.Close();
                if (Invno.Length > 0)
                {
                    // Drops the trailing comma left by the loop.
                    Invno = Invno.Substring(0, Invno.Length - 1);
                }

                return Invno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Runs the same join as the two-argument overload and adds each row's R_Amt to RefAmt. It
        /// updates the two account ids only when a reference row differs from the value passed in.
        /// </summary>
        public string GetAgainstInv(long Id, string VchNo,ref double RefAmt,ref string strRefIds, ref string StrrefIdSupp)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string query = "select R1.*,R2.R_No  InvNo,R1.R_Acc2Id,R1.R_AccId from reference R1,reference R2 where  R1.R_Type = 'PYMT' and R1.R_Id = " + Id + " and R1.R_Type = 'PYMT' and R1.R_No = @VchNo and R1.R_RefId = R2.R_Id  and R2.R_Type = 'Is' order By R2.R_NO";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@VchNo", VchNo ?? "");
                MySqlDataReader dtReader = cmd.ExecuteReader();
                string Invno = "";
                string refIds = "";
                string strrefIdSupp = "";

                while (dtReader.Read())
                {
                    Invno = Invno + dtReader["InvNo"].ToString() + ",";
                    // The comparison uses the caller's incoming value, so refIds ends up holding
                    // the last differing R_Acc2Id. With a seed of "12" and rows "12","15","12",
                    // the result is "15"; if every row is "12", refIds stays "" and the seed is
                    // kept.
                    if (strRefIds != dtReader["R_Acc2Id"].ToString()) {
                        refIds = dtReader["R_Acc2Id"].ToString();
                    }
                    if (StrrefIdSupp != dtReader["R_AccId"].ToString())
                    {
                        strrefIdSupp = dtReader["R_AccId"].ToString();
                    }
                    // A NULL R_Amt reads as empty text and is skipped rather than failing the
                    // conversion.
                    if (dtReader["R_Amt"] != null && dtReader["R_Amt"].ToString() != "")
                    {
                        // RefAmt is added to, not reset, so the caller must zero it first.
                        RefAmt = RefAmt + Convert.ToDouble(dtReader["R_Amt"].ToString());
                    }
                    
                }
                dtReader.Close();
                if (Invno.Length > 0)
                {
                    Invno = Invno.Substring(0, Invno.Length - 1);
                }
                if (refIds.Length > 0)
                {
                    strRefIds = refIds;
                }
                if (strrefIdSupp.Length > 0)
                {
                    StrrefIdSupp = strrefIdSupp;
                }

                return Invno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads every row of the voucher except serial 9. Each listed serial's V_Amt goes into its
        /// ref variable, and the serial-1 amount is returned. Serials with no row leave their
        /// variables untouched. For rows with serial 1 = 9800 and serial 4 = 200, it returns 9800,
        /// sets DiscAmt to 200 and changes nothing else.
        /// </summary>
        public double GetDiscAmount(long Id, ref double GRAmt, ref double RDAmt, ref double DiscAmt, ref double CDAmt, ref double BroAmt,
                                    ref double IntAmt, ref double CashAmt, ref double OthersAmt, ref double BCAmt)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string query = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'pymt' and V_SrNo not in(9) ";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader dtReader = cmd.ExecuteReader();
                // Returning 0 cannot tell a voucher with no serial-1 row from a failure, because
                // the catch also returns 0.
                double Amountbeforeround = 0;
                while (dtReader.Read())
                {
                    // A failing parse ends the loop, leaving the ref variables set for the rows
                    // read so far.
                    int serialno = int.Parse(dtReader["V_srno"].ToString());

                    if (serialno == 2)
                    {
                        GRAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 3)
                    {
                        RDAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 4)
                    {
                        DiscAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 5)
                    {
                        CDAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 6)
                    {
                        BroAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 7)
                    {
                        IntAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 8)
                    {
                        CashAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 1)
                    {
                        Amountbeforeround = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 10)
                    {
                        OthersAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                    if (serialno == 11)
                    {
                        BCAmt = Convert.ToDouble(dtReader["V_Amt"].ToString());
                    }
                }
                dtReader.Close();
                return Amountbeforeround;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #region Helper Methods
        /// <summary>
        /// Splits on commas, trims each part and skips blanks. Each part is parsed as a long and
        /// written back, so only numbers reach the IN list: " 5, ,07" becomes "5,7". A non-numeric
        /// part throws to the caller. A string of only blanks yields "".
        /// </summary>
        private static string ToAccountIdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string s = part.Trim();
                if (s != "")
                {
                    list.Add(long.Parse(s).ToString());
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// Formats the number with the custom numeric format read from the VoucherNo key in the
        /// Common section of the company INI. For the format "00000", 42 becomes "00042" and 123456
        /// stays "123456", since the zeros pad but never truncate. Returns null on error.
        /// </summary>
        public String GetVoucherNumber(Int64 no)
        {
            try
            {

                string sFormat = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VoucherNo", "00000");
                string result = no.ToString(sFormat);

                return result;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion 

    }
}
