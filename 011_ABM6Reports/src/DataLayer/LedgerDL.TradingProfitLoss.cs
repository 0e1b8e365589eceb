/*
 * Supplies the data for trading and profit-and-loss reports and writes report ledger rows. Each
 * Read method lists the accounts mapped to report groups. For each account it runs a second query
 * that sums its vouchers by sign, nets the sums to one amount with a D or C sign, and folds that
 * amount into the caller's ref debit or credit total. GetOpeningClosingStock reads the
 * stock-in-hand balances for a year. The Save and Insert methods send RptLedger or RptItemLedger
 * objects through ObjAmiDL.Save flagged "New", and Delete_rpt_itemledgerList clears rpt_itemledger
 * rows for one machine id. Every method catches its own exceptions, shows and logs them, and then
 * returns 0, null or nothing, so callers must check the return value rather than expect a throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using LorraTor;
using ABM6_Reports.Defination;
using ABM6_Account.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        #region ~ FUNCTIONS

        /// <summary>
        /// Deletes every rpt_itemledger row whose L_MacId equals MacId. Returns 1 once the
        /// statement runs, even when no row matched, and 0 after an exception has been shown and
        /// logged.
        /// </summary>
        public int Delete_rpt_itemledgerList(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand("delete from rpt_itemledger where L_MacId = " + MacId , cn);
                Cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                // The message holds the runtime class name from GetType, the method name and the
                // exception text. It is shown in a dialog and written to the exception log, and
                // each catch in this class follows the same pattern.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        } 
        
        /// <summary>
        /// Marks the row "New" and passes it to ObjAmiDL.Save. Returns 1 when Save comes back
        /// without throwing and 0 after an error is shown and logged. The caller's object keeps the
        /// SaveFlag set here.
        /// </summary>
        public int InsertData_In_RptLedger(ABM6_Reports.Defination.RptLedger ObjRptLdgr)
        {
            try
            {
                ObjRptLdgr.SaveFlag = "New";
                LorraTor.AmiData AD = new LorraTor.AmiData();
                // RptLedger is a reference type, since it is used with "as" further down, so AD
                // refers to the caller's object and Save sees the flag set above.
                AD = ObjRptLdgr;
                int IntId = ObjAmiDL.Save(AD);
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }


        /// <summary>
        /// Builds the trading rows for one year. Each account in a setting_finalacc group with
        /// T_taFlag set and an account_balance row for CurrentYear becomes a SettingFA with a
        /// netted voucher amount and sign. DebitAmt and CreditAmt are only added to or subtracted
        /// from, so the caller must initialise them. On error the method returns null and leaves
        /// the totals partly accumulated.
        /// </summary>
        public List<ABM6_Account.Defination.SettingFA> ReadAmtForTradingNew(string Strdate, string EndDate, ref double DebitAmt, ref double CreditAmt ,string CurrentYear)
        {
            try
            {

                // The start of the range comes from CurrentYear: its first four characters plus
                // "-04-01", so a CurrentYear beginning YYYY gives YYYY-04-01. If CurrentYear is
                // shorter than four characters, Substring throws and the method returns null.
                string Date1 = "";
                Date1 = CurrentYear.ToString();
                Date1 = Date1.Substring(0, 4);
                Date1 = Date1 + "-04-01";

                string EDate = EndDate;

                List<ABM6_Account.Defination.SettingFA> LstCmpSng = new List<ABM6_Account.Defination.SettingFA>();

                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                // Each account is joined to its group through AM_GrpNo = T_GrpId and to its
                // balance rows for the year. An account with several balance rows for the same
                // year is therefore listed once per row.
                Qry = "select ST.*,  AM.* ,AB.* ";
                Qry = Qry + " from setting_finalacc ST,account_master AM,account_balance AB";
                Qry = Qry + " where AM.AM_GrpNo =  ST.T_GrpId and AB.AB_AccID = AM.AM_AccId and AB.AB_Year = @CurrentYear  and ST.T_taFlag= true ";

                // Keeps the accounts of one group together, ordered by T_Id and then by account
                // name.
                Qry = Qry + " order by ST.T_GrpId,ST.T_Id,AM.AM_AccName ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingFA objRptGrp = new SettingFA();
                    long plAccId = 0;
                    // Account fields go into the group-named properties: the account name becomes
                    // the display name and AM_AccId becomes GrpId__T_GrpId, which the voucher
                    // query below filters on.
                    objRptGrp.GrpDisplayName__T_GrpDisplayName = dr["AM_AccName"].ToString();
                    objRptGrp.GrpId__T_GrpId = Convert.ToInt64(dr["AM_AccId"].ToString());
                    objRptGrp.Type__T_Type = dr["AM_AccType"].ToString();
                    objRptGrp.Level__T_Level = int.Parse(dr["AM_Level"].ToString());

                    objRptGrp.GrpName__T_GrpName = dr["T_GrpName"].ToString();

                    plAccId = objRptGrp.GrpId__T_GrpId;

                    // cn is replaced while dr is still open. MySql Connector allows only one open
                    // reader per connection, so the voucher query asks objCmp for index 1 instead
                    // of reusing index 0.
                    cn = objCmp.ConnectForReader(1);

                    // Grouping by V_Sign returns at most one summed row for each distinct sign of
                    // this account's vouchers in the year.
                    Qry = "select Sum(V_Amt) Amount,V_Sign from vouchers where V_AccId=" + plAccId + " and V_Year = @CurrentYear ";

                    // Date1 always ends in "-04-01" at this point, so the range is dropped only
                    // when EndDate is empty, and then every voucher of the year counts.
                    if (Date1 != "" && EDate != "")
                    {
                        Qry = Qry + "    and date(V_Date) BETWEEN (@FromDate) and (@ToDate) ";
                    }

                    Qry = Qry + " group By V_Sign ";
                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                    cmd1.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                    cmd1.Parameters.AddWithValue("@FromDate", Date1);
                    cmd1.Parameters.AddWithValue("@ToDate", EDate);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // value collects the non-D total and DValue the D total. CD ends as the sign
                    // of the last row read and stays 'D' when there are no vouchers, which yields
                    // amount 0 with sign D.
                    double value = 0;
                    double DValue = 0;
                    double CValue = 0;
                    char CD = 'D';
                    while (dr1.Read())
                    {
                        // A SUM over no rows comes back as DBNull, whose ToString() is empty. This
                        // empty-string test is what skips it, not the null check.
                        if (dr1["Amount"] != null && dr1["Amount"].ToString() != "")
                        {
                            CD = Convert.ToChar(dr1["V_Sign"].ToString());
                            if (CD == 'D')
                            {
                                DValue = Convert.ToDouble(dr1["Amount"].ToString());

                            }
                            else
                            {
                                value = Convert.ToDouble(dr1["Amount"].ToString());
                            }
                        }

                    }
                    // Whatever CD holds, this step and the flip below give |D − C| with the sign
                    // of the larger side. With D 500 and C 800 and C read last, the result is 800
                    // − 500 = 300 C. With D read last it is −300, which flips to 300 C. A tie
                    // gives 0 with the last sign read.
                    if (CD == 'D')
                    {
                        CValue = CValue + DValue - value;
                    }
                    else
                    {
                        CValue = CValue + value - DValue;
                    }
                    if (CD == 'D')
                    {
                        if (CValue >= 0)
                        {
                        }
                        else
                        {
                            CD = 'C';
                            CValue = CValue * -1;
                        }
                    }
                    else
                    {
                        if (CValue >= 0)
                        {
                        }
                        else
                        {
                            CD = 'D';
                            CValue = CValue * -1;
                        }

                    }

                    dr1.Close();

                    objRptGrp.Amount = CValue;
                    objRptGrp.sign = CD;

                    // Expense accounts (type "E") move DebitAmt: a debit balance adds and a credit
                    // balance subtracts. Every other type moves CreditAmt the opposite way. For
                    // example, expense rows of 300 D and 50 C change DebitAmt by +250.
                    if (objRptGrp.Type__T_Type == "E")
                    {

                        if (objRptGrp.sign == 'D')
                        {
                            DebitAmt = DebitAmt + objRptGrp.Amount;
                        }
                        else
                        {
                            DebitAmt = DebitAmt - objRptGrp.Amount;
                        }
                    }
                    else
                    {
                        if (objRptGrp.sign == 'C')
                        {
                            CreditAmt = CreditAmt + objRptGrp.Amount;
                        }
                        else
                        {
                            CreditAmt = CreditAmt - objRptGrp.Amount;
                        }

                    }

                    LstCmpSng.Add(objRptGrp);
                }
                dr.Close();
                return LstCmpSng;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Builds trading rows from setting_ta joined to account_master, with no year filter. The
        /// debit and credit voucher sums of an account are netted to one amount and sign. An empty
        /// Strdate or EndDate drops the date range. Returns null on error.
        /// </summary>
        public List<ABM6_Reports.Defination.SettingsTB> ReadAmtForTrading(string Strdate, string EndDate, ref double DebitAmt, ref double CrditAmt)
        {
            try
            {
                List<ABM6_Reports.Defination.SettingsTB> LstCmpSng = new List<ABM6_Reports.Defination.SettingsTB>();

                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                // No order by is given, so accounts come back in whatever order MySQL returns
                // them.
                Qry = "select ST.*,  AM.* from setting_ta ST,account_master AM where AM.AM_GrpNo =  ST.T_GrpId; ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingsTB objRptGrp = new SettingsTB();
                    long plAccId = 0;
                    objRptGrp.GrpDisplayName_T_GrpDisplayName = dr["AM_AccName"].ToString();
                    objRptGrp.GrpId__T_GrpId = Convert.ToInt64(dr["AM_AccId"].ToString());
                    // Convert.ToChar throws unless AM_AccType is exactly one character. That sends
                    // the whole method to the catch, which returns null.
                    objRptGrp.Type_T_Type = Convert.ToChar(dr["AM_AccType"].ToString());
                    objRptGrp.Level__T_Level = int.Parse(dr["AM_Level"].ToString());
                    plAccId = objRptGrp.GrpId__T_GrpId;

                    // A second connection index is used because dr still holds the first
                    // connection's only reader.
                    cn = objCmp.ConnectForReader(1);
                    if (Strdate != "" && EndDate != "")
                    {
                        Qry = "select Sum(V_Amt) Amount,V_Sign from vouchers where V_AccId=" + plAccId + "  and date(V_Date) BETWEEN (@FromDate) and (@ToDate) ";

                    }
                    else
                    {
                        Qry = "select Sum(V_Amt) Amount, V_Sign from vouchers where V_AccId=" + plAccId + " ";

                    }
                    Qry = Qry + " group By V_Sign ";
                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                    cmd1.Parameters.AddWithValue("@FromDate", Strdate);
                    cmd1.Parameters.AddWithValue("@ToDate", EndDate);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // An account with no vouchers in range yields no group rows. HasRows is then
                    // false, and the row is added without Amount or sign being assigned here.
                    if (dr1.HasRows)
                    {
                        double DSum = 0;
                        double CSum = 0;
                        bool Found = false;
                        while (dr1.Read())
                        {
                            // A null sum arrives as DBNull with an empty ToString(), so only rows
                            // with a real total set Found.
                            if (dr1["Amount"] != null && dr1["Amount"].ToString() != "")
                            {
                                Found = true;
                                if (Convert.ToChar(dr1["V_Sign"].ToString()) == 'D')
                                    DSum = DSum + Convert.ToDouble(dr1["Amount"].ToString());
                                else
                                    CSum = CSum + Convert.ToDouble(dr1["Amount"].ToString());
                            }
                        }
                        if (Found)
                        {
                            // For example, DSum 1200 and CSum 450 give Amount 750 with sign D.
                            // Equal sums give 0 with sign D because of the >= test.
                            objRptGrp.Amount = Math.Abs(DSum - CSum);
                            objRptGrp.sign = DSum >= CSum ? 'D' : 'C';
                            // For type 'E', a D balance raises DebitAmt and a C balance lowers it.
                            // Other types raise CrditAmt on C and lower it on D.
                            if (objRptGrp.Type_T_Type == 'E')
                            {

                                if (objRptGrp.sign == 'D')
                                {
                                    DebitAmt = DebitAmt + objRptGrp.Amount;
                                }
                                else
                                {
                                    DebitAmt = DebitAmt - objRptGrp.Amount;
                                }
                            }
                            else
                            {
                                if (objRptGrp.sign == 'C')
                                {
                                    CrditAmt = CrditAmt + objRptGrp.Amount;
                                }
                                else
                                {
                                    CrditAmt = CrditAmt - objRptGrp.Amount;
                                }

                            }
                        }
                        else
                        {
                            // Found stays false only when every group row had a null sum, so the
                            // row gets an explicit zero.
                            objRptGrp.Amount = 0;

                        }
                    }
                    dr1.Close();
                    // Every listed account is added, whether or not it had vouchers.
                    LstCmpSng.Add(objRptGrp);

                }
                dr.Close();
                return LstCmpSng;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// This mirrors ReadAmtForTrading but reads setting_pl and takes only active accounts
        /// (AM_Flag 'A'). The same rule applies: both sign groups are netted, and the totals
        /// are ref accumulators. Returns null on error.
        /// </summary>
        public List<ABM6_Reports.Defination.SettingsTB> ReadAmtForProfitLoss(string Strdate, string EndDate, ref double DebitAmt, ref double CreditAmt)
        {
            try
            {
                List<ABM6_Reports.Defination.SettingsTB> LstCmpSng = new List<ABM6_Reports.Defination.SettingsTB>();

                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                Qry = "select ST.*,  AM.* from setting_pl ST,account_master AM where AM.AM_GrpNo =  ST.T_GrpId and AM.AM_Flag = 'A' ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingsTB objRptGrp = new SettingsTB();
                    long plAccId = 0;
                    objRptGrp.GrpDisplayName_T_GrpDisplayName = dr["AM_AccName"].ToString();
                    objRptGrp.GrpId__T_GrpId = Convert.ToInt64(dr["AM_AccId"].ToString());
                    // A non-single-character AM_AccType throws here and makes the method return
                    // null.
                    objRptGrp.Type_T_Type = Convert.ToChar(dr["AM_AccType"].ToString());
                    objRptGrp.Level__T_Level = int.Parse(dr["AM_Level"].ToString());
                    plAccId = objRptGrp.GrpId__T_GrpId;

                    // The voucher sum needs its own reader, so a second connection index is
                    // requested while dr stays open.
                    cn = objCmp.ConnectForReader(1);
                    if (Strdate != "" && EndDate != "")
                    {
                        Qry = "select Sum(V_Amt) Amount,V_Sign from vouchers where V_AccId=" + plAccId + "  and date(V_Date) BETWEEN (@FromDate) and (@ToDate) ";

                    }
                    else
                    {
                        Qry = "select Sum(V_Amt) Amount, V_Sign from vouchers where V_AccId=" + plAccId + " ";

                    }
                    Qry = Qry + " group By V_Sign ";
                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                    cmd1.Parameters.AddWithValue("@FromDate", Strdate);
                    cmd1.Parameters.AddWithValue("@ToDate", EndDate);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // With no matching vouchers the reader is empty, and Amount and sign are left
                    // as the new SettingsTB has them.
                    if (dr1.HasRows)
                    {
                        double DSum = 0;
                        double CSum = 0;
                        bool Found = false;
                        while (dr1.Read())
                        {
                            if (dr1["Amount"] != null && dr1["Amount"].ToString() != "")
                            {
                                Found = true;
                                if (Convert.ToChar(dr1["V_Sign"].ToString()) == 'D')
                                    DSum = DSum + Convert.ToDouble(dr1["Amount"].ToString());
                                else
                                    CSum = CSum + Convert.ToDouble(dr1["Amount"].ToString());
                            }
                        }
                        if (Found)
                        {
                            // Netting example: DSum 200 and CSum 900 give Amount 700 with sign C.
                            objRptGrp.Amount = Math.Abs(DSum - CSum);
                            objRptGrp.sign = DSum >= CSum ? 'D' : 'C';
                            // Expense accounts adjust DebitAmt and all other types adjust
                            // CreditAmt, adding when the sign matches that side and subtracting
                            // otherwise.
                            if (objRptGrp.Type_T_Type == 'E')
                            {

                                if (objRptGrp.sign == 'D')
                                {
                                    DebitAmt = DebitAmt + objRptGrp.Amount;
                                }
                                else
                                {
                                    DebitAmt = DebitAmt - objRptGrp.Amount;
                                }
                            }
                            else
                            {
                                if (objRptGrp.sign == 'C')
                                {
                                    CreditAmt = CreditAmt + objRptGrp.Amount;
                                }
                                else
                                {
                                    CreditAmt = CreditAmt - objRptGrp.Amount;
                                }

                            }
                        }
                        else
                        {
                            objRptGrp.Amount = 0;

                        }
                    }
                    dr1.Close();
                    LstCmpSng.Add(objRptGrp);

                }
                dr.Close();
                return LstCmpSng;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Builds the profit-and-loss rows for one year the same way as ReadAmtForTradingNew. It
        /// uses setting_finalacc groups with T_plFlag set, keeps only accounts with AM_Flag 'A',
        /// and orders by T_Id and then account name. Totals accumulate into the ref parameters, and
        /// the method returns null on error.
        /// </summary>
        public List<ABM6_Account.Defination.SettingFA> ReadAmtForProfitLossNew(string Strdate, string EndDate, ref double DebitAmt, ref double CreditAmt , string CurrentYear)
        {
            try
            {
                List<ABM6_Account.Defination.SettingFA> LstCmpSng = new List<ABM6_Account.Defination.SettingFA>();

                cn = objCmp.ConnectForReader(0);



                // As in the trading variant, the range start is the first four characters of
                // CurrentYear followed by "-04-01". A shorter CurrentYear throws and the method
                // returns null.
                string Date11 = "";
                Date11 = CurrentYear.ToString();
                Date11 = Date11.Substring(0, 4);
                Date11 = Date11 + "-04-01";

                string EDate = EndDate;

                string Qry = "";
                Qry = "select ST.*,  AM.*,AB.*  ";
                Qry = Qry + " from setting_finalacc ST,account_master AM,account_balance AB";
                Qry = Qry + " where AM.AM_GrpNo =  ST.T_GrpId and   AM.AM_AccID = AB.AB_AccID";
                Qry = Qry + " and AB.AB_Year = @CurrentYear and ST.T_plFlag= true  and AM.AM_Flag = 'A' ";
                Qry = Qry + " order by ST.T_Id,AM.AM_AccName ";


                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingFA objRptGrp = new SettingFA();
                    long plAccId = 0;
                    objRptGrp.GrpDisplayName__T_GrpDisplayName = dr["AM_AccName"].ToString();
                    objRptGrp.GrpId__T_GrpId = Convert.ToInt64(dr["AM_AccId"].ToString());

                    objRptGrp.Type__T_Type = dr["AM_AccType"].ToString();
                    objRptGrp.Level__T_Level = int.Parse(dr["AM_Level"].ToString());

                    objRptGrp.GrpName__T_GrpName = dr["T_GrpName"].ToString();

                    plAccId = objRptGrp.GrpId__T_GrpId;

                    // The second connection index keeps this reader apart from the one dr holds
                    // open.
                    cn = objCmp.ConnectForReader(1);

                    Qry = "select Sum(V_Amt) Amount,V_Sign from vouchers where V_AccId=" + plAccId + " and V_Year = @CurrentYear  ";

                    // The range is applied only when both Strdate and EndDate are non-empty.
                    // @FromDate is bound to Date11, so Strdate decides whether the range applies
                    // but not where it starts.
                    if (Strdate != "" && EndDate != "")
                    {
                       Qry = Qry + " and date(V_Date) BETWEEN (@FromDate) and (@ToDate) ";
                    }
                    Qry = Qry + " group By V_Sign ";
                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                    cmd1.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                    cmd1.Parameters.AddWithValue("@FromDate", Date11);
                    cmd1.Parameters.AddWithValue("@ToDate", EDate);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // DValue holds the D sum and value the other sign's sum. CD ends as the last
                    // sign read, or 'D' when the account has no vouchers.
                    double value = 0;
                    double DValue = 0;
                    double CValue = 0;
                    char CD = 'D';
                    while (dr1.Read())
                    {
                        if (dr1["Amount"] != null && dr1["Amount"].ToString() != "")
                        {
                            CD = Convert.ToChar(dr1["V_Sign"].ToString());
                            if (CD == 'D')
                            {
                                DValue = Convert.ToDouble(dr1["Amount"].ToString());

                            }
                            else
                            {
                                value = Convert.ToDouble(dr1["Amount"].ToString());
                            }
                        }

                    }
                    // This step and the flip below give the absolute difference with the larger
                    // side's sign. For example, D 100 and C 40 give 60 D whichever row came last.
                    if (CD == 'D')
                    {
                        CValue = CValue + DValue - value;
                    }
                    else
                    {
                        CValue = CValue + value - DValue;
                    }
                    if (CD == 'D')
                    {
                        if (CValue >= 0)
                        {
                        }
                        else
                        {
                            CD = 'C';
                            CValue = CValue * -1;
                        }
                    }
                    else
                    {
                        if (CValue >= 0)
                        {
                        }
                        else
                        {
                            CD = 'D';
                            CValue = CValue * -1;
                        }

                    }

                    dr1.Close();

                    objRptGrp.Amount = CValue;
                    objRptGrp.sign = CD;

                    // An expense account with a D balance adds to DebitAmt and with a C balance
                    // subtracts from it. Non-expense accounts do the reverse against CreditAmt.
                    if (objRptGrp.Type__T_Type == "E")
                    {

                        if (objRptGrp.sign == 'D')
                        {
                            DebitAmt = DebitAmt + objRptGrp.Amount;
                        }
                        else
                        {
                            DebitAmt = DebitAmt - objRptGrp.Amount;
                        }
                    }
                    else
                    {
                        if (objRptGrp.sign == 'C')
                        {
                            CreditAmt = CreditAmt + objRptGrp.Amount;
                        }
                        else
                        {
                            CreditAmt = CreditAmt - objRptGrp.Amount;
                        }

                    }

                    LstCmpSng.Add(objRptGrp);

                }
                dr.Close();
                return LstCmpSng;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads the stock-in-hand account, taken from oGlobal.StockInHand, for CurrentYear.
        /// Returns the summed opening balance and writes the summed closing balance and both signs
        /// into the ref parameters. Returns 0 on error.
        /// </summary>
        public double GetOpeningClosingStock(ref double ClosingStock , ref string OPsign, ref string CLsign ,string CurrentYear)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // An aggregate without group by always returns exactly one row, even when no
                // balance row matches. The sums are then DBNull, and the sign columns come from
                // one of the matching rows.
                string Qry = "select Sum(AB_Opening) Opening,AB_OpeningSign,sum(AB_Closing) Closing,AB_ClosingSign from account_balance where AB_AccId = " + oGlobal.StockInHand + "  and AB_Year = @CurrentYear ";
                
                double OpeningStock = 0;
                MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                cmd1.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                // Because that single row always exists, HasRows is true. The empty-string checks
                // below are what leave a ref value untouched when nothing matched.
                if (dr1.HasRows)
                {
                    dr1.Read();
                    if (dr1["Opening"] != null && dr1["Opening"].ToString() != "")
                    {
                        OpeningStock = Convert.ToDouble(dr1["Opening"].ToString());

                    }
                    if (dr1["AB_OpeningSign"] != null && dr1["AB_OpeningSign"].ToString() != "")
                    {
                        OPsign =  dr1["AB_OpeningSign"].ToString();

                    }

                    if (dr1["Closing"] != null && dr1["Closing"].ToString() != "")
                    {
                        // ClosingStock, OPsign and CLsign keep the caller's values whenever their
                        // column is null, so the caller's starting values act as defaults.
                        ClosingStock = Convert.ToDouble(dr1["Closing"].ToString());
                    }
                    if (dr1["AB_ClosingSign"] != null && dr1["AB_ClosingSign"].ToString() != "")
                    {
                        CLsign = dr1["AB_ClosingSign"].ToString();
                    }

                  
                }
                dr1.Close();
                return OpeningStock;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves each list row as a new report ledger row. Each row first gets this machine's MacId
        /// and the closing balances, closing date, grand total, account name and Remarks3 from Obj,
        /// plus Extra2 "Y" and a 1-based Id. The list items themselves are modified. An exception
        /// stops the loop, leaves earlier rows saved, and is shown and logged.
        /// </summary>
        public void SaveIntoRptLedger_GroupSummary(List<ABM6_Reports.Defination.RptLedger> LstRtpLdgr, ABM6_Reports.Defination.RptLedger Obj)
        {
            try
            {

                for (int i = 0; i < LstRtpLdgr.Count; i++)
                {
                    ABM6_Reports.Defination.RptLedger ObjRpt = new ABM6_Reports.Defination.RptLedger();
                    // The cast returns the list element itself, so the assignments below change
                    // the caller's objects. A null element throws on the next line and ends the
                    // loop.
                    ObjRpt = LstRtpLdgr[i] as ABM6_Reports.Defination.RptLedger;
                    ObjRpt.SaveFlag ="New";
                    ObjRpt.MacId__L_MacId = oGlobal.MacId;
                    ObjRpt.ClosingCrBal__L_ClosingCrBal = Obj.ClosingCrBal__L_ClosingCrBal;
                    ObjRpt.ClosingDrBal__L_ClosingDrBal = Obj.ClosingDrBal__L_ClosingDrBal;
                    ObjRpt.ClosingDate__L_ClosingDate = Obj.ClosingDate__L_ClosingDate;
                    ObjRpt.GrandTotal__L_GrandTotal = Obj.GrandTotal__L_GrandTotal;
                    ObjRpt.AccName__L_AccName = Obj.AccName__L_AccName;
                    ObjRpt.Remarks3__L_Remarks3 = Obj.Remarks3__L_Remarks3;
                    ObjRpt.Extra2__L_Extra2 = "Y";
                    // Id is the list position plus one, so the first row gets 1 and ids follow
                    // list order.
                    ObjRpt.Id__L_Id = i + 1;

                    LorraTor.AmiData AD = new LorraTor.AmiData();
                    AD = ObjRpt;
                    AD.SaveFlag = "New";
                    // Save runs once per row. A failure part-way through leaves the rows before it
                    // stored.
                    int IntId = ObjAmiDL.Save(AD);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves every RptLedger in the list as a new row, in list order. An exception stops at
        /// that row, keeps the rows already saved, and is shown and logged.
        /// </summary>
        public void SaveIntoRptLedger(List<ABM6_Reports.Defination.RptLedger> LstRtpLdgr)
        {
            try
            {

                for (int i = 0; i < LstRtpLdgr.Count; i++)
                {
                    ABM6_Reports.Defination.RptLedger ObjRpt = new ABM6_Reports.Defination.RptLedger();
                    ObjRpt.SaveFlag = "New";
                    ObjRpt = LstRtpLdgr[i] as ABM6_Reports.Defination.RptLedger;
                    LorraTor.AmiData AD = new LorraTor.AmiData();
                    AD = ObjRpt;
                    // ObjRpt now refers to the list item, so "New" is set through AD on that item,
                    // and Save inserts it.
                    AD.SaveFlag = "New";
                    int IntId = ObjAmiDL.Save(AD);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Saves every RptItemLedger in the list as a new row through ObjAmiDL.Save, in list order.
        /// An exception halts the loop after the rows already stored and is shown and logged.
        /// </summary>
        public void SaveIntoRptItemLedger(List<ABM6_Reports.Defination.RptItemLedger> LstRtpLdgr)
        {
            try
            {

                for (int i = 0; i < LstRtpLdgr.Count; i++)
                {
                    ABM6_Reports.Defination.RptItemLedger ObjRpt = new ABM6_Reports.Defination.RptItemLedger();
                    ObjRpt.SaveFlag = "New";
                    ObjRpt = LstRtpLdgr[i] as ABM6_Reports.Defination.RptItemLedger;
                    LorraTor.AmiData AD = new LorraTor.AmiData();
                    AD = ObjRpt;
                    // AD refers to the list item, so this "New" flag is the one Save reads.
                    AD.SaveFlag = "New";
                    int IntId = ObjAmiDL.Save(AD);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
