/*
 * Tests the trading account and customer-wise items screens, each of which puts its totals in the
 * last row of its grid. Dispose deletes the ids both tests insert and every balance and voucher of
 * the year 2037-2038. Each test calls it before inserting, and xUnit calls it again after each
 * test. The trading test switches the company to that year so that only its own groups, accounts,
 * balances and vouchers enter the figures, and it opens the company again at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Report screens of the main window's menus audited.
    /// </summary>
    public class ReportsTradingCustomerItemsFormsTests : IDisposable
    {
        /// <summary>
        /// Runs once before the first test of the class, closing any message boxes already open.
        /// </summary>
        static ReportsTradingCustomerItemsFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        public void Dispose()
        {
            TestDb.Exec("delete from setting_finalacc where T_GrpId in (979501, 979502)");
            TestDb.Exec("delete from account_master where AM_AccId in (979511, 979512)");
            // Balances and vouchers are cleared by year, so every row in 2037-2038 goes, not only
            // those this class inserts.
            TestDb.Exec("delete from account_balance where AB_Year = '2037-2038'");
            TestDb.Exec("delete from vouchers where V_Year = '2037-2038'");
            TestDb.Exec("delete from account_master where AM_AccId in (979531, 979532, 979533)");
            TestDb.Exec("delete from items where IM_ItemId = 979534");
            TestDb.Exec("delete from invoice_master where IM_Id in (979541, 979542)");
            TestDb.Exec("delete from invoice_transaction where IT_Id in (979541, 979542)");
        }

        [Fact]
        public void Trading_account_keeps_its_total_row_in_the_grid_and_prints_it()
        {
            FormsDriver.Open_Company();
            // A year of its own, so that the groups and balances other tests leave stay out.
            Program.Set_Company(TestDb.Name, "2037-2038");
            // Dispose runs after the year switch and before the inserts, so rows left under the
            // fixed ids are removed first.
            Dispose();
            // Two groups, Purchase Accounts with T_Type E and Sales Accounts with T_Type I, placed
            // in that order by T_TASeq 1 and 2.
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TAFlag, T_TASeq, T_DeleteFlag) values " +
                "(9501, 979501, 'Purchase Accounts', 'Purchase Accounts', 'E', 0, 'T', 'T', 'T', 1, 1, 'F'), (9502, 979502, 'Sales Accounts', 'Sales Accounts', 'I', 0, 'T', 'T', 'T', 1, 2, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_AccType, AM_Level, AM_DeleteFlag) values " +
                "(979511, 'S9 Purchases', 979501, 'A', 'E', 1, 'F'), (979512, 'S9 Sales', 979502, 'A', 'I', 1, 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (979511, 0, 'D', '2037-2038'), (979512, 0, 'C', '2037-2038')");
            // A purchase of 6000 debit and a sale of 10000 credit, both in June 2037.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_Date, V_Amt, V_Sign, V_Type, V_Year) values " +
                "(979521, 979511, 'PURC', 1, '2037-06-05', 6000, 'D', 'Purchase', '2037-2038'), (979522, 979512, 'SALE', 1, '2037-06-10', 10000, 'C', 'Sales', '2037-2038')");

            var form = new ABM_6.Reports.FinalAccounts.frmTredingAccount();
            form.Show();
            try
            {
                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The total goes into the grid's last row, the row for new records.
                DataGridViewRow total = grid.Rows[grid.Rows.Count - 1];
                // Columns 1 and 4 hold one side's caption and amount, 9 and 12 the other's; both
                // total 10000, the sales on one side and the 6000 purchases plus the 4000 gross
                // profit on the other.
                Assert.Equal(new[] { "---TOTAL AMOUNT---", "10000", "---TOTAL AMOUNT---", "10000" }, new[] { 1, 4, 9, 12 }.Select(c => Convert.ToString(total.Cells[c].Value)));
                DataGridViewRow gross = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "GROSS PROFIT");
                // Gross profit is the 10000 of sales less the 6000 of purchases.
                Assert.Equal("4000", Convert.ToString(gross.Cells[4].Value));

                FormsDriver.Click(form, "btnPrint_Click");
                Assert.Equal("", FormsDriver.Said());
                // Print writes rpt_finalaccounts under this machine's MacId, and its largest debit
                // balance must be the 10000 total.
                Assert.Equal(10000m, Convert.ToDecimal(TestDb.Scalar("select max(T_DebitBal) from rpt_finalaccounts where T_MacId = @p0", Program.oGlobal.MacId)));
            }
            finally
            {
                form.Close();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewerCustomer).ToList())
                    f.Close();
                // Opening the company again in finally undoes the switch to 2037-2038, even when
                // an assertion fails.
                FormsDriver.Open_Company();
            }
        }

        [Fact]
        public void Customer_wise_items_lists_the_customer_bills_and_their_totals_in_the_last_row()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values " +
                "(979531, 'S9 Joshi Garments', 0, 'A', 'F'), (979532, 'S9 Agent', 0, 'A', 'F'), (979533, 'S9 Haste', 0, 'A', 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (979534, 'S9 Linen Shirt', 'I', 0, 'F')");
            // Both bills of customer 979531 fall in July 2024, the period set below.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Date, IM_InvoiceNo, IM_Prefix, IM_Suffix, IM_CustId, IM_AgentId, IM_HasteId, IM_Year) values " +
                "(979541, '2024-07-02', 51, 'S', '', 979531, 979532, 979533, '2024-2025'), (979542, '2024-07-20', 52, 'S', '', 979531, 979532, 979533, '2024-2025')");
            // Lines of 4 and 6 pieces at 250 give 4 × 250 = 1000 and 6 × 250 = 1500, with 10 and
            // 15 metres.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_Rate, IT_SubTotal) values " +
                "(979541, 1, 979534, 4, 10, 250, 1000), (979542, 1, 979534, 6, 15, 250, 1500)");

            var form = new ABM_6.Reports.FinalAccounts.frmCustomerWiseItems();
            form.Show();
            FormsDriver.Click(form, "frmCustomerWiseItems_Activated");
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 7, 1);
                period.ToDate = new DateTime(2024, 7, 31);
                // The customer is chosen by id on the list before the filter runs.
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCust").SelId = 979531;
                FormsDriver.Click(form, "btnFilter_Click");

                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(new[] { "51", "52" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["IM_InvoiceNo"].Value)));
                // The totals go into the bound grid's row for new records.
                DataGridViewRow total = grid.Rows[grid.Rows.Count - 1];
                // Qty 4 + 6 = 10, Mtrs 10 + 15 = 25 and SubTotal 1000 + 1500 = 2500.
                Assert.Equal(new[] { 10m, 25m, 2500m }, new[] { "Qty", "Mtrs", "SubTotal" }.Select(c => Convert.ToDecimal(total.Cells[c].Value)));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
