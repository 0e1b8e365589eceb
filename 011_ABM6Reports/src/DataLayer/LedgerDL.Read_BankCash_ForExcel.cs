/*
 * Loads every voucher row for one account whose date falls within a range into a caller-supplied
 * DataTable, ordered by voucher number and then date; any error is shown in a message box and
 * logged instead of being thrown.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;



namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        #region variables



        #endregion

        #region Method


        public void Read_BankCash_ForExcel(ref DataTable dt,string AccId, DateTime FromDate, DateTime ToDate)
        {
            string F, T;
            MySqlDataAdapter ad;


            try
            {
                // Only the calendar day is kept and compared with date(V_Date), so both ends are
                // inclusive and a FromDate carrying an afternoon time still includes that day's
                // morning vouchers.
                F = FromDate.ToString("yyyy-MM-dd");
                T = ToDate.ToString("yyyy-MM-dd");
                cn = objCmp.ConnectForReader(0);
                string sql = Environment.NewLine;
                sql = " select * from (";

                sql = sql + " select *  from vouchers where V_AccId=@AccId ";

                sql = sql + " and  date(V_Date) BETWEEN   ('" + F + "') AND  ( '" + T + "') ";

                sql = sql + "  ) A " + Environment.NewLine;
                sql += " order by A.V_VchNo,A.V_Date  ";






                ad = new MySqlDataAdapter(sql, cn);
                ad.SelectCommand.Parameters.AddWithValue("@AccId", AccId);
                // Fill adds rows to whatever dt already holds.
                ad.Fill(dt);

               
            }
            catch (Exception ex)
            {
                // The caller gets no exception, so a failed read looks like an empty range except
                // in the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

           


        }




        #endregion
    }
}
