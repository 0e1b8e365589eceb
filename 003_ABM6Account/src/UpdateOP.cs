/*
 * Rebuilds the yearly rows of account_balance for one account from its account_master opening and
 * from each financial year's debit and credit totals, taken from vouchers or, for agency
 * customers, from receipts in the reference table. Each rebuild reads the master row, removes some
 * or all of the account's balance rows, then walks the financial years up to the last one listed
 * in the company INI. Each year's range runs from April 1 of its first year to March 31 of its
 * second. Every inserted row's closing feeds the next year's opening according to the account
 * type. The three full rebuilds hand the stock-in-hand account to UpdateopeningClosingStock, which
 * keeps existing rows and rewrites only their openings. Every method returns 1 on success and 0
 * when a save fails or an exception is caught and logged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Web;
using LorraTor;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.OleDb;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM6_Account
{
    /// <summary>
    /// Holds only static methods; each one receives the company connection source, the global
    /// settings and the data layer as arguments, so nothing is kept between calls.
    /// </summary>
    public class UpdateOP
    {
        /// <summary>
        /// Rebuilds every yearly balance row of one account from the year in its master record up
        /// to the last year listed in the company INI. If AM_UpOpening is "F", only the current
        /// year is rebuilt, except for the profit and loss account. Stock-in-hand is handed to
        /// UpdateopeningClosingStock.
        /// </summary>
        public static int UpdateopeningClosing(long AccId, Company objCmp, ABM6_Global oGlobal, AmiDataDL AmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog_Balance(" *********** Start Function *********** ");
                // The profit and loss account has every balance row removed first. The later
                // delete also covers it, as the "F" path is not taken for this account.
                if (oGlobal.PLAccountId == AccId)
                {
                    MySqlConnection sqlCon_1 = objCmp.ConnectForReader(1);
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account For Profit And Loss Account *********** ");
                    MySqlCommand sqlCommand_Pl = new MySqlCommand(@"delete  from account_balance where Ab_accid =@AccId ", sqlCon_1);
                    sqlCommand_Pl.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand_Pl.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account  : Done *********** ");
                }

                // _IniYear is the first listed year (key Year1) and is used only when the master
                // row has a blank AM_Year. _LastYear is the number of listed years from key Year;
                // the loop reads keys Year1 to Year{_LastYear}, so a value of 3 reads Year1, Year2
                // and Year3. A non-numeric value makes int.Parse throw, which the catch block
                // turns into a return of 0.
                string _IniYear = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year1", "null");
                int _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));

                // AmiData is reassigned to each new AccountBalance before every save, so the
                // instance created here is never itself saved.
                AmiData AmiData = new AmiData();

                // These locals carry state from one year to the next: _BalanceAmt and _ABSign hold
                // the opening of the year being built, and _AMAmt and _AMSign hold the closing
                // just computed, which may become the next opening. _Flag counts qualifying years
                // so that only the first one keeps the master opening.
                double _BalanceAmt = 0;
                string _ABSign = "", _AMSign = "";
                double _AMAmt = 0;
                long _GrpNo = 0;
                string _FromYear = "";
                int _FYear = 0;
                int _Flag = 1;

                // Only a master row not flagged as deleted is read. If no row matches, every local
                // keeps its initial value: _FYear stays 0 so every listed year qualifies, UpOpe
                // stays empty so the F path is skipped, and the opening is 0 with an empty sign.
                // If several rows match, the values of the last one read win.
                string sqlCmd = @"select AM_Year,AM_AccType,AM_Opening,AM_OpeningSign,AM_GrpNo,AM_UpOpening from account_master where  AM_AccId = @AccId and AM_DeleteFlag != 'T'";
                MySqlConnection sqlCon = objCmp.ConnectForReader(1);
                MySqlCommand sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                sqlComm.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader sqlDR = sqlComm.ExecuteReader();
                string _AM_AccType = "";
                string UpOpe = "";

                while (sqlDR.Read())
                {
                    // A blank or missing AM_Year falls back to the first year listed in the INI.
                    if (sqlDR["AM_Year"] != null && sqlDR["AM_Year"].ToString() != "")
                    {
                        _FromYear = sqlDR["AM_Year"].ToString();
                    }
                    else
                    {
                        _FromYear = _IniYear;
                        // The fallback year is written back to the master row only when its
                        // AM_Opening is 0. Otherwise the fallback applies to this run alone, and
                        // the stored row keeps its blank year.
                        sqlCmd = "update account_master set  AM_Year = @Year where AM_Opening = 0 and AM_AccId = @AccId and AM_DeleteFlag != 'T'";
                        sqlCon = objCmp.ConnectForReader(2);
                        MySqlCommand sqlCommNew = new MySqlCommand(sqlCmd, sqlCon);
                        sqlCommNew.Parameters.AddWithValue("@Year", _IniYear);
                        sqlCommNew.Parameters.AddWithValue("@AccId", AccId);
                        sqlCommNew.ExecuteNonQuery();

                    }

                    _AM_AccType = sqlDR["AM_AccType"].ToString();
                    UpOpe = sqlDR["AM_UpOpening"].ToString();
                    // The year string must be two four-digit years joined by a hyphen. The last
                    // two digits of each half are joined into a number used to order years:
                    // "2019-2020" gives "19" and "20", so _FYear is 1920. Without a hyphen,
                    // IndexOf returns -1, Substring throws, and the method returns 0 through the
                    // catch block.
                    int fd = _FromYear.IndexOf('-');
                    string sdd = _FromYear.Substring(0, fd).ToString();
                    string sdf = _FromYear.Substring(fd + 1).ToString();
                    string sNum_FY = sdd.ToString().Substring(2) + sdf.ToString().Substring(2);
                    _FYear = int.Parse(sNum_FY.ToString());
                    _ABSign = sqlDR["AM_OpeningSign"].ToString();
                    // A blank opening counts as 0. The opening sign is kept as stored and may be
                    // empty; in that case a sign is later chosen from the year's debit and credit
                    // totals.
                    if (sqlDR["AM_Opening"] != null && sqlDR["AM_Opening"].ToString() != "")
                    {
                        _BalanceAmt = Convert.ToDouble(sqlDR["AM_Opening"].ToString());
                    }
                    else
                    {
                        _BalanceAmt = 0;
                    }
                    // The group number matters only for the Agency and OrderAgency company types,
                    // where it decides whether totals come from receipts in the reference table.
                    _GrpNo = Convert.ToInt64(sqlDR["AM_GrpNo"].ToString());
                }

                // An account flagged "F", other than the profit and loss account, rebuilds only the
                // current year, using the master opening, and then returns. Other years' rows are
                // left untouched, and the stock branch below is never reached.
                if (UpOpe == "F" && oGlobal.PLAccountId != AccId)
                {
                    // The current year spans April 1 of objCmp.Year1 to March 31 of objCmp.Year2,
                    // the same bounds the year loop builds from each listed year.
                    String fDate = objCmp.Year1 + "-04-01";
                    String eDate = objCmp.Year2 + "-03-31";
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForReader(2);
                    // Only the current year's row is removed, so the insert that follows does not
                    // duplicate it; rows of all other years are left unchanged.
                    MySqlCommand sqlCommand_1 = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId and AB_Year = @Year", sqlCon);
                    sqlCommand_1.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand_1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                    sqlCommand_1.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                    // Voucher amounts are summed per sign, giving at most one credit (C) row and
                    // one debit (D) row. Unlike the year loop, this query applies no agency or
                    // receipt filtering. A year with no vouchers returns no rows, so both totals
                    // stay 0.
                    string str = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                    str = str + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                    str = str + "  group by V_Sign ";

                    double orgBal, DrBal;
                    orgBal = DrBal = 0;
                    sqlCon = objCmp.ConnectForReader(2);
                    MySqlCommand sc = new MySqlCommand(str, sqlCon);
                    sc.Parameters.AddWithValue("@AccId", AccId);
                    sc.Parameters.AddWithValue("@FromDate", fDate);
                    sc.Parameters.AddWithValue("@ToDate", eDate);
                    MySqlDataReader dr1 = sc.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            string _Sign = "";
                            _Sign = dr1["V_Sign"].ToString();
                            // Credit totals go to orgBal and debit totals to DrBal; a row with any
                            // other sign value is ignored.
                            if (_Sign == "C")
                            {
                                orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                            else if (_Sign == "D")
                            {
                                DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                        }
                    }
                    dr1.Close();

                    // The closing starts with the opening's sign. Only when the opening has no
                    // sign is one taken from the totals: credits greater than debits give C,
                    // otherwise D. Equal totals, or no vouchers at all, therefore give D.
                    _AMSign = _ABSign;
                    if (_ABSign == "")
                    {
                        if (orgBal > DrBal)
                        {
                            _AMSign = "C";
                        }
                        else
                        {
                            _AMSign = "D";
                        }
                    }

                    // A debit balance grows with debits and shrinks with credits, and a credit
                    // balance does the reverse. Example: an opening of 100 D with debits of 30 and
                    // credits of 200 gives 100 + 30 - 200 = -70.
                    if (_AMSign == "D")
                    {
                        _AMAmt = _BalanceAmt + DrBal - orgBal;
                    }
                    else if (_AMSign == "C")
                    {
                        _AMAmt = _BalanceAmt - DrBal + orgBal;
                    }



                    // A negative result means the balance has crossed to the other side, so the
                    // sign flips and the amount is made positive: the -70 above becomes 70 C.
                    // After a flip the amount is no longer negative, so the second check cannot
                    // flip it back. A zero amount keeps its sign.
                    if (_AMSign == "D")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "C";
                            _AMAmt = _AMAmt * -1;
                        }
                    }

                    if (_AMSign == "C")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "D";
                            _AMAmt = _AMAmt * -1;
                        }
                    }



                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    AccountBalance acBal = new AccountBalance();
                    // This row takes its id from objCmp.MyYear, while rows from the year loop use
                    // the year number. The stored opening is the master opening, and its sign
                    // stays empty even when the closing sign was chosen from the totals.
                    acBal.Id__AB_Id = objCmp.MyYear;
                    acBal.Year1__AB_Year1 = objCmp.Year1.ToString();
                    acBal.Year2__AB_Year2 = objCmp.Year2.ToString();
                    acBal.Year__AB_Year = objCmp.CurrentYear;
                    acBal.Opening__AB_Opening = _BalanceAmt;
                    acBal.OpeningSign__AB_OpeningSign = _ABSign;
                    acBal.Closing__AB_Closing = _AMAmt;
                    acBal.ClosingSign__AB_ClosingSign = _AMSign;
                    acBal.AccId__AB_AccId = AccId;

                    acBal.SaveFlag = "New";
                    AmiData = acBal;
                    AmiData.SaveFlag = "New";
                    // A return from Save that is not positive counts as failure: it is logged and
                    // the method returns 0.
                    int _Rint = AmiDL.Save(AmiData);
                    if (_Rint > 0)
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    }
                    else
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                        return 0;
                    }
                    return 1;
                }

                // This branch returns the stock method's result.
                if (oGlobal.StockInHand == AccId)
                {
                    return UpdateopeningClosingStock(AccId, objCmp, oGlobal, AmiDL);
                }
                else
                {

                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForReader(2);
                    // All of the account's rows are removed before the loop re-inserts one row per
                    // qualifying year, so no year is duplicated. If a save fails part way through,
                    // the years already inserted stay and the later years have no row.
                    MySqlCommand sqlCommand = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId", sqlCon);
                    sqlCommand.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                    for (int i = 1; i <= _LastYear; i++)
                    {
                        // A key missing from the INI reads as "null". That year is skipped and
                        // does not advance _Flag.
                        string Year = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i.ToString(), "null");

                        string _Year1 = "";
                        string _Year2 = "";
                        string _CurY = ""; int num = 0;
                        if (Year.ToLower() != "null")
                        {
                            // Each listed year is split like the master year. For "2019-2020",
                            // _Year1 is "2019", _Year2 is "2020" and num is 1920; num is compared
                            // with _FYear and stored as the row id.
                            int f = Year.IndexOf('-');
                            _Year1 = Year.Substring(0, f).ToString();
                            _Year2 = Year.Substring(f + 1).ToString();
                            _CurY = _Year1.ToString().Substring(2) + _Year2.ToString().Substring(2);
                            num = int.Parse(_CurY.ToString());
                            // Years that order before the master year are skipped, so the first
                            // qualifying year is the one that opens with the master opening.
                            if (num >= _FYear)
                            {
                                // From the second qualifying year on, the opening depends on the
                                // account type. For types A and L, other than the profit and loss
                                // account, last year's closing amount and sign become this year's
                                // opening. For the profit and loss account of those types, the
                                // opening stays at the master value and the closing sign is reset
                                // to the opening sign. Any other type opens each year at 0, while
                                // last year's closing sign carries over and selects the formula.
                                if (_Flag > 1)
                                {
                                    if (_AM_AccType == "A" || _AM_AccType == "L")
                                    {
                                        if (AccId != oGlobal.PLAccountId)
                                        {
                                            _ABSign = _AMSign;
                                            _BalanceAmt = _AMAmt;
                                        }
                                        else
                                        {
                                            _AMSign = _ABSign;
                                        }

                                    }
                                    else
                                    {
                                        _BalanceAmt = 0;
                                    }
                                }
                                else
                                {
                                    // In the first qualifying year, the closing starts with the
                                    // master opening's sign.
                                    _AMSign = _ABSign;
                                }
                                _Flag++;

                                string str1 = "";
                                // The company type is read again for every year and defaults to
                                // "I". For Agency and OrderAgency companies, accounts in the
                                // customer group are totalled from RCPT entries in the reference
                                // table, and all other accounts from vouchers excluding the RCPT
                                // entry type. Any other company type totals every voucher of the
                                // account.
                                string Cmp_Type = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");
                                String fDate = _Year1 + "-04-01";
                                String eDate = _Year2 + "-03-31";
                                if (Cmp_Type == "Agency" || Cmp_Type == "OrderAgency")
                                {
                                    if (_GrpNo == oGlobal.GrpCustomer)
                                    {
                                        // R_Sign is aliased as V_Sign and the sum as OpngBal, so
                                        // the same reader loop handles either query through the
                                        // same column names.
                                        str1 = str1 + @"select sum(R_Amt)OpngBal, R_Sign  V_Sign" +
                             "" +
                             "  from reference where R_AccId = @AccId";
                                        str1 = str1 + "   and R_Type = 'RCPT'    " +
                                            " and R_Date BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by R_Sign  ; ";
                                    }
                                    else
                                    {
                                        str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                        str1 = str1 + "   and  V_EntryType != 'RCPT'";
                                        str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by V_Sign ";

                                    }
                                }
                                else
                                {
                                    str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                    str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                    str1 = str1 + "  group by V_Sign ";
                                }


                                // The totals are reset for each year. A year with no entries
                                // therefore gives a closing equal to the opening amount, with the
                                // sign flipped only if that amount is negative.
                                double orgBal, DrBal;
                                orgBal = DrBal = 0;
                                sqlCon = objCmp.ConnectForReader(2);
                                MySqlCommand sc = new MySqlCommand(str1, sqlCon);
                                sc.Parameters.AddWithValue("@AccId", AccId);
                                sc.Parameters.AddWithValue("@FromDate", fDate);
                                sc.Parameters.AddWithValue("@ToDate", eDate);
                                MySqlDataReader dr1 = sc.ExecuteReader();
                                if (dr1.HasRows)
                                {
                                    while (dr1.Read())
                                    {
                                        string _Sign = "";
                                        _Sign = dr1["V_Sign"].ToString();
                                        if (_Sign == "C")
                                        {
                                            orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                        else if (_Sign == "D")
                                        {
                                            DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                    }
                                }
                                dr1.Close();

                                // Unlike the F path, _AMSign is not set from _ABSign here. When
                                // the opening has a sign, the sign left by the carry-forward block
                                // selects the formula.
                                if (_ABSign == "")
                                {
                                    if (orgBal > DrBal)
                                    {
                                        _AMSign = "C";
                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                    }
                                }

                                if (_AMSign == "D")
                                {
                                    _AMAmt = _BalanceAmt + DrBal - orgBal;
                                }
                                else if (_AMSign == "C")
                                {
                                    _AMAmt = _BalanceAmt - DrBal + orgBal;
                                }



                                if (_AMSign == "D")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "C";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }

                                if (_AMSign == "C")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }



                                oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + Year + " *********** ");
                                AccountBalance acBal = new AccountBalance();
                                // Each row uses num as its id and the full year string as AB_Year.
                                // UpdateopeningClosingStock and UpdateopeningClosing_Transaction
                                // look rows up by that same AB_Year value.
                                acBal.Id__AB_Id = num;
                                acBal.Year1__AB_Year1 = _Year1;
                                acBal.Year2__AB_Year2 = _Year2;
                                acBal.Year__AB_Year = Year;
                                acBal.Opening__AB_Opening = _BalanceAmt;
                                acBal.OpeningSign__AB_OpeningSign = _ABSign;
                                acBal.Closing__AB_Closing = _AMAmt;
                                acBal.ClosingSign__AB_ClosingSign = _AMSign;
                                acBal.AccId__AB_AccId = AccId;

                                acBal.SaveFlag = "New";
                                AmiData = acBal;
                                AmiData.SaveFlag = "New";
                                int _Rint = AmiDL.Save(AmiData);
                                if (_Rint > 0)
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                }
                                else
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                    return 0;
                                }
                            }
                        }

                    }
                    // This point is also reached when no listed year qualifies; the account is
                    // then left with no balance rows and 1 is still returned.
                    oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                    return 1;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a malformed year string or a failed query, is logged with
                // the account id and becomes a return of 0. Rows already deleted or inserted
                // before the exception stay as they are.
                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }
        }

        /// <summary>
        /// Performs the same rebuild as UpdateopeningClosing, with two differences: a blank AM_Year
        /// is not replaced by the INI's first year, and the fallback count of years depends on
        /// whether key Year2 exists.
        /// </summary>
        public static int UpdateopeningClosing_Transaction_2(long AccId, Company objCmp, ABM6_Global oGlobal, AmiDataDL AmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog_Balance(" *********** Start Function *********** ");
                if (oGlobal.PLAccountId == AccId)
                {
                    MySqlConnection sqlCon_1 = objCmp.ConnectForReader(1);
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account For Profit And Loss Account *********** ");
                    MySqlCommand sqlCommand_Pl = new MySqlCommand(@"delete  from account_balance where Ab_accid =@AccId ", sqlCon_1);
                    sqlCommand_Pl.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand_Pl.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account  : Done *********** ");
                }

                // _IniYear here is the second listed year. It only selects the fallback for the
                // Year key: "1" when Year2 is absent and "2" when it is present. When the Year key
                // exists, every read gives the same count.
                string _IniYear = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");

                int _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                if (_IniYear.ToLower() == "null")
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));
                }

                AmiData AmiData = new AmiData();

                double _BalanceAmt = 0;
                string _ABSign = "", _AMSign = "";
                double _AMAmt = 0;
                long _GrpNo = 0;
                string _FromYear = "";
                int _FYear = 0;
                int _Flag = 1;

                string sqlCmd = @"select AM_Year,AM_AccType,AM_Opening,AM_OpeningSign,AM_GrpNo,AM_UpOpening from account_master where  AM_AccId = @AccId and AM_DeleteFlag != 'T'";
                MySqlConnection sqlCon = objCmp.ConnectForReader(1);
                MySqlCommand sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                sqlComm.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader sqlDR = sqlComm.ExecuteReader();
                string _AM_AccType = "";
                string UpOpe = "";

                while (sqlDR.Read())
                {

                    // AM_Year is used as read. A blank value has no hyphen, so the Substring call
                    // throws and the method returns 0.
                    _FromYear = sqlDR["AM_Year"].ToString();
                    _AM_AccType = sqlDR["AM_AccType"].ToString();
                    UpOpe = sqlDR["AM_UpOpening"].ToString();
                    int fd = _FromYear.IndexOf('-');
                    string sdd = _FromYear.Substring(0, fd).ToString();
                    string sdf = _FromYear.Substring(fd + 1).ToString();
                    string sNum_FY = sdd.ToString().Substring(2) + sdf.ToString().Substring(2);
                    _FYear = int.Parse(sNum_FY.ToString());
                    _ABSign = sqlDR["AM_OpeningSign"].ToString();
                    if (sqlDR["AM_Opening"] != null && sqlDR["AM_Opening"].ToString() != "")
                    {
                        _BalanceAmt = Convert.ToDouble(sqlDR["AM_Opening"].ToString());
                    }
                    else
                    {
                        _BalanceAmt = 0;
                    }
                    _GrpNo = Convert.ToInt64(sqlDR["AM_GrpNo"].ToString());
                }

                // An account flagged F, other than the profit and loss account, rebuilds only the
                // current year's row from the master opening and then returns, with the same steps
                // as in UpdateopeningClosing.
                if (UpOpe == "F" && oGlobal.PLAccountId != AccId)
                {
                    String fDate = objCmp.Year1 + "-04-01";
                    String eDate = objCmp.Year2 + "-03-31";
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForReader(2);
                    MySqlCommand sqlCommand_1 = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId and AB_Year = @Year", sqlCon);
                    sqlCommand_1.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand_1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                    sqlCommand_1.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                    string str = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                    str = str + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                    str = str + "  group by V_Sign ";

                    double orgBal, DrBal;
                    orgBal = DrBal = 0;
                    sqlCon = objCmp.ConnectForReader(2);
                    MySqlCommand sc = new MySqlCommand(str, sqlCon);
                    sc.Parameters.AddWithValue("@AccId", AccId);
                    sc.Parameters.AddWithValue("@FromDate", fDate);
                    sc.Parameters.AddWithValue("@ToDate", eDate);
                    MySqlDataReader dr1 = sc.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            string _Sign = "";
                            _Sign = dr1["V_Sign"].ToString();
                            if (_Sign == "C")
                            {
                                orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                            else if (_Sign == "D")
                            {
                                DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                        }
                    }
                    dr1.Close();

                    // As in UpdateopeningClosing, the closing sign starts as the opening sign and
                    // is chosen from the totals only when the opening has none.
                    _AMSign = _ABSign;
                    if (_ABSign == "")
                    {
                        if (orgBal > DrBal)
                        {
                            _AMSign = "C";
                        }
                        else
                        {
                            _AMSign = "D";
                        }
                    }

                    if (_AMSign == "D")
                    {
                        _AMAmt = _BalanceAmt + DrBal - orgBal;
                    }
                    else if (_AMSign == "C")
                    {
                        _AMAmt = _BalanceAmt - DrBal + orgBal;
                    }



                    if (_AMSign == "D")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "C";
                            _AMAmt = _AMAmt * -1;
                        }
                    }

                    if (_AMSign == "C")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "D";
                            _AMAmt = _AMAmt * -1;
                        }
                    }



                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    AccountBalance acBal = new AccountBalance();
                    acBal.Id__AB_Id = objCmp.MyYear;
                    acBal.Year1__AB_Year1 = objCmp.Year1.ToString();
                    acBal.Year2__AB_Year2 = objCmp.Year2.ToString();
                    acBal.Year__AB_Year = objCmp.CurrentYear;
                    acBal.Opening__AB_Opening = _BalanceAmt;
                    acBal.OpeningSign__AB_OpeningSign = _ABSign;
                    acBal.Closing__AB_Closing = _AMAmt;
                    acBal.ClosingSign__AB_ClosingSign = _AMSign;
                    acBal.AccId__AB_AccId = AccId;

                    acBal.SaveFlag = "New";
                    AmiData = acBal;
                    AmiData.SaveFlag = "New";
                    int _Rint = AmiDL.Save(AmiData);
                    if (_Rint > 0)
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    }
                    else
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                        return 0;
                    }
                    return 1;
                }

                // The stock-in-hand account is handed to UpdateopeningClosingStock, and none of
                // its rows are deleted here.
                if (oGlobal.StockInHand == AccId)
                {
                    return UpdateopeningClosingStock(AccId, objCmp, oGlobal, AmiDL);
                }
                else
                {

                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForReader(2);
                    // From here the steps match UpdateopeningClosing: delete every row of the
                    // account, then insert one row per listed year from the master year on.
                    MySqlCommand sqlCommand = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId", sqlCon);
                    sqlCommand.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                    for (int i = 1; i <= _LastYear; i++)
                    {

                        string Year = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i.ToString(), "null");

                        string _Year1 = "";
                        string _Year2 = "";
                        string _CurY = ""; int num = 0;
                        if (Year.ToLower() != "null")
                        {
                            int f = Year.IndexOf('-');
                            _Year1 = Year.Substring(0, f).ToString();
                            _Year2 = Year.Substring(f + 1).ToString();
                            _CurY = _Year1.ToString().Substring(2) + _Year2.ToString().Substring(2);
                            num = int.Parse(_CurY.ToString());
                            if (num >= _FYear)
                            {
                                // The carry rules match UpdateopeningClosing. A and L accounts
                                // other than profit and loss open with last year's closing, the
                                // profit and loss account keeps the master opening, and every
                                // other type opens at 0.
                                if (_Flag > 1)
                                {
                                    if (_AM_AccType == "A" || _AM_AccType == "L")
                                    {
                                        if (AccId != oGlobal.PLAccountId)
                                        {
                                            _ABSign = _AMSign;
                                            _BalanceAmt = _AMAmt;
                                        }
                                        else
                                        {
                                            _AMSign = _ABSign;
                                        }
                                    }
                                    else
                                    {
                                        _BalanceAmt = 0;
                                    }
                                }
                                else
                                {
                                    _AMSign = _ABSign;
                                }
                                _Flag++;



                                string str1 = "";
                                string Cmp_Type = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");
                                String fDate = _Year1 + "-04-01";
                                String eDate = _Year2 + "-03-31";
                                // As in UpdateopeningClosing, agency customer accounts are
                                // totalled from RCPT receipts and other agency accounts from
                                // non-RCPT vouchers.
                                if (Cmp_Type == "Agency" || Cmp_Type == "OrderAgency")
                                {
                                    if (_GrpNo == oGlobal.GrpCustomer)
                                    {
                                        str1 = str1 + @"select sum(R_Amt)OpngBal, R_Sign  V_Sign" +
                             "" +
                             "  from reference where R_AccId = @AccId";
                                        str1 = str1 + "   and R_Type = 'RCPT'    " +
                                            " and R_Date BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by R_Sign  ; ";
                                    }
                                    else
                                    {
                                        str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                        str1 = str1 + "   and  V_EntryType != 'RCPT'";
                                        str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by V_Sign ";

                                    }
                                }
                                else
                                {
                                    str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                    str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                    str1 = str1 + "  group by V_Sign ";
                                }


                                double orgBal, DrBal;
                                orgBal = DrBal = 0;
                                sqlCon = objCmp.ConnectForReader(2);
                                MySqlCommand sc = new MySqlCommand(str1, sqlCon);
                                sc.Parameters.AddWithValue("@AccId", AccId);
                                sc.Parameters.AddWithValue("@FromDate", fDate);
                                sc.Parameters.AddWithValue("@ToDate", eDate);
                                MySqlDataReader dr1 = sc.ExecuteReader();
                                if (dr1.HasRows)
                                {
                                    while (dr1.Read())
                                    {
                                        string _Sign = "";
                                        _Sign = dr1["V_Sign"].ToString();
                                        if (_Sign == "C")
                                        {
                                            orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                        else if (_Sign == "D")
                                        {
                                            DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                    }
                                }
                                dr1.Close();

                                if (_ABSign == "")
                                {
                                    if (orgBal > DrBal)
                                    {
                                        _AMSign = "C";
                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                    }
                                }

                                if (_AMSign == "D")
                                {
                                    _AMAmt = _BalanceAmt + DrBal - orgBal;
                                }
                                else if (_AMSign == "C")
                                {
                                    _AMAmt = _BalanceAmt - DrBal + orgBal;
                                }



                                if (_AMSign == "D")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "C";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }

                                if (_AMSign == "C")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }



                                oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + Year + " *********** ");
                                AccountBalance acBal = new AccountBalance();
                                acBal.Id__AB_Id = num;
                                acBal.Year1__AB_Year1 = _Year1;
                                acBal.Year2__AB_Year2 = _Year2;
                                acBal.Year__AB_Year = Year;
                                acBal.Opening__AB_Opening = _BalanceAmt;
                                acBal.OpeningSign__AB_OpeningSign = _ABSign;
                                acBal.Closing__AB_Closing = _AMAmt;
                                acBal.ClosingSign__AB_ClosingSign = _AMSign;
                                acBal.AccId__AB_AccId = AccId;

                                acBal.SaveFlag = "New";
                                AmiData = acBal;
                                AmiData.SaveFlag = "New";
                                int _Rint = AmiDL.Save(AmiData);
                                if (_Rint > 0)
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                }
                                else
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                    return 0;
                                }
                            }
                        }

                    }
                    // The method returns 1 even when no listed year qualified and the account was
                    // left with no balance rows.
                    oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                    return 1;
                }
            }

            catch (Exception ex)
            {
                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds from the current year onward rather than from the master year. It starts from
        /// the opening already stored in the current year's balance row, deletes that row and every
        /// later one, and re-inserts one row per calendar year up to the first year of the last
        /// listed year. Each closing is computed from that year's totals.
        /// </summary>
        public static int UpdateopeningClosing_Transaction(long AccId, Company objCmp, ABM6_Global oGlobal, AmiDataDL AmiDL)
        {
            try
            {
                AmiData AmiData = new AmiData();
                int _AYear = 0;
                string _ABSign = "";
                double _LastClosing = 0;
                int AutoInc = objCmp.MyYear;

                // The join reads the current year's stored opening together with the account's
                // group and type. If no row exists, the opening is 0 with an empty sign, the type
                // defaults to "A" and the group to 0. AB_Opening must parse as a number; a blank
                // value makes double.Parse throw, and the method returns 0.
                string sqlCmd = @"select AB_Opening,AB_OpeningSign,AM_GrpNo,AM_AccType  from account_balance AB,account_master AM where AM.AM_AccId = AB.AB_AccId and AB.AB_AccId = @AccId and AB_Year = @Year";
                MySqlConnection sqlCon = objCmp.ConnectForReader(1);
                MySqlCommand sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                sqlComm.Parameters.AddWithValue("@AccId", AccId);
                sqlComm.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader sqlDR = sqlComm.ExecuteReader();
                string AM_Type = "A";
                int AM_GrpID = 0;
                while (sqlDR.Read())
                {
                    _LastClosing = double.Parse(sqlDR["AB_Opening"].ToString());
                    _ABSign = sqlDR["AB_OpeningSign"].ToString();
                    AM_Type = sqlDR["AM_AccType"].ToString();
                    AM_GrpID = int.Parse(sqlDR["AM_GrpNo"].ToString());
                }

                // As in UpdateopeningClosing_Transaction_2, key Year2 only decides the fallback
                // used when the Year key is absent.
                string _Year2 = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");
                int _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                if (_Year2.ToLower() == "null")
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));
                }

                // The first four characters of CurrentYear give the starting calendar year: for
                // "2019-2020", _AYear is 2019.
                string curryear = objCmp.CurrentYear;
                String Year1 = curryear.Substring(0, 4).ToString();
              
                _AYear = int.Parse(Year1);


                // The loop's upper bound is the first year of the last listed year. With Year = 3
                // and Year3 = "2021-2022", _LY is 2021. If that key is missing, "null" is not a
                // number, int.Parse throws, and 0 is returned.
                string AMYear = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + _LastYear.ToString(), "null");
                String Year2 = AMYear.Substring(0, 4).ToString();
                int _LY = int.Parse(Year2);

                oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                sqlCon = objCmp.ConnectForReader(2);
                // Only rows whose AB_Year1 is at or after the current first year are removed, so
                // earlier years keep their stored rows. The opening read above has already been
                // taken from the current year's row, which this delete also removes.
                MySqlCommand sqlCommand = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId and AB_Year1 >= @AYear", sqlCon);
                sqlCommand.Parameters.AddWithValue("@AccId", AccId);
                sqlCommand.Parameters.AddWithValue("@AYear", _AYear);
                sqlCommand.ExecuteNonQuery();
                oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                // _Sign carries the closing sign from year to year and starts as the stored
                // opening sign.
                String _Sign = _ABSign;
                // Years are produced by counting rather than read from the INI, so every calendar
                // year from _AYear to _LY gets a row, even one not listed. If the current year
                // starts after _LY, the loop does not run, and the method returns 1 after the
                // delete.
                while (_AYear <= _LY)
                {
                    double _ClosingBal = 0;

                    String fDate = _AYear.ToString() + "-04-01";
                    String eDate = (_AYear + 1).ToString() + "-03-31";
                    string str = "";
                    // curryear is rebuilt as "start-end" on each pass (2019 gives "2019-2020") and
                    // is stored as AB_Year.
                    curryear = _AYear.ToString() + "-" + (_AYear + 1).ToString();

                    // The company type and group decide the totals query exactly as in the other
                    // rebuilds, with receipts for agency customers and non-RCPT vouchers for other
                    // agency accounts.
                    string Cmp_Type = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");
                    if (Cmp_Type == "Agency" || Cmp_Type == "OrderAgency")
                    {
                        if (AM_GrpID == oGlobal.GrpCustomer)
                        {
                            str = str + @"select sum(R_Amt)OpngBal, R_Sign  V_Sign" +
                 "" +
                 "  from reference where R_AccId = @AccId";
                            str = str + "   and R_Type = 'RCPT'    " +
                                " and R_Date BETWEEN   (@FromDate) AND  ( @ToDate) ";
                            str = str + "  group by R_Sign  ; ";
                        }
                        else
                        {
                            str = str + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                            str = str + "   and  V_EntryType != 'RCPT'";
                            str = str + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                            str = str + "  group by V_Sign ";
                        }
                    }
                    else
                    {
                        str = str + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                        str = str + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                        str = str + "  group by V_Sign ";
                    }


                    double orgBal, DrBal;
                    orgBal = DrBal = 0;
                    sqlCon = objCmp.ConnectForReader(2);
                    MySqlCommand sc = new MySqlCommand(str, sqlCon);
                    sc.Parameters.AddWithValue("@AccId", AccId);
                    sc.Parameters.AddWithValue("@FromDate", fDate);
                    sc.Parameters.AddWithValue("@ToDate", eDate);
                    MySqlDataReader dr1 = sc.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            string _VSign = "";
                            _VSign = dr1["V_Sign"].ToString();
                            if (_VSign == "C")
                            {
                                orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                            else if (_VSign == "D")
                            {
                                DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                        }
                    }
                    dr1.Close();

                    // When the opening has no sign, this year's totals choose one: C if credits
                    // exceed debits, otherwise D. Once an A or L account carries a closing sign
                    // forward into _ABSign, later years keep that sign.
                    if (_ABSign == "")
                    {
                        if (orgBal > DrBal)
                        {
                            _Sign = "C";
                        }
                        else
                        {
                            _Sign = "D";
                        }
                    }

                    if (_Sign == "D")
                    {
                        _ClosingBal = _LastClosing + DrBal - orgBal;
                    }
                    else if (_Sign == "C")
                    {
                        _ClosingBal = _LastClosing - DrBal + orgBal;
                    }



                    if (_Sign == "D")
                    {
                        if (_ClosingBal >= 0)
                        {

                        }
                        else
                        {
                            _Sign = "C";
                            _ClosingBal = _ClosingBal * -1;
                        }
                    }

                    if (_Sign == "C")
                    {
                        if (_ClosingBal >= 0)
                        {

                        }
                        else
                        {
                            _Sign = "D";
                            _ClosingBal = _ClosingBal * -1;
                        }
                    }


                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + curryear + " *********** ");
                    AccountBalance acBal = new AccountBalance();
                    // AutoInc starts at objCmp.MyYear and grows by one per year, so the inserted
                    // rows get consecutive ids.
                    acBal.Id__AB_Id = AutoInc;
                    acBal.Year1__AB_Year1 = _AYear.ToString();
                    acBal.Year2__AB_Year2 = (_AYear + 1).ToString();
                    acBal.Year__AB_Year = curryear;
                    acBal.Opening__AB_Opening = _LastClosing;
                    acBal.OpeningSign__AB_OpeningSign = _ABSign;
                    acBal.Closing__AB_Closing = _ClosingBal;
                    acBal.ClosingSign__AB_ClosingSign = _Sign;
                    acBal.AccId__AB_AccId = AccId;

                    acBal.SaveFlag = "New";
                    AmiData = acBal;
                    AmiData.SaveFlag = "New";
                    int _Rint = AmiDL.Save(AmiData);
                    // The carry is applied before the save result is checked. A and L accounts
                    // open the next year with this closing and its sign. Other types open at 0 and
                    // keep the original opening sign, while _Sign still holds this closing's sign
                    // for the next formula.
                    if (AM_Type == "A" || AM_Type == "L")
                    {
                        _ABSign = _Sign;
                        _LastClosing = _ClosingBal;
                    }
                    else
                    {
                        _LastClosing = 0;
                    }
                    if (_Rint > 0)
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + curryear + " *********** ");
                    }
                    else
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + curryear + " *********** ");
                        return 0;
                    }

                    _AYear++;
                    AutoInc++;
                }
                oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                return 1;
            }
            catch (Exception ex)
            {

                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }
        }

        /// <summary>
        /// Overload of UpdateopeningClosing that runs each query against the database named by
        /// DBName through ConnectForNewConnection and saves with Save(AmiData, DBName). Its steps
        /// match UpdateopeningClosing_Transaction_2, including leaving a blank AM_Year unreplaced.
        /// </summary>
        public static int UpdateopeningClosing(long AccId, Company objCmp, ABM6_Global oGlobal, string DBName, AmiDataDL AmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog_Balance(" *********** Start Function *********** ");
                if (oGlobal.PLAccountId == AccId)
                {
                    MySqlConnection sqlCon_1 = objCmp.ConnectForNewConnection(DBName);
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account For Profit And Loss Account *********** ");
                    MySqlCommand sqlCommand_Pl = new MySqlCommand(@"delete  from account_balance where Ab_accid =@AccId ", sqlCon_1);
                    sqlCommand_Pl.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand_Pl.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete Account  : Done *********** ");
                }
                // As in the other overloads, Year2 only decides the fallback used when the Year
                // key is absent.
                string _IniYear = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");

                int _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                if (_IniYear.ToLower().Equals("null"))
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));
                }
                AmiData AmiData = new AmiData();

                double _BalanceAmt = 0;
                string _ABSign = "", _AMSign = "";
                double _AMAmt = 0;
                long _GrpNo = 0;
                string _FromYear = "";
                int _FYear = 0;
                int _Flag = 1;

                string sqlCmd = @"select AM_Year,AM_AccType,AM_Opening,AM_OpeningSign,AM_GrpNo,AM_UpOpening from account_master where  AM_AccId = @AccId and AM_DeleteFlag != 'T'";
                MySqlConnection sqlCon = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                sqlComm.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader sqlDR = sqlComm.ExecuteReader();
                string _AM_AccType = "";
                string UpOpe = "";
                while (sqlDR.Read())
                {

                    // A blank AM_Year has no hyphen, so the parse below throws and 0 is returned.
                    _FromYear = sqlDR["AM_Year"].ToString();
                    _AM_AccType = sqlDR["AM_AccType"].ToString();
                    UpOpe = sqlDR["AM_UpOpening"].ToString();
                    int fd = _FromYear.IndexOf('-');
                    string sdd = _FromYear.Substring(0, fd).ToString();
                    string sdf = _FromYear.Substring(fd + 1).ToString();
                    string sNum_FY = sdd.ToString().Substring(2) + sdf.ToString().Substring(2);
                    _FYear = int.Parse(sNum_FY.ToString());
                    _ABSign = sqlDR["AM_OpeningSign"].ToString();
                    if (sqlDR["AM_Opening"] != null && sqlDR["AM_Opening"].ToString() != "")
                    {
                        _BalanceAmt = Convert.ToDouble(sqlDR["AM_Opening"].ToString());
                    }
                    else
                    {
                        _BalanceAmt = 0;
                    }
                    _GrpNo = Convert.ToInt64(sqlDR["AM_GrpNo"].ToString());
                }

                // The F path deletes the current year's row, sums that year's vouchers, and
                // inserts one row from the master opening, all through DBName.
                if (UpOpe == "F" && oGlobal.PLAccountId != AccId)
                {
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForNewConnection(DBName);
                    MySqlCommand sqlCommand = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId and AB_Year = @Year", sqlCon);
                    sqlCommand.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                    sqlCommand.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");



                    String fDate = objCmp.Year1 + "-04-01";
                    String eDate = objCmp.Year2 + "-03-31";
                    string str = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                    str = str + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                    str = str + "  group by V_Sign ";

                    double orgBal, DrBal;
                    orgBal = DrBal = 0;

                    sqlCon = objCmp.ConnectForNewConnection(DBName);
                    MySqlCommand sc = new MySqlCommand(str, sqlCon);
                    sc.Parameters.AddWithValue("@AccId", AccId);
                    sc.Parameters.AddWithValue("@FromDate", fDate);
                    sc.Parameters.AddWithValue("@ToDate", eDate);
                    MySqlDataReader dr1 = sc.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            string _Sign = "";
                            _Sign = dr1["V_Sign"].ToString();
                            if (_Sign == "C")
                            {
                                orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                            else if (_Sign == "D")
                            {
                                DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                            }
                        }
                    }
                    dr1.Close();

                    _AMSign = _ABSign;
                    if (_ABSign == "")
                    {
                        if (orgBal > DrBal)
                        {
                            _AMSign = "C";
                        }
                        else
                        {
                            _AMSign = "D";
                        }
                    }

                    if (_AMSign == "D")
                    {
                        _AMAmt = _BalanceAmt + DrBal - orgBal;
                    }
                    else if (_AMSign == "C")
                    {
                        _AMAmt = _BalanceAmt - DrBal + orgBal;
                    }



                    if (_AMSign == "D")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "C";
                            _AMAmt = _AMAmt * -1;
                        }
                    }

                    if (_AMSign == "C")
                    {
                        if (_AMAmt >= 0)
                        {

                        }
                        else
                        {
                            _AMSign = "D";
                            _AMAmt = _AMAmt * -1;
                        }
                    }



                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    AccountBalance acBal = new AccountBalance();
                    acBal.Id__AB_Id = objCmp.MyYear;
                    acBal.Year1__AB_Year1 = objCmp.Year1.ToString();
                    acBal.Year2__AB_Year2 = objCmp.Year2.ToString();
                    acBal.Year__AB_Year = objCmp.CurrentYear;
                    acBal.Opening__AB_Opening = _BalanceAmt;
                    acBal.OpeningSign__AB_OpeningSign = _ABSign;
                    acBal.Closing__AB_Closing = _AMAmt;
                    acBal.ClosingSign__AB_ClosingSign = _AMSign;
                    acBal.AccId__AB_AccId = AccId;

                    acBal.SaveFlag = "New";
                    AmiData = acBal;
                    AmiData.SaveFlag = "New";
                    // The save also targets DBName, so the delete and the insert act on the same
                    // database.
                    int _Rint = AmiDL.Save(AmiData, DBName);
                    if (_Rint > 0)
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                    }
                    else
                    {
                        oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + objCmp.CurrentYear + " *********** ");
                        return 0;
                    }
                    return 1;
                }

                if (oGlobal.StockInHand == AccId)
                {
                    // UpdateopeningClosingStock takes no DBName and works through ConnectForReader
                    // and Save(AmiData), so the stock account is handled through those connections
                    // rather than through DBName.
                    return UpdateopeningClosingStock(AccId, objCmp, oGlobal, AmiDL);
                }
                else
                {

                    oGlobal.objLog.WriteLog_Balance(" *********** Delete From account_balance Where AB_AccId = " + AccId + " *********** ");
                    sqlCon = objCmp.ConnectForNewConnection(DBName);
                    MySqlCommand sqlCommand = new MySqlCommand(@"delete from account_balance where AB_AccId = @AccId", sqlCon);
                    sqlCommand.Parameters.AddWithValue("@AccId", AccId);
                    sqlCommand.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog_Balance(" *********** Delete SuccessFully : " + AccId + " *********** ");

                    for (int i = 1; i <= _LastYear; i++)
                    {

                        // Listed years are read from keys Year1 to Year{_LastYear}; a missing key
                        // reads as "null" and is skipped.
                        string Year = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i.ToString(), "null");

                        string _Year1 = "";
                        string _Year2 = "";
                        string _CurY = ""; int num = 0;
                        if (Year.ToLower() != "null")
                        {
                            int f = Year.IndexOf('-');
                            _Year1 = Year.Substring(0, f).ToString();
                            _Year2 = Year.Substring(f + 1).ToString();
                            _CurY = _Year1.ToString().Substring(2) + _Year2.ToString().Substring(2);
                            num = int.Parse(_CurY.ToString());
                            // Only years at or after the master year qualify; for "2019-2020" the
                            // number compared is 1920.
                            if (num >= _FYear)
                            {
                                if (_Flag > 1)
                                {
                                    if (_AM_AccType == "A" || _AM_AccType == "L")
                                    {
                                        if (AccId != oGlobal.PLAccountId)
                                        {
                                            _ABSign = _AMSign;
                                            _BalanceAmt = _AMAmt;
                                        }
                                        else
                                        {
                                            _AMSign = _ABSign;
                                        }
                                    }
                                    else
                                    {
                                        _BalanceAmt = 0;
                                    }
                                }
                                else
                                {
                                    _AMSign = _ABSign;
                                }
                                _Flag++;



                                string str1 = "";
                                string Cmp_Type = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");
                                String fDate = _Year1 + "-04-01";
                                String eDate = _Year2 + "-03-31";
                                // The totals query is chosen as in UpdateopeningClosing: RCPT
                                // receipts for agency customers, non-RCPT vouchers for other
                                // agency accounts, and all vouchers otherwise.
                                if (Cmp_Type == "Agency" || Cmp_Type == "OrderAgency")
                                {
                                    if (_GrpNo == oGlobal.GrpCustomer)
                                    {
                                        str1 = str1 + @"select sum(R_Amt)OpngBal, R_Sign  V_Sign" +
                             "" +
                             "  from reference where R_AccId = @AccId";
                                        str1 = str1 + "   and R_Type = 'RCPT'    " +
                                            " and R_Date BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by R_Sign  ; ";
                                    }
                                    else
                                    {
                                        str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                        str1 = str1 + "   and  V_EntryType != 'RCPT'";
                                        str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                        str1 = str1 + "  group by V_Sign ";

                                    }
                                }
                                else
                                {
                                    str1 = str1 + "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = @AccId";
                                    str1 = str1 + " and  date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                                    str1 = str1 + "  group by V_Sign ";
                                }


                                double orgBal, DrBal;
                                orgBal = DrBal = 0;

                                // Each year's totals are read through
                                // ConnectForNewConnection(DBName), so the vouchers and references
                                // come from the same database the rows are written to.
                                sqlCon = objCmp.ConnectForNewConnection(DBName);
                                MySqlCommand sc = new MySqlCommand(str1, sqlCon);
                                sc.Parameters.AddWithValue("@AccId", AccId);
                                sc.Parameters.AddWithValue("@FromDate", fDate);
                                sc.Parameters.AddWithValue("@ToDate", eDate);
                                MySqlDataReader dr1 = sc.ExecuteReader();
                                if (dr1.HasRows)
                                {
                                    while (dr1.Read())
                                    {
                                        string _Sign = "";
                                        _Sign = dr1["V_Sign"].ToString();
                                        if (_Sign == "C")
                                        {
                                            orgBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                        else if (_Sign == "D")
                                        {
                                            DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                                        }
                                    }
                                }
                                dr1.Close();

                                if (_ABSign == "")
                                {
                                    if (orgBal > DrBal)
                                    {
                                        _AMSign = "C";
                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                    }
                                }

                                if (_AMSign == "D")
                                {
                                    _AMAmt = _BalanceAmt + DrBal - orgBal;
                                }
                                else if (_AMSign == "C")
                                {
                                    _AMAmt = _BalanceAmt - DrBal + orgBal;
                                }



                                if (_AMSign == "D")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "C";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }

                                if (_AMSign == "C")
                                {
                                    if (_AMAmt >= 0)
                                    {

                                    }
                                    else
                                    {
                                        _AMSign = "D";
                                        _AMAmt = _AMAmt * -1;
                                    }
                                }



                                oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + Year + " *********** ");
                                AccountBalance acBal = new AccountBalance();
                                acBal.Id__AB_Id = num;
                                acBal.Year1__AB_Year1 = _Year1;
                                acBal.Year2__AB_Year2 = _Year2;
                                acBal.Year__AB_Year = Year;
                                acBal.Opening__AB_Opening = _BalanceAmt;
                                acBal.OpeningSign__AB_OpeningSign = _ABSign;
                                acBal.Closing__AB_Closing = _AMAmt;
                                acBal.ClosingSign__AB_ClosingSign = _AMSign;
                                acBal.AccId__AB_AccId = AccId;

                                acBal.SaveFlag = "New";
                                AmiData = acBal;
                                AmiData.SaveFlag = "New";
                                int _Rint = AmiDL.Save(AmiData, DBName);
                                if (_Rint > 0)
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                }
                                else
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                    return 0;
                                }


                            }
                        }

                    }
                    // The method returns 1 even when no listed year qualified and the account was
                    // left with no balance rows.
                    oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                    return 1;
                }


            }
            catch (Exception ex)
            {
                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex.Message + ", Id Is " + AccId + " *********** #################");

                return 0;
            }
        }

        /// <summary>
        /// Stock-in-hand variant: it deletes nothing and reads no totals. For each listed year from
        /// the master year on, an existing row has its opening rewritten to the carried value, and
        /// its stored closing is carried into the next year. A year with no row is inserted with a
        /// closing of 0. An exception also shows a message box.
        /// </summary>
        public static int UpdateopeningClosingStock(long AccId, Company objCmp, ABM6_Global oGlobal, AmiDataDL AmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog_Balance(" *********** Start Function *********** ");


                // Key Year2 only decides the fallback used when the Year key is absent.
                string _IniYear = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");
                int _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                if (_IniYear.ToLower() == "null")
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    _LastYear = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));
                }
                AmiData AmiData = new AmiData();

                double _BalanceAmt = 0;
                double _AMAmt = 0;
                string _ABSign = "", _AMSign = "";
                long _GrpNo = 0;
                string _FromYear = "";
                int _FYear = 0;
                int _Flag = 1;
                // Every column is selected, but only the year, type, opening, opening sign and
                // group are read. AM_Year must be in the hyphenated form, or the parse throws and
                // 0 is returned.
                string sqlCmd = @"select * from account_master where  AM_AccId = @AccId and AM_DeleteFlag != 'T'";
                MySqlConnection sqlCon = objCmp.ConnectForReader(1);
                MySqlCommand sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                sqlComm.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader sqlDR = sqlComm.ExecuteReader();
                string _AM_AccType = "";
                while (sqlDR.Read())
                {
                    _FromYear = sqlDR["AM_Year"].ToString();
                    _AM_AccType = sqlDR["AM_AccType"].ToString();
                    int fd = _FromYear.IndexOf('-');
                    string sdd = _FromYear.Substring(0, fd).ToString();
                    string sdf = _FromYear.Substring(fd + 1).ToString();
                    string sNum_FY = sdd.ToString().Substring(2) + sdf.ToString().Substring(2);
                    _FYear = int.Parse(sNum_FY.ToString());
                    _ABSign = sqlDR["AM_OpeningSign"].ToString();
                    if (sqlDR["AM_Opening"] != null && sqlDR["AM_Opening"].ToString() != "")
                    {
                        _BalanceAmt = Convert.ToDouble(sqlDR["AM_Opening"].ToString());
                    }
                    else
                    {
                        _BalanceAmt = 0;
                    }
                    _GrpNo = Convert.ToInt64(sqlDR["AM_GrpNo"].ToString());

                }


                // Years come from the INI list; missing keys and years before the master year are
                // skipped without advancing _Flag.
                for (int i = 1; i <= _LastYear; i++)
                {
                    string Year = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i.ToString(), "null");
                    string _Year1 = "";
                    string _Year2 = "";
                    string _CurY = ""; int num = 0;
                    if (Year.ToLower() != "null")
                    {
                        // The year string is split as in the other methods; "2019-2020" gives num
                        // 1920, which is also the id of any row inserted for that year.
                        int f = Year.IndexOf('-');
                        _Year1 = Year.Substring(0, f).ToString();
                        _Year2 = Year.Substring(f + 1).ToString();
                        _CurY = _Year1.ToString().Substring(2) + _Year2.ToString().Substring(2);
                        num = int.Parse(_CurY.ToString());
                        if (num >= _FYear)
                        {
                            // From the second year on, the opening is the closing read from the
                            // previous year's row. If the previous year had no row, the opening is
                            // the closing of 0 inserted for that year.
                            if (_Flag > 1)
                            {
                                _ABSign = _AMSign;
                                _BalanceAmt = _AMAmt;
                            }
                            _Flag++;




                            string Cmp_Type = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");

                            // The row is looked up by the full year string. Its stored closing is
                            // not recomputed; it is taken as it is and carried into the next
                            // year's opening.
                            sqlCmd = @"select * from account_balance where  AB_AccId = @AccId and AB_Year = @Year";
                            sqlCon = objCmp.ConnectForReader(1);
                            sqlComm = new MySqlCommand(sqlCmd, sqlCon);
                            sqlComm.Parameters.AddWithValue("@AccId", AccId);
                            sqlComm.Parameters.AddWithValue("@Year", Year);
                            MySqlDataReader sqlDR1 = sqlComm.ExecuteReader();
                            int aa = 0;
                            while (sqlDR1.Read())
                            {
                                _AMAmt = Convert.ToDouble(sqlDR1["AB_Closing"].ToString());
                                _AMSign = sqlDR1["AB_ClosingSign"].ToString();

                                sqlCon = objCmp.ConnectForReader(2);
                                // The update rewrites the opening of every row matching the
                                // account and year, so with duplicate rows each pass rewrites them
                                // all, and the last row read supplies the carried closing.
                                sqlCmd = @"update account_balance set ab_opening = @Opening ,ab_openingsign= @OpeningSign   where AB_AccId = @AccId and AB_Year = @Year";
                                MySqlCommand sqlComm1 = new MySqlCommand(sqlCmd, sqlCon);
                                sqlComm1.Parameters.AddWithValue("@Opening", _BalanceAmt);
                                sqlComm1.Parameters.AddWithValue("@OpeningSign", _ABSign);
                                sqlComm1.Parameters.AddWithValue("@AccId", AccId);
                                sqlComm1.Parameters.AddWithValue("@Year", Year);
                                sqlComm1.ExecuteNonQuery();
                                aa = aa + 1;
                            }
                            // aa counts the rows found for the year. When it is 0, a row is
                            // inserted with the carried opening and sign, a closing of 0, and a
                            // closing sign equal to the opening sign.
                            if (aa <= 0)
                            {
                                oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Start. Id is " + AccId + " and Year = " + Year + " *********** ");
                                AccountBalance acBal = new AccountBalance();
                                acBal.Id__AB_Id = num;
                                acBal.Year1__AB_Year1 = _Year1;
                                acBal.Year2__AB_Year2 = _Year2;
                                acBal.Year__AB_Year = Year;
                                acBal.Opening__AB_Opening = _BalanceAmt;
                                acBal.OpeningSign__AB_OpeningSign = _ABSign;
                                acBal.Closing__AB_Closing = 0;
                                acBal.ClosingSign__AB_ClosingSign = _ABSign;
                                acBal.AccId__AB_AccId = AccId;

                                acBal.SaveFlag = "New";
                                AmiData = acBal;
                                AmiData.SaveFlag = "New";
                                int _Rint = AmiDL.Save(AmiData);
                                if (_Rint > 0)
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Insert Account Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                }
                                else
                                {
                                    oGlobal.objLog.WriteLog_Balance(" *********** Not Success. Id is " + AccId + " and Year = " + Year + " *********** ");
                                    return 0;
                                }
                                _AMAmt = 0;
                                _AMSign = _ABSign;

                            }

                        }
                    }

                }

                // Reached once every qualifying year has been either updated or inserted.
                oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + "  *********** ");
                return 1;

            }
            catch (Exception ex)
            {
                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex.Message + ", Id Is " + AccId + " *********** #################");
                // The message box shows the failure to the user on top of the exception log; the
                // caller still receives 0.
                MessageBox.Show("Err ~ UpdateOP ~ UpdateopeningClosing  : " + ex.Message);
                return 0;
            }
        }


    }
}
