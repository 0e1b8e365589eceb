using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The WELLADOR trading account (frmTredingAccountMerge), through its own code.
    /// </summary>
    public class TradingAccountMergeFormsTests : IDisposable
    {
        static TradingAccountMergeFormsTests() { MessageBoxes.CloseAll(); }

        public TradingAccountMergeFormsTests()
        {
            FormsDriver.Open_Company();
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();
            Program.frmZTradingAccount = null;
        }

        void Cleanup()
        {
            TestDb.Exec("delete from setting_finalacc where T_GrpId in (690101, 690102)");
            TestDb.Exec("delete from account_master where AM_AccId in (690111, 690112)");
            TestDb.Exec("delete from account_balance where AB_Year = '2043-2044'");
            TestDb.Exec("delete from vouchers where V_Year = '2043-2044'");
        }

        [Fact]
        public void Trading_account_merge_shows_the_gross_profit_and_prints_it()
        {
            // A year of its own, so that the groups and balances other tests leave stay out.
            Program.Set_Company(TestDb.Name, "2043-2044");
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TAFlag, T_TASeq, T_DeleteFlag) values " +
                "(6901, 690101, 'Purchase Accounts', 'Purchase Accounts', 'E', 0, 'T', 'T', 'T', 1, 1, 'F'), (6902, 690102, 'Sales Accounts', 'Sales Accounts', 'I', 0, 'T', 'T', 'T', 1, 2, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_AccType, AM_Level, AM_DeleteFlag) values " +
                "(690111, 'WS11 Purchases', 690101, 'A', 'E', 1, 'F'), (690112, 'WS11 Sales', 690102, 'A', 'I', 1, 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (690111, 0, 'D', '2043-2044'), (690112, 0, 'C', '2043-2044')");
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values " +
                "(690121, 690111, 'PURC', 1, '2043-06-05', 3000, 'D', 'Purchase', '2043-2044'), (690122, 690112, 'SALE', 1, '2043-06-10', 5000, 'C', 'Sales', '2043-2044')");

            var form = new WELLADOR.Reports.FinalAccounts.frmTredingAccountMerge();
            try
            {
                form.Show();
                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                DataGridViewRow gross = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "GROSS PROFIT");
                Assert.Equal("2000", Convert.ToString(gross.Cells[4].Value));

                FormsDriver.Click(form, "btnPrint_Click");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(5000m, Convert.ToDecimal(TestDb.Scalar("select max(T_DebitBal) from rpt_finalaccounts where T_MacId = @p0", Program.oGlobal.MacId)));
            }
            finally
            {
                form.Close();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewerCustomer).ToList())
                    f.Close();
                FormsDriver.Open_Company();
            }
        }

        [Fact]
        public void Trading_account_merge_without_opening_stock_gives_the_gross_profit_as_a_share_of_the_sales()
        {
            Program.Set_Company(TestDb.Name, "2043-2044");
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TAFlag, T_TASeq, T_DeleteFlag) values " +
                "(6901, 690101, 'Purchase Accounts', 'Purchase Accounts', 'E', 0, 'T', 'T', 'T', 1, 1, 'F'), (6902, 690102, 'Sales Accounts', 'Sales Accounts', 'I', 0, 'T', 'T', 'T', 1, 2, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_AccType, AM_Level, AM_DeleteFlag) values " +
                "(690111, 'WS11 Purchases', 690101, 'A', 'E', 1, 'F'), (690112, 'WS11 Sales', 690102, 'A', 'I', 1, 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (690111, 0, 'D', '2043-2044'), (690112, 0, 'C', '2043-2044')");
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values " +
                "(690121, 690111, 'PURC', 1, '2043-06-05', 3000, 'D', 'Purchase', '2043-2044'), (690122, 690112, 'SALE', 1, '2043-06-10', 5000, 'C', 'Sales', '2043-2044')");

            var form = new WELLADOR.Reports.FinalAccounts.frmTredingAccountMerge();
            try
            {
                form.Show();
                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                DataGridViewRow gross = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "GROSS PROFIT");
                // 2000 on sales of 5000.
                Assert.Equal("40  %", Convert.ToString(gross.Cells[7].Value));
            }
            finally
            {
                form.Close();
                FormsDriver.Open_Company();
            }
        }
    }
}
