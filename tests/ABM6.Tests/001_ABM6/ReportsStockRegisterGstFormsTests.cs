/*
 * Exercises report screens against rows each test inserts straight into the company database under
 * fixed high ids, deleting any rows with those ids first so every run starts from the same data.
 * Each test opens the company, builds and shows a form, and drives it through FormsDriver by
 * control and handler names. It then reads the figures from the form's DataGridView, or from the
 * rpt_ tables and viewer windows that printing fills. Report forms, and the viewers printing
 * opened, are closed in finally blocks so a failed assertion leaves no windows behind for later
 * tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The report screens of the Reports menu: each computes its figures
    /// from entered rows.
    /// </summary>
    public class ReportsStockRegisterGstFormsTests
    {
        /// <summary>
        /// Runs once before the first test of the class touches it, so message boxes already open
        /// are closed before any of these forms are driven.
        /// </summary>
        static ReportsStockRegisterGstFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        [Fact]
        public void Stock_summary_shows_each_item_opening_inward_outward_closing_and_value_and_prints_them()
        {
            FormsDriver.Open_Company();
            // Deleting before inserting keeps the fixed ids 977100 and 977101 from colliding with
            // rows an earlier failed run left behind.
            TestDb.Exec("delete from items where IM_ItemId in (977100, 977101)");
            TestDb.Exec("delete from stock_master where S_ItemId = 977101");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (977100, 'Shirts', 'G', 0, 'F')");
            // Item 977101 sits under 977100 through IM_GrpNo, and its IM_PRate1 of 40 is the rate
            // that the value 600 checked below equals 15 times.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_PRate1, IM_DeleteFlag) values (977101, 'SH1', 'Cotton Shirt', 'I', 977100, 40, 'F')");
            // One movement in, 20 on 2 May with sign +, and one out, 5 on 10 June with sign -,
            // both inside the year the period below covers.
            TestDb.Exec("insert into stock_master (S_Id, S_ItemId, S_Date, S_Qty, S_QtySign, S_Year, S_VoucherType) values " +
                "(977001, 977101, '2024-05-02', 20, '+', '2024-2025', 'P'), (977002, 977101, '2024-06-10', 5, '-', '2024-2025', 'I')");

            var form = new ABM_6.Reports.FinalAccounts.frmStockSummry();
            form.Show();
            // The Activated handler is invoked by name after Show, so whatever it loads is in
            // place before the period is set and FillGV runs.
            FormsDriver.Click(form, "frmStockSummry_Activated");
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                // DATEWISE with the whole year from 1 April 2024 to 31 March 2025 puts both
                // movements inside the period, so the opening is 0.
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(form, "FillGV");
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The row is found by the name in column 3 rather than by position, since other
                // items of the company can be listed around it.
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[3].Value) == "Cotton Shirt").Index;
                // Columns 7, 8, 9, 10 and 13 must read 0, 5, 20, 15 and 600: closing 15 is 0 + 20
                // − 5, and 600 is 15 at the rate 40.
                Assert.Equal(new object[] { "0", "5", "20", "15", "600" }, new[] { 7, 8, 9, 10, 13 }.Select(c => Convert.ToString(grid[c, row].Value)));

                FormsDriver.Click(form, "btnPrint_Click");
                // Printing writes rpt_itemledger rows under this machine's MacId; the item is
                // matched by its code SH1 in L_ItemName, and its closing quantities must sum to
                // the grid's 15.
                Assert.Equal(15m, Convert.ToDecimal(TestDb.Scalar("select sum(L_ClosingCrQty) from rpt_itemledger where L_MacId = @p0 and L_ItemName = 'SH1'", Program.oGlobal.MacId)));
            }
            finally
            {
                form.Close();
                // ToList copies the viewers first, so closing one does not change the OpenForms
                // collection while it is being enumerated.
                foreach (var viewer in Application.OpenForms.OfType<ABM_6.Reports.Master.rptViewerCustomer>().ToList()) viewer.Close();
            }
        }

        [Fact]
        public void Stock_summary_at_office_opens_on_the_period_of_its_settings()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from items where IM_ItemId in (977110, 977111)");
            TestDb.Exec("delete from stock_master where S_ItemId = 977111");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (977110, 'Trousers', 'G', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_PRate1, IM_DeleteFlag) values (977111, 'TR1', 'Linen Trouser', 'I', 977110, 40, 'F')");
            TestDb.Exec("insert into stock_master (S_Id, S_ItemId, S_Date, S_Qty, S_QtySign, S_Year, S_VoucherType) values (977011, 977111, '2024-05-02', 20, '+', '2024-2025', 'P')");
            // Both INI settings are written before the form is created; the grid is read right
            // after Activated with no FillGV call, so its rows come from the form's own start-up
            // under these settings.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "StockSummry", "StockAtOffice", "T");
            // The last days of this month: the May purchase is in the opening, none inward.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "StockSummry", "Period", "D");
            var form = new ABM_6.Reports.FinalAccounts.frmStockSummry();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmStockSummry_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[3].Value) == "Linen Trouser").Index;
                // Opening 20, inward 0 and closing 20 in columns 7, 9 and 10.
                Assert.Equal(new[] { "20", "0", "20" }, new[] { 7, 9, 10 }.Select(c => Convert.ToString(grid[c, row].Value)));
            }
            finally
            {
                // The two settings are written back in finally, so even a failed assertion leaves
                // StockAtOffice F and Period M for the tests after it.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "StockSummry", "StockAtOffice", "F");
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                form.Close();
            }
        }

        [Fact]
        public void Register_shows_each_month_of_the_year_with_its_totals_and_the_balance_after_it()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId = 977201");
            TestDb.Exec("delete from account_detail where AD_AccId = 977201");
            TestDb.Exec("delete from vouchers where V_AccId = 977201");
            // The account gets an account_detail row with only its id, alongside its
            // account_master row.
            TestDb.Exec("insert into account_detail (AD_AccId) values (977201)");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Opening, AM_OpeningSign, AM_AccType, AM_UpOpening, AM_DeleteFlag) values (977201, 'Cash', 100, 'D', 'A', 'F', 'F')");
            // Two receipts in April, 500 and 250 debit, and one payment in June, 1000 credit; the
            // months without vouchers still get rows of their own.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_MacId, V_RecId, V_UserId, V_Date, V_Amt, V_Sign, V_Type, V_VchNo, V_VoucherNo, V_Year) values " +
                "(97721, 977201, 'RCPT', 1, 0, 0, 0, '2024-04-05', 500, 'D', 'Receipt', 1, 'R-1', '2024-2025'), " +
                "(97722, 977201, 'RCPT', 1, 0, 0, 0, '2024-04-20', 250, 'D', 'Receipt', 2, 'R-2', '2024-2025'), " +
                "(97723, 977201, 'PYMT', 1, 0, 0, 0, '2024-06-15', 1000, 'C', 'Payment', 3, 'P-3', '2024-2025')");

            // Reportflag is a static value set before the form is created, and the account id and
            // name are set before Show.
            Program.Reportflag = "Cash Book";
            var form = new ABM_6.Reports.Register.FrmSalesRegister();
            form.AccountId = 977201;
            form.AcountName = "Cash";
            // No handler is clicked after Show, so the grid read below must already be filled once
            // the form is shown.
            form.Show();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Func<int, string, string> cell = (row, column) => Convert.ToString(grid[column, row].Value);
                // 15 rows: row 0 the opening, rows 1 to 12 the months April to March, then row 13
                // with the totals and row 14 with the closing balance.
                Assert.Equal(15, grid.Rows.Count);
                // The balance runs 100 D, then 100 + 500 + 250 = 850 D after April, stays 850 D
                // through May with no vouchers, and 850 − 1000 leaves 150 C after June.
                Assert.Equal(new[] { "100  D", "850  D", "850  D", "150  C" }, Enumerable.Range(0, 4).Select(r => cell(r, "Balance")));
                Assert.Equal("750", cell(1, "Debit"));
                Assert.Equal("1000", cell(3, "Credit"));
                // The total debit of 850 is the opening 100 plus the 750 of April receipts.
                Assert.Equal("850", cell(13, "Debit"));
                Assert.Equal("150  C", cell(14, "Balance"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Closing_stock_saved_shows_in_the_trading_account_with_the_opening_stock()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.StockInHand = 977301;
            // The company's years, as a new company writes them.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "Year", "1");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "Year1", "2024-2025");
            // The account whose id StockInHand holds carries the opening stock of 2000 debit that
            // row 0 of the trading account must show.
            TestDb.Exec("delete from account_master where AM_AccId = 977301");
            TestDb.Exec("delete from account_balance where AB_AccId = 977301");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Opening, AM_OpeningSign, AM_AccType, AM_GrpNo, AM_Year, AM_UpOpening, AM_DeleteFlag) values (977301, 'Stock In Hand', 2000, 'D', 'A', 0, '2024-2025', 'F', 'F')");

            var form = new ABM_6.Forms.Voucher.frmclosingStock();
            form.DirectFlag = "T";
            form.Show();
            FormsDriver.Get<TextBox>(form, "txtClosingStock").Text = "3500";
            // Saving must close and dispose the form, as the next assertion checks; the saved 3500
            // is then read back only through the trading account.
            FormsDriver.Click(form, "btnSave_Click");
            Assert.True(form.IsDisposed);

            var trading = new ABM_6.Reports.FinalAccounts.frmTredingAccount();
            trading.Show();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(trading, "dataGridView1");
                Assert.Equal("OPENING STOCK", grid[1, 0].Value);
                Assert.Equal("2000", Convert.ToString(grid[4, 0].Value));
                // Single throws if the CLOSING STOCK caption appears more than once, so a second
                // closing row in the grid fails this test.
                DataGridViewRow closing = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[9].Value) == "CLOSING STOCK");
                // The closing stock stands at columns 9 and 12, caption and amount, while the
                // opening stock uses columns 1 and 4.
                Assert.Equal("3500", Convert.ToString(closing.Cells[12].Value));
            }
            finally
            {
                trading.Close();
            }
        }

        [Fact]
        public void Gst_payable_summary_totals_the_taxed_sales_of_the_period_for_the_report()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from invoice_master where IM_Id = 977401");
            TestDb.Exec("delete from invoice_transaction where IT_Id = 977401");
            // The invoice date of 10 May falls inside the 1 to 31 May period set below.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Date, IM_TaxTypeId, IM_Prefix, IM_Remarks3, IM_Cancelled, IM_IsCancel) values (977401, '2024-05-10', 10, 'S', 'Registered', 'N', 0)");
            // Two lines of the same bill: taxable 1000 + 400 = 1400 and CGST 25 + 10 = 35, the
            // figures the report row must hold.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_TaxablAmt, IT_CGSTAmt, IT_SGSTAmt, IT_IGSTAmt, IT_CessAmt, IT_GSTPer) values " +
                "(977401, 1000, 25, 25, 0, 0, 5), (977401, 400, 10, 10, 0, 0, 5)");

            var form = new ABM_6.Reports.FinalAccounts.frmGSTSummary();
            form.Show();
            try
            {
                // The report kind is chosen by setting the combo's text before printing.
                FormsDriver.Get<ComboBox>(form, "cmbInvType").Text = "GST Payable Summary (3B)";
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 5, 1);
                period.ToDate = new DateTime(2024, 5, 31);
                FormsDriver.Click(form, "btnPrint_Click");

                // rpt_gst is read under this machine's MacId, since print fills it under that id.
                Assert.Equal(1400m, Convert.ToDecimal(TestDb.Scalar("select G_ITaxable from rpt_gst where G_MacId = @p0", Program.oGlobal.MacId)));
                Assert.Equal(35m, Convert.ToDecimal(TestDb.Scalar("select G_ICGST from rpt_gst where G_MacId = @p0", Program.oGlobal.MacId)));
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ABM_6.Reports.Master.rptViewer);
            }
            finally
            {
                // The viewers are closed from a copied list, so OpenForms is not enumerated while
                // closing changes it.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewer).ToList())
                    f.Close();
                form.Close();
                // The bare bill would break the invoice lists of other tests for that month.
                TestDb.Exec("delete from invoice_transaction where IT_Id = 977401");
                TestDb.Exec("delete from invoice_master where IM_Id = 977401");
            }
        }

        [Fact]
        public void Colour_and_size_item_ledger_lists_only_that_size_with_the_running_balance()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from stock_master where S_ItemId = 977501");
            TestDb.Exec("delete from account_master where AM_AccId = 977502");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_DeleteFlag) values (977502, 'Patel Textiles', 'F')");
            // Size M has P-1 in with 12 and S-1 out with 4; size L has P-2 in with 9, which must
            // not appear in the list.
            TestDb.Exec("insert into stock_master (S_Id, S_SrNo, S_MacId, S_RecId, S_ItemId, S_AccId, S_Date, S_Qty, S_QtySign, S_Year, S_VoucherType, S_BillNo, S_Size, S_Godown, S_ColorIds) values " +
                "(977511, 1, 0, 0, 977501, 977502, '2024-05-02', 12, '+', '2024-2025', 'P', 'P-1', 'M', 'Main', '0'), " +
                "(977512, 1, 0, 0, 977501, 977502, '2024-05-03', 9, '+', '2024-2025', 'P', 'P-2', 'L', 'Main', '0'), " +
                "(977513, 1, 0, 0, 977501, 977502, '2024-06-04', 4, '-', '2024-2025', 'I', 'S-1', 'M', 'Main', '0')");
            // The size-wise quantities a saved stock row carries.
            TestDb.Exec("update stock_master set S_XS = 0, S_S = 0, S_M = 0, S_L = 0, S_XL = 0, S_2XL = 0, S_3XL = 0, S_4XL = 0, S_5XL = 0, S_6XL = 0, S_7XL = 0, S_8XL = 0, S_9XL = 0, S_10XL = 0 where S_ItemId = 977501");

            var form = new ABM_6.Reports.Ledger.frmItemLedgerColorSizeReport();
            // AccountId is given the item id 977501 and ItemSize is M, so only the M rows of this
            // item are expected; Branch matches the S_Godown value Main of the rows.
            form.AccountId = 977501;
            form.AccuntName = "Kurta";
            form.ItemSize = "M";
            form.Branch = "Main";
            form.Show();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Func<int, string, string> cell = (row, column) => Convert.ToString(grid[column, row].Value);
                // Five rows: an opening row, the two M bills, a totals row and a closing row, as
                // the balance column below shows.
                Assert.Equal(5, grid.Rows.Count);
                Assert.Equal(new[] { "P-1", "S-1" }, new[] { cell(1, "BillNo"), cell(2, "BillNo") });
                // Balance 0 to start, 12 after P-1, 12 − 4 = 8 after S-1, blank on the totals row
                // and 8 again on the closing row.
                Assert.Equal(new[] { "0", "12", "8", "", "8" }, Enumerable.Range(0, 5).Select(r => cell(r, "Balance")));
                Assert.Equal("12", cell(3, "Inward"));
                Assert.Equal("4", cell(3, "Outward"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Customer_outstanding_hands_each_bill_with_what_was_received_against_it_to_the_report()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId in (977601, 977602)");
            TestDb.Exec("delete from account_detail where AD_AccId = 977601");
            TestDb.Exec("delete from reference where R_Id in (977611, 977612)");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_DeleteFlag) values (977601, 'Shah Stores', 0, 'F'), (977602, 'Direct', 0, 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CreditDays) values (977601, 'Surat', 30)");
            // Receipt 977612 points at bill 977611 through R_RefId with R_RefType I, which is how
            // the 1500 is set against the 5000 bill.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_AgentId, R_No, R_Type, R_Date, R_Amt, R_Sign, R_Clear, R_RefId, R_RefType) values " +
                "(977611, 977601, 977602, '12', 'I', '2024-05-10', 5000, 'D', 'F', 0, ''), " +
                "(977612, 977601, 977602, '3', 'RCPT', '2024-06-01', 1500, 'C', 'F', 977611, 'I')");

            var form = new ABM_6.Reports.MISAccount.frmMISOutstandingReports();
            form.Show();
            // Activated runs before the radio button is chosen and print is clicked, so printing
            // works from the form as it has loaded.
            FormsDriver.Click(form, "frmMISOutstandingReports_Activated");
            FormsDriver.Get<RadioButton>(form, "rdCustomerOutstanding").Checked = true;
            FormsDriver.Click(form, "btnPrint_Click");
            // Single needs exactly one rptViewer open; a viewer left by another test makes it
            // throw before the try block, and this form then stays open.
            var viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Single();
            try
            {
                // The bills reach the report as the DataTable named StrQuery among the tables
                // bound to the viewer's grids.
                System.Data.DataTable bills = Tables(viewer).Single(t => t.TableName == "StrQuery");
                System.Data.DataRow bill = bills.Rows.Cast<System.Data.DataRow>().Single(r => Convert.ToInt64(r["Id"]) == 977611);
                Assert.Equal(5000m, Convert.ToDecimal(bill["Amount"]));
                // RcvdAmt holds the 1500 receipt linked to the bill, while Amount stays at the
                // full 5000.
                Assert.Equal(1500m, Convert.ToDecimal(bill["RcvdAmt"]));
                Assert.Equal("Shah Stores", bill["CustName"]);
            }
            finally
            {
                viewer.Close();
                form.Close();
            }
        }

        // The tables the report stand-in shows, one grid each.
        static System.Collections.Generic.List<System.Data.DataTable> Tables(Control control)
        {
            // Walks the control tree depth first: each DataGridView bound to a DataTable adds that
            // table, and then its children are searched too, so tables come out in the order their
            // grids are met.
            var tables = new System.Collections.Generic.List<System.Data.DataTable>();
            foreach (Control child in control.Controls)
            {
                DataGridView grid = child as DataGridView;
                if (grid != null && grid.DataSource is System.Data.DataTable)
                    tables.Add((System.Data.DataTable)grid.DataSource);
                // The recursion runs for every child, grid or not, so grids nested in panels or
                // tab pages at any depth are found.
                tables.AddRange(Tables(child));
            }
            return tables;
        }
    }
}
