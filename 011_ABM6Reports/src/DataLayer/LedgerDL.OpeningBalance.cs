/*
 * Computes an account's opening balance as an amount plus a sign for trial-balance and ledger
 * reports, using the MySQL tables account_master, account_balance and vouchers. Each method first
 * reads a stored opening figure and sign. The trial methods (except the last-year one), and the
 * ledger methods when the master row's AM_UpOpening is "F", then add the account's voucher totals
 * grouped by V_Sign and net debits against credits according to that sign. A negative result is
 * turned into a positive amount with the opposite sign. The amount is the return value, while the
 * sign and other account details come back through ref parameters; on any exception a message is
 * shown and logged and 0 is returned.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {

        /// <summary>
        /// Returns the opening for AccId at SDate: the current-year account_balance row plus
        /// vouchers dated from 1 April of CurrentYear's first four characters through SDate
        /// inclusive, with the final sign in OpSign. It also copies the stored opening and sign to
        /// TempOping and TempOpingSign, and the raw credit and debit voucher totals to TempCredit
        /// and TempDebit, so callers can show the parts. When a query returns no rows, the matching
        /// ref values keep whatever the caller passed in.
        /// </summary>
        public double GetOpeninBalanceForTrialNew(long AccId,DateTime SDate, ref string OpSign, ref double TempOping, ref string TempOpingSign, ref double TempDebit, ref double TempCredit)
        {
            try
            {
                // Replaces the shared cn field; both commands below run on this one connection, so
                // the first reader has to be closed before the second command is executed.
                this.cn = this.objCmp.ConnectForReader(0L);
                double opening = 0.0;
                string commandText = "";
                string fromDate = "";
                // The period start is built as text from the first four characters of CurrentYear
                // followed by -04-01; a CurrentYear shorter than four characters makes Substring
                // throw, which ends in the catch block returning 0.
                string startYear = this.objCmp.CurrentYear.Substring(0, 4);
                fromDate = startYear + "-04-01";
                DateTime date = SDate.AddDays(-1.0);
                date = SDate;
                // toDate is SDate itself, so the BETWEEN range below includes vouchers dated on
                // SDate.
                string toDate = date.ToString("yyyy-MM-dd");
                commandText = "select AB_OpeningSign,AB_Opening from (";
                object query = commandText;
                // AccId travels as the @AccId parameter rather than being pasted into the SQL
                // text. The inner join with account_balance on @Year means an account with no
                // balance row for the current year, or one flagged deleted, produces no rows at
                // all.
                object[] queryParts = new object[] { query, " select * from account_master where AM_AccId = ", "@AccId", "  and AM_DeleteFlag != 'T'" };
                commandText = string.Concat(queryParts);
                commandText = commandText + " ) A   join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year  ";
                commandText = commandText + "  order by A.AM_AccName";
                MySqlCommand command = new MySqlCommand(commandText, this.cn);
                command.Parameters.AddWithValue("@AccId", AccId);
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    // Only the first row is read. A DBNull field converts to an empty string, so a
                    // null AB_Opening gives 0 and a null AB_OpeningSign gives an empty sign that
                    // is decided later from the voucher totals.
                    if ((reader["AB_Opening"] != null) && (reader["AB_Opening"].ToString() != ""))
                    {
                        opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                        TempOping = opening;
                    }
                    else
                    {
                        opening = 0.0;
                        TempOping = opening;
                    }
                    if ((reader["AB_OpeningSign"] != null) && (reader["AB_OpeningSign"].ToString() != ""))
                    {
                        OpSign = reader["AB_OpeningSign"].ToString();
                        TempOpingSign = OpSign;
                    }
                    else
                    {
                        OpSign = "";
                        TempOpingSign = OpSign;
                    }
                }
                reader.Close();
                // Groups the account's current-year vouchers in the date window by V_Sign, so at
                // most one row per distinct sign comes back.
                object[] voucherQueryParts = new object[] { "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = ", "@AccId", " and V_Year = @Year" };
                commandText = string.Concat(voucherQueryParts);
                commandText = commandText + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                commandText = commandText + "  group by V_Sign ";
                double credit = 0.0;
                double debit = 0.0;
                MySqlCommand command2 = new MySqlCommand(commandText, this.cn);
                command2.Parameters.AddWithValue("@AccId", AccId);
                command2.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                command2.Parameters.AddWithValue("@FromDate", fromDate);
                command2.Parameters.AddWithValue("@ToDate", toDate);
                MySqlDataReader reader2 = command2.ExecuteReader();
                if (reader2.HasRows)
                {
                    while (reader2.Read())
                    {
                        string sign = "";
                        sign = reader2["V_Sign"].ToString();
                        // Rows with sign C set credit; any other sign value, including an empty
                        // one, is treated as debit. Values are assigned, not added, so only the
                        // last non-C group read is kept in debit.
                        if (sign == "C")
                        {
                            credit = Convert.ToDouble(reader2["OpngBal"].ToString());
                            // TempCredit and TempDebit are written only when a matching voucher
                            // group exists; otherwise they keep the caller's values.
                            TempCredit = credit;
                        }
                        else
                        {
                            debit = Convert.ToDouble(reader2["OpngBal"].ToString());
                            TempDebit = debit;
                        }
                    }
                }
                reader2.Close();
                // With no stored sign, the side with the larger voucher total wins; a tie,
                // including both totals being zero, picks D.
                if (OpSign == "")
                {
                    if (credit > debit)
                    {
                        OpSign = "C";
                    }
                    else
                    {
                        OpSign = "D";
                    }
                }
                // Nets the vouchers against the opening on the side of its sign. For example, an
                // opening of 500 D with debits 200 and credits 900 gives 500 + 200 - 900 = -200. A
                // sign other than D or C skips both steps, and the stored opening is returned as
                // read.
                if (OpSign == "D")
                {
                    opening = (opening + debit) - credit;
                }
                if (OpSign == "C")
                {
                    opening = (opening - debit) + credit;
                }
                // A negative result flips to a positive amount on the other side, so the -200
                // above becomes 200 C. The D check runs before the C check and a flipped amount is
                // never negative, so an amount flips at most once.
                if (OpSign == "D")
                {
                    if (opening < 0.0)
                    {
                        OpSign = "C";
                        opening *= -1.0;
                    }
                }
                if (OpSign == "C")
                {
                    if (opening < 0.0)
                    {
                        OpSign = "D";
                        opening *= -1.0;
                    }
                }
                return opening;
            }
            catch (Exception exception)
            {
                // Any failure, including a connection or conversion error, builds a message with
                // the class and method names, shows it in a message box and writes it to the
                // exception log. Ref values keep whatever was assigned before the failure.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Because 0 is also returned on failure, a caller cannot tell a zero balance from
                // an error by the return value alone.
                return 0.0;
            }
        }

        /// <summary>
        /// Same calculation as the overload above, but without the Temp ref outputs; it selects
        /// every column of the joined rows yet reads only AB_Opening and AB_OpeningSign.
        /// </summary>
        public double GetOpeninBalanceForTrialNew(long AccId,DateTime SDate, ref string OpSign, int Level)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                double opening = 0.0;
                string commandText = "";
                string fromDate = "";
                string startYear = this.objCmp.CurrentYear.Substring(0, 4);
                fromDate = startYear + "-04-01";
                DateTime date = SDate.AddDays(-1.0);
                date = SDate;
                string toDate = date.ToString("yyyy-MM-dd");
                commandText = "select * from (";
                object query = commandText;
                object[] queryParts = new object[] { query, " select * from account_master where AM_AccId = ", "@AccId", "  and AM_DeleteFlag != 'T'" };
                commandText = string.Concat(queryParts);
                commandText = commandText + " ) A   join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year  ";
                commandText = commandText + "  order by A.AM_AccName";
                MySqlCommand command = new MySqlCommand(commandText, this.cn);
                command.Parameters.AddWithValue("@AccId", AccId);
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    if ((reader["AB_Opening"] != null) && (reader["AB_Opening"].ToString() != ""))
                    {
                        opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                    }
                    else
                    {
                        opening = 0.0;
                    }
                    if ((reader["AB_OpeningSign"] != null) && (reader["AB_OpeningSign"].ToString() != ""))
                    {
                        OpSign = reader["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        OpSign = "";
                    }
                }
                reader.Close();
                // The window again runs from 1 April through SDate inclusive, so this result
                // counts SDate's own vouchers, unlike the ledger methods, which stop before SDate.
                object[] voucherQueryParts = new object[] { "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = ", "@AccId", " and V_Year = @Year" };
                commandText = string.Concat(voucherQueryParts);
                commandText = commandText + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                commandText = commandText + "  group by V_Sign ";
                double credit = 0.0;
                double debit = 0.0;
                MySqlCommand command2 = new MySqlCommand(commandText, this.cn);
                command2.Parameters.AddWithValue("@AccId", AccId);
                command2.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                command2.Parameters.AddWithValue("@FromDate", fromDate);
                command2.Parameters.AddWithValue("@ToDate", toDate);
                MySqlDataReader reader2 = command2.ExecuteReader();
                if (reader2.HasRows)
                {
                    while (reader2.Read())
                    {
                        string sign = "";
                        sign = reader2["V_Sign"].ToString();
                        if (sign == "C")
                        {
                            credit = Convert.ToDouble(reader2["OpngBal"].ToString());
                        }
                        else
                        {
                            debit = Convert.ToDouble(reader2["OpngBal"].ToString());
                        }
                    }
                }
                reader2.Close();
                // Sign resolution and netting match the overload above. Example: a stored opening
                // of 0 with no sign, credits 300 and debits 100 resolves to C and gives 0 - 100 +
                // 300 = 200 C.
                if (OpSign == "")
                {
                    if (credit > debit)
                    {
                        OpSign = "C";
                    }
                    else
                    {
                        OpSign = "D";
                    }
                }
                if (OpSign == "D")
                {
                    opening = (opening + debit) - credit;
                }
                if (OpSign == "C")
                {
                    opening = (opening - debit) + credit;
                }
                if (OpSign == "D")
                {
                    if (opening < 0.0)
                    {
                        OpSign = "C";
                        opening *= -1.0;
                    }
                }
                if (OpSign == "C")
                {
                    if (opening < 0.0)
                    {
                        OpSign = "D";
                        opening *= -1.0;
                    }
                }
                return opening;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0.0;
            }
        }

        /// <summary>
        /// Returns only the stored current-year opening from account_balance, with its sign in
        /// OpSign; no voucher totals are added.
        /// </summary>
        public double GetOpeninBalanceForLastYearTrialNew(long AccId,DateTime SDate, ref string OpSign, int Level)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                double opening = 0.0;
                string commandText = "";
                string yearEndDate = "";
                string startYear = this.objCmp.CurrentYear.Substring(0, 4);
                yearEndDate = startYear + "-03-31";
                DateTime date = SDate.AddDays(-1.0);
                date = SDate;
                string toDate = date.ToString("yyyy-MM-dd");
                commandText = "select * from (";
                object query = commandText;
                object[] queryParts = new object[] { query, " select * from account_master where AM_AccId = ", "@AccId", " and AM_DeleteFlag != 'T'" };
                commandText = string.Concat(queryParts);
                // The left join keeps the account_master row when no current-year balance row
                // exists. Its AB_ fields are then DBNull and are read below as opening 0 and an
                // empty sign. If AccId is missing or flagged deleted, no row comes back and OpSign
                // stays as passed in.
                commandText = commandText + " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year order by A.AM_AccName ";
                MySqlCommand command = new MySqlCommand(commandText, this.cn);
                command.Parameters.AddWithValue("@AccId", AccId);
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    if ((reader["AB_Opening"] != null) && (reader["AB_Opening"].ToString() != ""))
                    {
                        opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                    }
                    else
                    {
                        opening = 0.0;
                    }
                    if ((reader["AB_OpeningSign"] != null) && (reader["AB_OpeningSign"].ToString() != ""))
                    {
                        OpSign = reader["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        OpSign = "";
                    }
                }
                reader.Close();
                return opening;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0.0;
            }
        }

        /// <summary>
        /// Returns the ledger opening for AccId from vouchers dated before SDate, and fills
        /// AccName, AccAlias and strPanNo from the account's master and detail rows. A non-empty
        /// DBName opens a separate connection for that database; otherwise the reader connection is
        /// used. Unless AM_UpOpening is "F", the current-year account_balance row is returned
        /// directly. With "F", AM_Opening from account_master is taken and prior vouchers are
        /// netted into it.
        /// </summary>
        public double GetOpeninBalance_Ledger(long AccId,DateTime SDate, ref string OpSign,string DBName,ref string AccName,ref string AccAlias,ref string strPanNo)
        {
            try
            {
                MySqlConnection lcn;
                // A null DBName throws here, which ends in the catch block returning 0.
                if (DBName.Length > 0)
                {
                    lcn = this.objCmp.ConnectForNewConnection(DBName);

                }
                else
                {
                    lcn = this.objCmp.ConnectForReader(0L);
                }

                double num = 0.0;
                string commandText = "";

                commandText += " select AM_AccName,AM_AccAlias, AM_Opening,AM_OpeningSign,AM_AccType,AD_PanNo,AM_UpOpening ";
                commandText += "  from account_master AM,account_detail ";
                object ob = commandText;
                // The comma join is an inner join, so an account with no account_detail row
                // returns no rows. The loop is then skipped: the text outputs keep the caller's
                // values, num stays 0, and the voucher query runs without the year filter unless
                // AccId equals oGlobal.PLAccountId.
                object[] obs = new object[] { ob, "  where AM_AccId = AD_AccId and AM_AccId = ", "@AccId", " and AM_DeleteFlag != 'T'" };
                commandText = string.Concat(obs);

                DataTable dt = new DataTable();
                MySqlDataAdapter cmd = new MySqlDataAdapter(commandText, lcn);
                cmd.SelectCommand.Parameters.AddWithValue("@AccId", AccId);
                cmd.Fill(dt);
                string AccType = "";
                string UpOpening = "";
                int i = 0;
                // Each row overwrites the outputs, so with several rows the last one read decides
                // them.
                while (i < dt.Rows.Count)
                {
                    AccType = dt.Rows[i]["AM_AccType"].ToString();
                    AccName = dt.Rows[i]["AM_AccName"].ToString();
                    AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    strPanNo = dt.Rows[i]["AD_PanNo"].ToString();
                    UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                    // Any value other than "F", including an empty one, takes the stored-balance
                    // path and returns from inside the loop, so the voucher netting and the E/I
                    // zeroing below never apply to it.
                    if (UpOpening != "F")
                    {

                        commandText = "select * from account_balance where AB_AccId  = @AccId";
                        commandText += " and   AB_Year = @Year ";
                        MySqlCommand command3 = new MySqlCommand(commandText, lcn);
                        command3.Parameters.AddWithValue("@AccId", AccId);
                        command3.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                        MySqlDataReader dR1 = command3.ExecuteReader();
                        // If several balance rows match, the last one read wins; if none match,
                        // num stays 0 and OpSign keeps its previous value.
                        while (dR1.Read())
                        {
                            if ((dR1["AB_Opening"] != null) && (dR1["AB_Opening"].ToString() != ""))
                            {
                                num = Convert.ToDouble(dR1["AB_Opening"].ToString());
                            }
                            else
                            {
                                num = 0.0;
                            }
                            if ((dR1["AB_OpeningSign"] != null) && (dR1["AB_OpeningSign"].ToString() != ""))
                            {
                                OpSign = dR1["AB_OpeningSign"].ToString();
                            }
                            else
                            {
                                OpSign = "";
                            }
                        }
                        dR1.Close();
                        return num;
                    }
                    else
                    {

                        // With AM_UpOpening set to "F", the master row's own opening and sign are
                        // the starting point for the voucher netting below.
                        if ((dt.Rows[i]["AM_Opening"] != null) && (dt.Rows[i]["AM_Opening"].ToString() != ""))
                        {
                            num = Convert.ToDouble(dt.Rows[i]["AM_Opening"].ToString());
                        }
                        else
                        {
                            num = 0.0;
                        }
                        if ((dt.Rows[i]["AM_OpeningSign"] != null) && (dt.Rows[i]["AM_OpeningSign"].ToString() != ""))
                        {
                            OpSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        }
                        else
                        {
                            OpSign = "";
                        }
                    }


                    i += 1;
                }
                commandText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";

                // The comparison is strictly before SDate, so vouchers dated on SDate are left out
                // of the opening.
                commandText += " and  date(V_Date) < @SDate ";

                // The year filter applies on the master-opening path or for oGlobal.PLAccountId;
                // otherwise vouchers from every year before SDate are summed.
                if (UpOpening == "F" || oGlobal.PLAccountId == AccId)
                {
                    commandText += " and V_Year = @Year ";

                }
                commandText += "  group by V_Sign ";
                double Credit = 0.0;
                double Debit = 0.0;


                MySqlCommand command = new MySqlCommand(commandText, lcn);
                command.Parameters.AddWithValue("@AccId", AccId);
                command.Parameters.AddWithValue("@SDate", SDate.ToString("yyyy-MM-dd"));
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader dR = command.ExecuteReader();
                if (dR.HasRows)
                {
                    while (dR.Read())
                    {
                        string Sign = "";
                        Sign = dR["V_Sign"].ToString();
                        if (Sign == "C")
                        {
                            Credit = Convert.ToDouble(dR["OpngBal"].ToString());

                        }
                        else
                        {
                            Debit = Convert.ToDouble(dR["OpngBal"].ToString());
                        }
                    }
                }
                dR.Close();


                // An empty sign is resolved as in the trial methods: the larger voucher side wins,
                // and a tie goes to D.
                if (OpSign == "")
                {
                    if (Credit > Debit)
                    {
                        OpSign = "C";
                    }
                    else
                    {
                        OpSign = "D";
                    }
                }

                // Unlike the trial methods, any sign that is not D is netted as C here. Example: a
                // master opening of 1000 C with debits 1500 and credits 200 gives 1000 - 1500 +
                // 200 = -300, which the checks below turn into 300 D.
                if (OpSign == "D")
                {
                    num = num + Debit - Credit;
                }
                else
                {
                    num = num - Debit + Credit;
                }
                if (OpSign == "D")
                {
                    if (num < 0)
                    {
                        OpSign = "C";
                        num = num * -1;
                    }
                }
                if (OpSign == "C")
                {
                    if (num < 0)
                    {
                        OpSign = "D";
                        num = num * -1;
                    }
                }
                if (AccType == "E" || AccType == "I")
                {
                    num = 0;
                }
                return num;

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same as GetOpeninBalance_Ledger, but also returns in strgrpName the AM_AccName of the
        /// account_master row whose AM_AccId equals the account's AM_GrpNo.
        /// </summary>
        public double GetOpeninBalance_Ledger_GrpName(long AccId,DateTime SDate, ref string OpSign,string DBName,ref string AccName,ref string AccAlias,ref string strPanNo,
        ref string strgrpName)
        {
            try
            {
                MySqlConnection lcn;
                if (DBName.Length > 0)
                {
                    lcn = this.objCmp.ConnectForNewConnection(DBName);

                }
                else
                {
                    lcn = this.objCmp.ConnectForReader(0L);
                }

                double num = 0.0;
                string commandText = "";

                commandText += " select AM.AM_AccName,AM.AM_AccAlias, AM.AM_Opening,AM.AM_OpeningSign,AM.AM_AccType,AD_PanNo,AM.AM_UpOpening,G.AM_AccName GrpName ";
                commandText += "  from account_master AM,account_detail,account_master G ";
                object ob = commandText;
                // All three tables are inner-joined. An account whose AM_GrpNo matches no
                // account_master row, or that lacks an account_detail row, returns no rows and
                // leaves every text output unchanged.
                object[] obs = new object[] { ob, "  where G.AM_AccId = AM.AM_GrpNo and AM.AM_AccId = AD_AccId and AM.AM_AccId = ", "@AccId", " and AM.AM_DeleteFlag != 'T'" };
                commandText = string.Concat(obs);

                DataTable dt = new DataTable();
                MySqlDataAdapter cmd = new MySqlDataAdapter(commandText, lcn);
                cmd.SelectCommand.Parameters.AddWithValue("@AccId", AccId);
                cmd.Fill(dt);
                string AccType = "";
                string UpOpening = "";
                int i = 0;
                while (i < dt.Rows.Count)
                {
                    AccType = dt.Rows[i]["AM_AccType"].ToString();
                    AccName = dt.Rows[i]["AM_AccName"].ToString();
                    strgrpName = dt.Rows[i]["GrpName"].ToString();
                    AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    strPanNo = dt.Rows[i]["AD_PanNo"].ToString();
                    UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                    // As in GetOpeninBalance_Ledger, a non-"F" AM_UpOpening returns the stored
                    // current-year balance from inside the loop; strgrpName is set before this
                    // test, so it is filled on that path too.
                    if (UpOpening != "F")
                    {

                        commandText = "select * from account_balance where AB_AccId  = @AccId";
                        commandText += " and   AB_Year = @Year ";
                        MySqlCommand command3 = new MySqlCommand(commandText, lcn);
                        command3.Parameters.AddWithValue("@AccId", AccId);
                        command3.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                        MySqlDataReader dR1 = command3.ExecuteReader();
                        while (dR1.Read())
                        {
                            if ((dR1["AB_Opening"] != null) && (dR1["AB_Opening"].ToString() != ""))
                            {
                                num = Convert.ToDouble(dR1["AB_Opening"].ToString());
                            }
                            else
                            {
                                num = 0.0;
                            }
                            if ((dR1["AB_OpeningSign"] != null) && (dR1["AB_OpeningSign"].ToString() != ""))
                            {
                                OpSign = dR1["AB_OpeningSign"].ToString();
                            }
                            else
                            {
                                OpSign = "";
                            }
                        }
                        dR1.Close();
                        return num;
                    }
                    else
                    {

                        if ((dt.Rows[i]["AM_Opening"] != null) && (dt.Rows[i]["AM_Opening"].ToString() != ""))
                        {
                            num = Convert.ToDouble(dt.Rows[i]["AM_Opening"].ToString());
                        }
                        else
                        {
                            num = 0.0;
                        }
                        if ((dt.Rows[i]["AM_OpeningSign"] != null) && (dt.Rows[i]["AM_OpeningSign"].ToString() != ""))
                        {
                            OpSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        }
                        else
                        {
                            OpSign = "";
                        }
                    }


                    i += 1;
                }
                commandText = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";

                commandText += " and  date(V_Date) < @SDate ";

                // Vouchers before SDate are limited to the current year only on the master-opening
                // path or for oGlobal.PLAccountId.
                if (UpOpening == "F" || oGlobal.PLAccountId == AccId)
                {
                    commandText += " and V_Year = @Year ";

                }
                commandText += "  group by V_Sign ";
                double Credit = 0.0;
                double Debit = 0.0;


                MySqlCommand command = new MySqlCommand(commandText, lcn);
                command.Parameters.AddWithValue("@AccId", AccId);
                command.Parameters.AddWithValue("@SDate", SDate.ToString("yyyy-MM-dd"));
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader dR = command.ExecuteReader();
                if (dR.HasRows)
                {
                    while (dR.Read())
                    {
                        string Sign = "";
                        Sign = dR["V_Sign"].ToString();
                        if (Sign == "C")
                        {
                            Credit = Convert.ToDouble(dR["OpngBal"].ToString());

                        }
                        else
                        {
                            Debit = Convert.ToDouble(dR["OpngBal"].ToString());
                        }
                    }
                }
                dR.Close();


                if (OpSign == "")
                {
                    if (Credit > Debit)
                    {
                        OpSign = "C";
                    }
                    else
                    {
                        OpSign = "D";
                    }
                }

                // Non-D signs are netted as C. Example: an opening of 0 whose sign was resolved to
                // D by debits of 400 over credits of 150 gives 0 + 400 - 150 = 250 D.
                if (OpSign == "D")
                {
                    num = num + Debit - Credit;
                }
                else
                {
                    num = num - Debit + Credit;
                }
                if (OpSign == "D")
                {
                    if (num < 0)
                    {
                        OpSign = "C";
                        num = num * -1;
                    }
                }
                if (OpSign == "C")
                {
                    if (num < 0)
                    {
                        OpSign = "D";
                        num = num * -1;
                    }
                }
                if (AccType == "E" || AccType == "I")
                {
                    num = 0;
                }
                return num;

            }
            catch (Exception ex)
            {
                // On failure the ref outputs keep whatever was assigned before the exception, and
                // 0 is returned.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }
    }


}
