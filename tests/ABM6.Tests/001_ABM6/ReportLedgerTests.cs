/*
 * Checks the ledger screen for one account from start to finish. It seeds an account with a debit
 * opening and two vouchers under fixed ids, opens frmLedgerReport for that account, and reads the
 * form's only grid to check each row's balance, the totals and the closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Reports.Ledger;
using Xunit;

namespace ABM6.Tests
{
    public class ReportLedgerTests
    {
        [Fact]
        public void Ledger_shows_the_opening_each_voucher_with_the_running_balance_the_totals_and_the_closing()
        {
            Program.Set_Company(TestDb.Name, "2024-2025");
            // The screens take their colours from the theme file; Colors.ini is the one beside the program.
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            // Deleting the rows under the test ids first lets the inserts run again after an
            // earlier run left them behind.
            TestDb.Exec("delete from account_master where AM_AccId = 977001");
            TestDb.Exec("delete from account_detail where AD_AccId = 977001");
            TestDb.Exec("delete from vouchers where V_AccId = 977001");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Opening, AM_OpeningSign, AM_AccType, AM_UpOpening, AM_DeleteFlag) values (977001, 'Mehta Traders', 1000, 'D', 'A', 'F', 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId) values (977001)");
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_MacId, V_RecId, V_UserId, V_Date, V_Amt, V_Sign, V_Type, V_VchNo, V_VoucherNo, V_Year, V_Remarks) values " +
                "(97701, 977001, 'I', 1, 0, 0, 0, '2024-05-10', 200, 'D', 'Sales', 1, 'S-1', '2024-2025', 'Bill 1'), " +
                "(97702, 977001, 'RCPT', 1, 0, 0, 0, '2024-06-15', 1500, 'C', 'Receipt', 7, 'R-7', '2024-2025', 'Cash')");

            frmLedgerReport form = new frmLedgerReport();
            form.AccountId = 977001;
            form.AccuntName = "Mehta Traders";
            form.Show();
            try
            {
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                Func<int, string, string> cell = (row, column) => Convert.ToString(grid[column, row].Value);
                Assert.Equal(5, grid.Rows.Count);
                // The rows are the opening, each voucher in date order, the totals and the
                // closing, and a balance is the amount, two spaces and D or C: 1000 D plus the 200
                // debit gives 1200 D, less the 1500 credit gives -300, shown as 300 C, while the
                // totals row has no balance.
                Assert.Equal(new[] { "1000  D", "1200  D", "300  C", "", "300  C" }, Enumerable.Range(0, 5).Select(r => cell(r, "Balance")));
                Assert.Equal("S-1", cell(1, "VchNo"));
                Assert.Equal("1500", cell(2, "Credit"));
                // The debit total of 1200 counts the 1000 opening together with the 200 sale,
                // against the 1500 receipt on the credit side.
                Assert.Equal("1200", cell(3, "Debit"));
                Assert.Equal("1500", cell(3, "Credit"));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
