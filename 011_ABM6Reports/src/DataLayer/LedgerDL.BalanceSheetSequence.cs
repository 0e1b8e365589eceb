/*
 * Builds balance-sheet and agent-ledger figures for report screens. It queries MySQL tables
 * directly and folds the rows into SettingFA and Ledger lists. The balance-sheet readers walk the
 * group settings from setting_finalacc in sequence order. For each group they read its accounts,
 * joined to their account_balance row for objCmp.CurrentYear, and optionally add the voucher
 * movements per account; each group carries its debit and credit totals. Nested readers use
 * connections fetched by index through objCmp and stored in the shared cn field, so every call
 * overwrites cn. All four methods catch any exception, show it in a message box, log it through
 * oGlobal.objLog and return null instead of a list.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data;
using ABM6_Account;
using ABM6_Account.Defination;
using LorraTor;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// To Generate the Balance Sheet Report with . Implemending dynamic search date criteria.
        /// </summary>
        public List<SettingFA> ReadAmtForBalanceSheetNewD(string Strdate, string EndDate , string strFormate)
        {
            // Returns one SettingFA per balance-sheet group, each holding its accounts with their
            // stored balance carried forward by the voucher totals of the period, plus per-group
            // debit, credit and overall amounts.
            try
            {
                List<SettingFA> li = new List<SettingFA>();
                // ConnectForReader is called with 0, 1 and 2 for the three reader nesting levels
                // because a MySQL connection carries only one open reader at a time; each call
                // overwrites the shared cn field.
                cn = objCmp.ConnectForReader(0);

                // The period start is April 1 of the year taken from the first four characters of
                // objCmp.CurrentYear, so a value starting "2023" gives "2023-04-01"; Strdate only
                // decides whether a date filter is added and never supplies the start date itself.
                string FYear = objCmp.CurrentYear.ToString();
                FYear = FYear.Substring(0, 4);
                string FinsStrdate = FYear + "-04-01";

                // The period end is passed through unchanged and bound as @EndDate below.
                string FinsEnddate = EndDate;

                string sql = "";
                // Only groups flagged for the balance sheet are read, and their T_BLSeq order
                // becomes the order of the returned list.
                sql = "select * from setting_finalacc where T_blFlag= true  order by T_BLSeq ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingFA objsf = new SettingFA();
                    double DAmt = 0;
                    double CAmt = 0;
                    double GAmt = 0;

                    // Convert.ToInt64 and int.Parse throw on empty or non-numeric values, which
                    // ends the whole call in the catch block with a null result.
                    objsf.GrpDisplayName__T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                    objsf.GrpId__T_GrpId = Convert.ToInt64(dr["T_GrpId"].ToString());
                    objsf.Type__T_Type = dr["T_Type"].ToString();
                    objsf.Level__T_Level = int.Parse(dr["T_Level"].ToString());

                    //For Detail 
                    cn = objCmp.ConnectForReader(1);
                    sql = "select * from (";
                    // Takes the group's accounts that are not flagged deleted, leaving out the
                    // profit and loss account; the left join keeps accounts without a balance row
                    // for the current year, and their AB_ columns then read as DBNull.
                    sql = sql + "Select * from account_master where AM_GrpNo = "+objsf.GrpId__T_GrpId+" and AM_DeleteFlag != 'T' and AM_AccId != "+oGlobal.PLAccountId+"  order by AM_AccName";
                    sql = sql + " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "'  order by A.AM_AccName";

                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();

                    while (dr1.Read())
                    {
                        Account objAc = new Account();
                        string OpSing = "";
                        double open = 0;

                        objAc.Id__AM_AccId = Convert.ToInt64(dr1["AM_AccID"].ToString());
                        objAc.Name__AM_AccName = dr1["Am_AccName"].ToString();
                        

                        // DBNull is not null, so the empty-string test is what skips missing
                        // balance columns, leaving Opening at its default.
                        if (dr1["AB_Opening"] != null && dr1["AB_Opening"].ToString() != "")
                        {
                            objAc.Opening = Convert.ToDouble(dr1["AB_Opening"].ToString());
                        }
                        if (dr1["AB_OpeningSign"] != null && dr1["AB_OpeningSign"].ToString() != "")
                        {
                            objAc.OpeningSign = dr1["AB_OpeningSign"].ToString();
                        }
                        else
                        {
                            objAc.OpeningSign = "";
                        }

                        // For the stock group, the stored closing figure and sign replace the
                        // opening ones as the starting balance.
                        if (oGlobal.GrpStock == objsf.GrpId__T_GrpId)
                        {
                            if (dr1["AB_Closing"] != null && dr1["AB_Closing"].ToString() != "")
                            {
                                objAc.Opening = Convert.ToDouble(dr1["AB_Closing"].ToString());
                            }
                            if (dr1["AB_ClosingSign"] != null && dr1["AB_ClosingSign"].ToString() != "")
                            {
                                objAc.OpeningSign = dr1["AB_ClosingSign"].ToString();
                            }
                        }

                        OpSing = objAc.OpeningSign;
                        open = objAc.Opening;

                        #region for calculating amount between start date to end date
                        cn = objCmp.ConnectForReader(2);


                        // Totals the account's voucher amounts for the current year, giving one
                        // row per distinct V_Sign.
                        sql = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + objAc.Id__AM_AccId + " and V_Year = '" + objCmp.CurrentYear + "'";
                        // The date filter is added only when both strings are non-empty; otherwise
                        // every voucher of the year counts. The parameters are bound either way
                        // and are simply not referenced without the filter.
                        if (Strdate != "" && EndDate != "")
                        {
                            sql = sql + " and  date(V_Date) BETWEEN   (@StartDate) AND  ( @EndDate) ";
                        }

                        sql = sql + "  group by V_Sign ";

                        double dAmt = 0;
                        double cAmt = 0;

                        MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                        cmd2.Parameters.AddWithValue("@StartDate", FinsStrdate);
                        cmd2.Parameters.AddWithValue("@EndDate", FinsEnddate);
                        MySqlDataReader dr2 = cmd2.ExecuteReader();
                        while (dr2.Read())
                        {
                            string ds = dr2["V_Sign"].ToString();
                            // Any sign other than "C" is read as the debit total.
                            if (ds == "C")
                            {
                                cAmt = Convert.ToDouble(dr2["OpngBal"].ToString());
                            }
                            else
                            {
                                dAmt = Convert.ToDouble(dr2["OpngBal"].ToString());
                            }
                        }
                        dr2.Close();

                        #endregion

                        // With no stored sign, the larger side of the movements decides the
                        // starting sign, and a tie chooses "D".
                        if (OpSing == "")
                        {
                            if (cAmt > dAmt)
                            {
                                OpSing = "C";
                            }
                            else
                            {
                                OpSing = "D";
                            }
                        }

                        // Movement is added in the direction of the current sign, and a negative
                        // result then flips the sign and is negated; for example, 100 D with 30
                        // debits and 200 credits gives -70, which becomes 70 C.
                        if (OpSing == "D")
                        {
                            open = open + dAmt - cAmt;
                        }
                        else
                        {
                            open = open + cAmt - dAmt;
                        }
                        if (OpSing == "D")
                        {
                            if (open >= 0) { }
                            else
                            {
                                OpSing = "C";
                                open = open * -1;
                            }
                        }
                        // A balance the debit branch has just flipped to "C" is already
                        // non-negative, so this check only acts on balances that entered as
                        // credit.
                        if (OpSing == "C")
                        {
                            if (open >= 0) { }
                            else
                            {
                                OpSing = "D";
                                open = open * -1;
                            }
                        }

                        objAc.Opening__AM_Opening = open;
                        objAc.OpeningSign__AM_OpeningSign = OpSing;
                        // DebitAmt and CreditAmt are written only when an account on that side
                        // appears, so a group with no accounts on one side keeps whatever
                        // SettingFA starts with there.
                        if (OpSing == "D")
                        {
                            DAmt = DAmt + open;

                            objsf.DebitAmt = DAmt;

                        }
                        else
                        {
                            CAmt = CAmt + open;
                            objsf.CreditAmt = CAmt;
                        }
                        // Amount sums the unsigned balances of both sides; for example, 70 D and
                        // 50 C give DebitAmt 70, CreditAmt 50 and Amount 120.
                        GAmt = GAmt + open;

                        objsf.Amount = GAmt;
                        

                      objsf.Account.Add(objAc);

                     }
                     dr1.Close();


                    // Format "2" appends up to two summary Account rows, the group's credit total
                    // and then its debit total, with no id or name. These rows set Opening and
                    // OpeningSign, not the __AM_ pair set on the detail rows.
                    if (strFormate == "2")
                    {
                        if (objsf.CreditAmt > 0)
                        {
                            Account objA = new Account();

                            objA.OpeningSign = "C";
                            objA.Opening = objsf.CreditAmt;

                            objsf.Account.Add(objA);
                        }
                        if (objsf.DebitAmt > 0)
                        {
                            Account objDA = new Account();

                            objDA.OpeningSign = "D";
                            objDA.Opening = objsf.DebitAmt;

                            objsf.Account.Add(objDA);
                        }
                    }
                    // Each flagged group is added, including one with no accounts.
                    li.Add(objsf);
                }
                    dr.Close();

                  

                    return li;
            }
            catch (Exception er)
            {
                // On any failure the error is shown to the user, written to the exception log, and
                // null is returned, so callers must check for null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                        + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// Returns the group settings in report order without amounts: "TB" selects trial-balance
        /// groups ordered by T_TBSeq, and any other value selects balance-sheet groups ordered by
        /// T_BLSeq.
        /// </summary>
        public List<SettingFA> ReadForBalanceSheetSetSequence(string Acc)
        {
            try
            {
                List<SettingFA> li = new List<SettingFA>();
                cn = objCmp.ConnectForReader(0);
                string q = " ";

                if (Acc == "TB")
                {

                    q = "select * from setting_finalacc where T_TBFlag= true  order by T_TBSeq  ";
                }
                else
                {

                    q = "select * from setting_finalacc where T_BLFlag= true  order by T_BLSeq  ";
                }

                MySqlCommand cmd = new MySqlCommand(q, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    SettingFA objsf = new SettingFA();
                    objsf.GrpDisplayName__T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                    objsf.GrpId__T_GrpId = Convert.ToInt64(dr["T_GrpId"].ToString());
                    objsf.Type__T_Type = dr["T_Type"].ToString();
                    objsf.Level__T_Level = int.Parse(dr["T_Level"].ToString());
                    // Both sequence columns are parsed for every row, so an empty T_BLSeq or
                    // T_TBSeq fails the whole read even when only the other order is wanted.
                    objsf.BLSeq__T_BLSeq = int.Parse(dr["T_BLSeq"].ToString());
                    objsf.TBSeq__T_TBSeq = int.Parse(dr["T_TBSeq"].ToString());

                    li.Add(objsf);
                }
                dr.Close();
                return li;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                        + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }

        }


        /// <summary>
        /// To Generate the Balance Sheet Report with . Implemending dynamic search date criteria.
        /// </summary>
        public List<SettingFA> ReadAmtForLastBalanceSheetNewD(string Strdate, string EndDate ,string LastYear)
        {
            // Builds the same group and account list from the stored opening balances alone, with
            // no voucher movements; balance rows are read for objCmp.CurrentYear, and unlike the
            // method above the profit and loss account is included.
            try
            {
                List<SettingFA> li = new List<SettingFA>();
                cn = objCmp.ConnectForReader(0);


                string sql = "";
                sql = "select * from setting_finalacc where T_blFlag= true  order by T_BLSeq ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    SettingFA objsf = new SettingFA();
                    double DAmt = 0;
                    double CAmt = 0;

                    objsf.GrpDisplayName__T_GrpDisplayName = dr["T_GrpDisplayName"].ToString();
                    objsf.GrpId__T_GrpId = Convert.ToInt64(dr["T_GrpId"].ToString());
                    objsf.Type__T_Type = dr["T_Type"].ToString();
                    objsf.Level__T_Level = int.Parse(dr["T_Level"].ToString());

                    //For Detail 
                    cn = objCmp.ConnectForReader(1);
                    sql = "select * from (";
                    sql = sql + "Select * from account_master where AM_GrpNo = " + objsf.GrpId__T_GrpId + " and AM_DeleteFlag != 'T'";
                    sql = sql + " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "' order by A.AM_AccName";

                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();

                    while (dr1.Read())
                    {
                        Account objAc = new Account();

                        objAc.Id__AM_AccId = Convert.ToInt64(dr1["AM_AccID"].ToString());
                        objAc.Name__AM_AccName = dr1["Am_AccName"].ToString();

                        // A missing balance row yields DBNull, which reads as an empty string, so
                        // Opening__AM_Opening keeps its default for that account.
                        if (dr1["AB_Opening"] != null && dr1["AB_Opening"].ToString() != "")
                        {
                            objAc.Opening__AM_Opening = Convert.ToDouble(dr1["AB_Opening"].ToString());
                        }
                        if (dr1["AB_OpeningSign"] != null && dr1["AB_OpeningSign"].ToString() != "")
                        {
                            objAc.OpeningSign__AM_OpeningSign = dr1["AB_OpeningSign"].ToString();
                        }
                        else
                        {
                            objAc.OpeningSign__AM_OpeningSign = "";
                        }
                        // Only "D" counts as debit; "C" and an empty sign both add to the credit
                        // total, so openings of 100 D, 40 C and 10 with no sign give DebitAmt 100
                        // and CreditAmt 50.
                        if (objAc.OpeningSign__AM_OpeningSign =="D")
                        {
                            DAmt = DAmt + objAc.Opening__AM_Opening;
                        }
                        else
                        {
                            CAmt = CAmt + objAc.Opening__AM_Opening;
                        }

                        objsf.Account.Add(objAc);

                    }
                    dr1.Close();
                    // Totals are assigned after the account loop, so a group with no accounts
                    // reports zero on both sides.
                    objsf.DebitAmt = DAmt;
                    objsf.CreditAmt = CAmt;
                    li.Add(objsf);
                }
                dr.Close();
                return li;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                        + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



         #region All Ledger

        /// <summary>
        /// Read All agent wise all customers  Report 
        /// </summary>
        public List<Ledger> ReadAll_AgentWiseCustomers(long AgentId, string StrStartDate, string strEndDate)
        {
            try
            {
                // Returns one Ledger per customer invoiced under the agent, holding that
                // customer's opening, sales, receipt, journal and closing amounts for the date
                // range, plus the agent's commission on the receipts.
                List<Ledger> li = new List<Ledger>();

                cn = objCmp.ConnectForReader(2);
                string sql = "";

                  // Produces one row per customer of this agent, joining the customer's
                  // account_master row and the agent's account_detail row, which supplies AD_Comm.
                  sql = "select  IM.IM_AgentID, IM.IM_CustId,  AM.Am_AccName,  AM.AM_Opening,  AM.AM_Closing,  AM.AM_OpeningSign,  AD.AD_Comm,"
                                + "sum( IM.IM_Chrg1Amt + IM.IM_Chrg8Amt) as ReceiveAmt,    sum( IM.IM_Chrg2Amt + IM.IM_Chrg3Amt+ "
                                + "IM.IM_Chrg4Amt + IM.IM_Chrg5Amt+ IM.IM_Chrg6Amt + IM.IM_Chrg7Amt) AS jvAmt,sum( IM.IM_BillAmt) As BillAmt "
                                + "  from invoice_master IM  ,account_master AM ,  account_detail AD where    "
                                + " IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentID = AD.AD_AccId and    IM.IM_AgentID = '" + AgentId + "' "
                                + "group by  IM.IM_CustId ";


                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    double ClAmt = 0;
                    Ledger obj = new Ledger();
                    obj.Custid = int.Parse(dr["IM_CustId"].ToString());
                    string OPSing = "D";
                    obj.CustName = dr["Am_AccName"].ToString();

                    string OpngSing = "";
                    string OpngType = "";
                    string TranType = "";

                    // The opening balance as of the start date comes from GetOpeninBalance_Ledger,
                    // which can overwrite OPSing through its ref argument; otherwise OPSing stays
                    // "D". StrStartDate must parse as a date under the current culture, or the
                    // exception ends the call with null.
                    obj.OpAmount = GetOpeninBalance_Ledger(obj.Custid, DateTime.Parse(StrStartDate.ToString()), ref OPSing, "", ref OpngSing, ref OpngType, ref TranType);

                    obj.OPSing = OPSing;
                    
                    #region Other clcltion

                    cn = objCmp.ConnectForReader(1);
                    sql = "";
                    // The inner query finds invoice and receipt vouchers that post to this
                    // customer within the range, and the outer join then returns every line of
                    // those vouchers, not only the customer's own lines.
                    sql = " select V.* from vouchers V "
                               + ",(select V_Id,V_EntryType  from vouchers where V_EntryType  in('I','RCPT') and V_AccId = " + obj.Custid + " and date(V_Date) BETWEEN @StartDate and @EndDate) V2 "
                               + "where V.V_Id = V2.V_Id and V.V_EntryType = V2.V_entryType";
                    MySqlCommand RCmd = new MySqlCommand(sql, cn);
                    RCmd.Parameters.AddWithValue("@StartDate", StrStartDate);
                    RCmd.Parameters.AddWithValue("@EndDate", strEndDate);

                    double JVAmt = 0, SALAmt = 0, RCPTAmt = 0;

                    MySqlDataReader Rdr = RCmd.ExecuteReader();
                    while (Rdr.Read())
                    {
                        string EntryType = Rdr["v_EntryType"].ToString();
                        int sr = Convert.ToInt32(Rdr["V_srNo"].ToString());
                        double amt = Convert.ToDouble(Rdr["V_Amt"].ToString());


                        if (EntryType == "I" && sr == 1)
                        {
                            SALAmt = SALAmt + amt;
                        }

                        if (EntryType == "RCPT" && sr == 1)
                        {
                            RCPTAmt = RCPTAmt + amt;
                        }

                        if (EntryType == "RCPT" && sr != 1 && sr != 9)
                        {
                            JVAmt = JVAmt + amt;
                        }
                    }
                    
                    Rdr.Close();
                    obj.SalesAmount = SALAmt;
                    obj.ReceiptAmount = RCPTAmt;
                    obj.JVAmount = JVAmt;
                    // Receipts and journal amounts together form the credit side, which is set
                    // against the opening balance and sales.
                    ClAmt = obj.ReceiptAmount + obj.JVAmount;

                    // With a debit opening, for example opening 500, sales 300, receipts 600 and
                    // journal 100, the credits of 700 are below 800, so the closing is 100 D;
                    // credits of 800 or more give a credit closing.
                    if (obj.OPSing == "D")
                    {
                        if (ClAmt < obj.OpAmount + obj.SalesAmount)
                        {
                            obj.ClosingSign = "D";
                            obj.ClosingAmount = obj.OpAmount + obj.SalesAmount - ClAmt;
                        }
                        else
                        {
                            obj.ClosingSign = "C";
                            obj.ClosingAmount = ClAmt - (obj.OpAmount + obj.SalesAmount);
                        }
                    }
                    // With a credit opening the credits add to the opening, so opening 200,
                    // credits 100 and sales 500 give 200 D; an opening sign other than "D" or "C"
                    // leaves the closing fields unset.
                    if (obj.OPSing == "C")
                    {
                        if (obj.SalesAmount < obj.OpAmount + ClAmt)
                        {
                            obj.ClosingSign = "C";
                            obj.ClosingAmount = ClAmt + obj.OpAmount - obj.SalesAmount;
                        }
                        else
                        {
                            obj.ClosingSign = "D";
                            obj.ClosingAmount = obj.SalesAmount - (obj.OpAmount + ClAmt);
                        }
                    }

                    
                    

                    #endregion

                    #region Agent Comm Per 

                    // The commission percent comes from the agent's account_detail row, and a
                    // missing value counts as zero.
                    if (dr["AD_Comm"] != null && dr["AD_Comm"].ToString() != "")
                    {
                        obj.AgentCommPer = Convert.ToDouble(dr["AD_Comm"].ToString());
                    }
                    else
                    {
                        obj.AgentCommPer = 0;
                    }
                    // Commission is a percentage of receipts only, so receipts of 600 at 2.5 give
                    // 15.
                    obj.AgentCommAmt = obj.ReceiptAmount * obj.AgentCommPer / 100;
                    #endregion

                    li.Add(obj);
                }
                dr.Close();

                return li;
            }

            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                        + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        #endregion

    }

}
