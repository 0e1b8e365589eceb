using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// The refresh of the final accounts screens: every account's closing balance (account_master
    /// AM_Closing, AM_ClosingSign) is worked out again from its opening balance of the open
    /// financial year and its vouchers of that year.
    /// </summary>
    public static class frmCheckBalance
    {
        public static void CheckBalance()
        {
            ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
            DataTable dt = new DataTable();
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter da = new MySqlDataAdapter("select AM_AccId from account_master where AM_DeleteFlag != 'T'", cn);
            da.Fill(dt);
            cn.Close();

            string StrDate = Program.FromDate.ToString("yyyy-MM-dd");
            string EndDate = Program.ToDate.ToString("yyyy-MM-dd");
            foreach (DataRow row in dt.Rows)
            {
                long AccId = Convert.ToInt64(row["AM_AccId"]);
                string Sign = "D", AccName = "", AccAlias = "", PanNo = "";
                double Opening = ObjLedgerDL.GetOpeninBalance_Ledger(AccId, Program.FromDate, ref Sign, "", ref AccName, ref AccAlias, ref PanNo);
                ObjLedgerDL.CheckBalanceAccount(AccId, Opening, Sign, StrDate, EndDate);
            }
        }
    }
}
