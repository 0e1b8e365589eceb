/*
 * Opens the Trial Balance and Balance Sheet reports on rows the tests insert, and drives the login
 * form with no company open. Each report test switches to a financial year of its own. It then
 * rebuilds its group, ledgers, opening balances and receipt vouchers under high ids, so the
 * closing figures come only from those rows. The login test clears Program.oGlobal and the grid's
 * company INI path first, so the login alone must open the company.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Reports.FinalAccounts;
using AdvancedDataGridView;
using Xunit;

namespace ABM6.Tests
{
    public class MdiReportsTests
    {
        /// <summary>
        /// A static constructor runs once before the first test of the class.
        /// </summary>
        static MdiReportsTests()
        {
            MessageBoxes.CloseAll();
        }

        [Fact]
        public void Trial_balance_shows_a_posted_receipt_in_each_ledger_closing_and_the_totals()
        {
            // A year of its own, so that balances other tests leave do not enter the totals.
            Program.Set_Company(TestDb.Name, "2032-2033");
            // The report forms read theme colours from Colors.ini in the test output folder.
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 977100 and 977399");
            TestDb.Exec("delete from account_master where AM_AccId in (977201, 977202)");
            // Balances of the whole year are deleted, since the report totals every ledger of the
            // year.
            TestDb.Exec("delete from account_balance where AB_Year = '2032-2033'");
            TestDb.Exec("delete from vouchers where V_AccId in (977201, 977202)");
            // The group row is flagged for the trial balance (T_TBFlag) and set to show its
            // ledgers and their closing balances.
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TBFlag, T_TBSeq, T_DeleteFlag) values (2, 977200, 'Current Assets', 'Current Assets', 'A', 0, 'T', 'T', 'T', 1, -1, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (977201, 'Mehta Traders', 977200, 'A', 'F'), (977202, 'Shah Bank', 977200, 'A', 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (977201, 1000, 'D', '2032-2033'), (977202, 1000, 'C', '2032-2033')");
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values " +
                "(97721, 977201, 'RCPT', 1, '2032-06-15', 300, 'C', 'Receipt', '2032-2033'), (97722, 977202, 'RCPT', 2, '2032-06-15', 300, 'D', 'Receipt', '2032-2033')");

            frmTrialBalance form = new frmTrialBalance();
            form.Show();
            try
            {
                TreeGridView grid = (TreeGridView)form.Controls.Find("treeGridView1", true).Single();
                // The helper takes (row, column), while the grid indexer takes column first.
                Func<int, int, string> cell = (row, column) => Convert.ToString(grid[column, row].Value);
                Assert.Equal("Current Assets", cell(0, 0));
                // Worked figures: opening 1000 debit less a 300 credit receipt gives a 700 debit
                // closing in column 7. The second ledger's 1000 credit less a 300 debit gives 700
                // in credit column 8.
                Assert.Equal(new[] { "Mehta Traders", "700", "0" }, new[] { cell(1, 0), cell(1, 7), cell(1, 8) });
                Assert.Equal(new[] { "Shah Bank", "0", "700" }, new[] { cell(2, 0), cell(2, 7), cell(2, 8) });
                int last = grid.Rows.Count - 1;
                // The last row totals both sides, 700 and 700.
                Assert.Equal(new[] { "-----Total-----", "700", "700" }, new[] { cell(last, 0), cell(last, 7), cell(last, 8) });
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Balance_sheet_shows_a_group_and_its_ledger_closing_after_a_posted_receipt()
        {
            // A year different from the trial balance test, so that test's balances do not enter
            // this one.
            Program.Set_Company(TestDb.Name, "2033-2034");
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 977100 and 977399");
            TestDb.Exec("delete from account_master where AM_AccId = 977301");
            TestDb.Exec("delete from account_balance where AB_Year = '2033-2034'");
            TestDb.Exec("delete from vouchers where V_AccId = 977301");
            // The group is flagged for the balance sheet (T_BLFlag) instead of the trial balance.
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_BLFlag, T_BLSeq, T_DeleteFlag) values (3, 977300, 'Sundry Debtors', 'Sundry Debtors', 'A', 1, 'T', 'T', 'T', 1, -1, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (977301, 'Mehta Traders', 977300, 'A', 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (977301, 1000, 'D', '2033-2034')");
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values (97731, 977301, 'RCPT', 1, '2033-06-15', 300, 'C', 'Receipt', '2033-2034')");

            frmBalanceSheet form = new frmBalanceSheet();
            form.Show();
            try
            {
                DataGridView grid = (DataGridView)form.Controls.Find("dataGridView1", true).Single();
                // Single throws if the group appears on no row or more than one.
                int row = Enumerable.Range(0, grid.Rows.Count).Single(r => Convert.ToString(grid[1, r].Value) == "Sundry Debtors");
                Assert.Equal("700", Convert.ToString(grid[4, row].Value));
                // The ledger cell is compared after trimming, unlike the group cell.
                int ledger = Enumerable.Range(0, grid.Rows.Count).Single(r => Convert.ToString(grid[1, r].Value).Trim() == "Mehta Traders");
                // 1000 debit opening less a 300 credit receipt: the ledger shows 700 with its sign
                // D, and the group total in column 4 is 700.
                Assert.Equal("700   D", Convert.ToString(grid[3, ledger].Value));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void First_login_with_no_company_open_opens_the_chosen_company_without_an_error()
        {
            TestDb.Exec("delete from user_master where UM_Id = 977401");
            TestDb.Exec("insert into user_master (UM_Id, UM_User, UM_Pwd, UM_dashboard) values (977401, 'mehta', 'mehta#1', 'F')");
            // Clearing these two values leaves no company open, as at a first login.
            Program.oGlobal = null;
            Weldano.AmiGridView.CmpIniPath = null;
            FormsDriver.Said();

            ABM_6.Forms.Account.frmLogin form = new ABM_6.Forms.Account.frmLogin();
            form.Show();
            try
            {
                FormsDriver.Get<ComboBox>(form, "cmbCompany").SelectedValue = TestDb.Name;
                FormsDriver.Get<TextBox>(form, "txtUser").Text = "mehta";
                FormsDriver.Get<TextBox>(form, "txtPassword").Text = "mehta#1";
                FormsDriver.Click(form, "btnOk_Click");

                // An empty Said shows no message box appeared. The login must also set the user id
                // and connect to the chosen database.
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(977401, Program.UserId);
                Assert.Equal(TestDb.Name, Program.MyCmp2.ConnectForReader(0).Database);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
