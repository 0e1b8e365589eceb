/*
 * Drives the trial balance screen against the company year 2031-2032. Each test seeds one group
 * with two ledgers whose openings are 1000 debit and 1000 credit. The first test adds a 300
 * receipt on each ledger and reads the tree grid: the group row, each ledger's closing on its own
 * side and the total row. The second test prints without vouchers and compares the rows written to
 * rpt_finalaccounts for this machine with the grid's rows. The second test also closes the report
 * viewer that printing opens.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using AdvancedDataGridView;
using WELLADOR.Reports.FinalAccounts;
using Xunit;

namespace ABM6.Tests
{
    public class WelladorTrialBalanceTests
    {
        [Fact]
        public void Trial_balance_shows_each_ledger_closing_on_its_side_under_its_group_and_the_totals()
        {
            // A year of its own, so that balances other tests leave do not enter the totals.
            Program.Set_Company(TestDb.Name, "2031-2032");
            // The form's theme reads its colours from this file, which must sit next to the test
            // assembly.
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 977100 and 977399");
            TestDb.Exec("delete from account_master where AM_AccId in (977101, 977102)");
            // Every balance of the year is removed, not just these two accounts', so nothing but
            // the seeded ledgers reaches the totals.
            TestDb.Exec("delete from account_balance where AB_Year = '2031-2032'");
            TestDb.Exec("delete from vouchers where V_AccId in (977101, 977102)");
            // Group 977100 is the only group seeded in the cleared range, and both ledgers are
            // tied to it through AM_GrpNo.
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TBFlag, T_TBSeq, T_DeleteFlag) values (1, 977100, 'Current Assets', 'Current Assets', 'A', 0, 'T', 'T', 'T', 1, -1, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (977101, 'Mehta Traders', 977100, 'A', 'F'), (977102, 'Shah Bank', 977100, 'A', 'F')");
            // The openings are equal and opposite, so the opening side of the trial balance is
            // level.
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (977101, 1000, 'D', '2031-2032'), (977102, 1000, 'C', '2031-2032')");
            // Voucher 97711 credits Mehta 300, so 1000 D - 300 leaves 700 D. Voucher 97712 debits
            // Shah 300, so 1000 C - 300 leaves 700 C.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values " +
                "(97711, 977101, 'RCPT', 1, '2031-06-15', 300, 'C', 'Receipt', '2031-2032'), (97712, 977102, 'RCPT', 2, '2031-06-15', 300, 'D', 'Receipt', '2031-2032')");

            frmTrialBalanceNew form = new frmTrialBalanceNew();
            form.Show();
            try
            {
                // Find searches nested controls, and Single fails the test unless exactly one grid
                // has that name.
                TreeGridView grid = (TreeGridView)form.Controls.Find("treeGridView1", true).Single();
                // The helper takes the row first and the column second, the reverse of the grid
                // indexer.
                Func<int, int, string> cell = (row, column) => Convert.ToString(grid[column, row].Value);
                Assert.Equal("Current Assets", cell(0, 0));
                // Columns 7 and 8 are the debit and credit closings, and the empty side shows 0.
                Assert.Equal(new[] { "Mehta Traders", "700", "0" }, new[] { cell(1, 0), cell(1, 7), cell(1, 8) });
                Assert.Equal(new[] { "Shah Bank", "0", "700" }, new[] { cell(2, 0), cell(2, 7), cell(2, 8) });
                int last = grid.Rows.Count - 1;
                // The total row is the grid's last row, with 700 on each side.
                Assert.Equal(new[] { "-----Total-----", "700", "700" }, new[] { cell(last, 0), cell(last, 7), cell(last, 8) });
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Trial_balance_print_without_an_opening_difference_hands_every_group_and_ledger_row_to_the_report()
        {
            Program.Set_Company(TestDb.Name, "2031-2032");
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 977100 and 977399");
            TestDb.Exec("delete from account_master where AM_AccId in (977101, 977102)");
            TestDb.Exec("delete from account_balance where AB_Year = '2031-2032'");
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TBFlag, T_TBSeq, T_DeleteFlag) values (1, 977100, 'Current Assets', 'Current Assets', 'A', 0, 'T', 'T', 'T', 1, -1, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (977101, 'Mehta Traders', 977100, 'A', 'F'), (977102, 'Shah Bank', 977100, 'A', 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (977101, 1000, 'D', '2031-2032'), (977102, 1000, 'C', '2031-2032')");

            frmTrialBalanceNew form = new frmTrialBalanceNew();
            form.Show();
            try
            {
                // Printing writes the grid's rows into rpt_finalaccounts under this machine's id
                // and opens a report viewer.
                FormsDriver.Click(form, "btnPrint_Click");
                // Every row but the blank spacer and the total, down to the last ledger.
                TreeGridView grid = (TreeGridView)form.Controls.Find("treeGridView1", true).Single();
                // For a grid holding the group, both ledgers, the spacer and the total, Count is
                // 5, so last is 2 and the report should hold 3 rows.
                int last = grid.Rows.Count - 3;
                Assert.Equal(grid.Rows.Count - 2, Convert.ToInt32(TestDb.Scalar("select count(*) from rpt_finalaccounts where T_MacId = @p0", Program.oGlobal.MacId)));
                // Report rows are numbered from 1 in T_Id, so grid index last matches T_Id last +
                // 1.
                Assert.Equal(Convert.ToString(grid[0, last].Value), Convert.ToString(TestDb.Scalar("select T_AccName from rpt_finalaccounts where T_MacId = @p0 and T_Id = @p1", Program.oGlobal.MacId, last + 1)));
            }
            finally
            {
                form.Close();
                // ToList takes a copy first, because closing a form changes OpenForms while it is
                // being enumerated.
                foreach (Form f in Application.OpenForms.OfType<ABM_6.Reports.Master.rptViewerCustomer>().ToList())
                    f.Close();
            }
        }
    }
}
