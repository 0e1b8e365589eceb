/*
 * Runs report screens end to end against a shared test database. xUnit builds a new instance for
 * each test, so each test starts in the constructor: it opens the company, clears every row whose
 * id falls in 680000–689999, and seeds a liability group with two ledgers and an item group with
 * two items. Dispose clears the same range after the test. Each test adds its own vouchers, stock,
 * bills or references in that range and opens the main window through Mdi. It reaches a screen
 * through a menu handler or Menu_Form, sets the controls and runs the filter or print handler. It
 * then reads the grid, the table a report viewer shows, or the rpt_ table filled for this
 * machine's MacId.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Report screens of the Reports, MIS Reports and Analysis menus audited, each
    /// opened as its menu item opens it and checked against the figures of rows entered for it.
    /// </summary>
    public class ReportsLedgersFinalAccountsFormsTests : IDisposable
    {
        // Liabilities group (type L, credit side), its creditors sub-group and two ledgers.
        const long Top = 680001, Creditors = 680002, Supplier = 680011, Advance = 680012;
        // An item group and two of its items.
        const long Shirts = 680301, Linen = 680302, Cotton = 680303;

        /// <summary>
        /// Runs once, before the first instance is built, so MessageBoxes.CloseAll is called a
        /// single time for every test here rather than once per test.
        /// </summary>
        static ReportsLedgersFinalAccountsFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// Seeding happens per test: xUnit constructs a fresh instance for each Fact and calls
        /// Dispose after it.
        /// </summary>
        public ReportsLedgersFinalAccountsFormsTests()
        {
            // The P&L and last balance sheet tests switch the year with Set_Company and call this
            // again at their end, so each test starts from the company as opened here.
            FormsDriver.Open_Company();
            // Clears anything in the 680000–689999 range that an interrupted earlier run left
            // behind, so the inserts below do not meet rows with the same ids.
            Dispose();
            // Seeds Top (group, level 0) and Creditors (group under Top, level 1), with two
            // ledgers under Creditors at level 2. Shah closes at 1500 C from an opening of 1000 C.
            // Mehta closes at 400 D although the group's type L sits on the credit side, which
            // makes Mehta the negative ledger. @p0..@p3 bind in order to the four ids after the
            // SQL.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_AccType, AM_GrpNo, AM_Level, AM_Closing, AM_ClosingSign, AM_Opening, AM_OpeningSign, AM_UpOpening, AM_DeleteFlag) values " +
                "(@p0, 'Liabilities S11', 'G', 'L', 0, 0, 0, 'C', 0, 'C', 'F', 'F'), (@p1, 'S11 Creditors', 'G', 'L', @p0, 1, 0, 'C', 0, 'C', 'F', 'F'), " +
                "(@p2, 'S11 Shah Supply', 'A', 'L', @p1, 2, 1500, 'C', 1000, 'C', 'F', 'F'), (@p3, 'S11 Mehta Advance', 'A', 'L', @p1, 2, 400, 'D', 0, 'D', 'F', 'F')", Top, Creditors, Supplier, Advance);
            // Both ledgers get Surat as their city; the sale register test filters on that city.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, 'Surat')", Supplier, Advance);
            // The group row has flag G and an empty item code. The two items carry flag I, point
            // at it through IM_GrpNo and start with zero opening.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_Opening, IM_DeleteFlag) values " +
                "(@p0, '', 'S11 Shirts', 'G', 0, 0, 'F'), (@p1, 'S11L', 'S11 Linen Shirt', 'I', @p0, 0, 'F'), (@p2, 'S11C', 'S11 Cotton Shirt', 'I', @p0, 0, 'F')", Shirts, Linen, Cotton);
        }

        /// <summary>
        /// Called by the constructor as well as by xUnit after each test, so the delete statements
        /// must succeed on an empty range.
        /// </summary>
        public void Dispose()
        {
            TestDb.Exec("delete from vouchers where V_Id between 680000 and 689999");
            TestDb.Exec("delete from reference where R_Id between 680000 and 689999");
            TestDb.Exec("delete from invoice_master where IM_Id between 680000 and 689999");
            TestDb.Exec("delete from invoice_transaction where IT_Id between 680000 and 689999");
            TestDb.Exec("delete from purchase_master where IM_Id between 680000 and 689999");
            // Each entry is a table and its id column, split on '|'. For example,
            // "challan_master|IM_Id" becomes "delete from challan_master where IM_Id between
            // 680000 and 689999".
            foreach (var t in new[] { "purchasechallan_master|IM_Id", "purchasechallan_transaction|IT_Id", "purchasechallan_transaction1|IT_Id", "challan_master|IM_Id", "branch_master|BM_AccId" })
                TestDb.Exec("delete from " + t.Split('|')[0] + " where " + t.Split('|')[1] + " between 680000 and 689999");
            // setting_finalacc, items_balance and account_balance are matched on the group, item
            // or account id they carry rather than on a row id of their own.
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 680000 and 689999");
            TestDb.Exec("delete from stock_master where S_Id between 680000 and 689999");
            TestDb.Exec("delete from items_balance where IB_AccId between 680000 and 689999");
            TestDb.Exec("delete from items where IM_ItemId between 680000 and 689999");
            TestDb.Exec("delete from account_balance where AB_AccId between 680000 and 689999");
            TestDb.Exec("delete from account_detail where AD_AccId between 680000 and 689999");
            // Account rows go last, after every table here whose rows name an account id.
            TestDb.Exec("delete from account_master where AM_AccId between 680000 and 689999");
        }

        /// <summary>
        /// Writes one journal line for account acc, with amt on the side given by sign, 'C' or 'D'.
        /// The serial, machine, record and voucher number J-1 are fixed, so lines differ only by
        /// id, account, date, amount and year. year defaults to 2024-2025, and the P&amp;L test
        /// passes its own.
        /// </summary>
        static void Voucher(long id, long acc, string date, double amt, string sign, string year = "2024-2025")
        {
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_MacId, V_RecId, V_UserId, V_Date, V_Amt, V_Sign, V_Type, V_VchNo, V_VoucherNo, V_Year) values " +
                "(@p0, @p1, 'JRNL', 1, 0, 0, 0, @p2, @p3, @p4, 'Journal', 1, 'J-1', @p5)", id, acc, date, amt, sign, year);
        }

        /// <summary>
        /// Records a stock movement of qty for item on date, always against Supplier, in godown
        /// Main and year 2024-2025. '+' adds to stock and '-' takes from it, as the item ledger's
        /// balances 20, 30 and 22 show. type is the voucher kind, P or I, and bill is the bill
        /// number the ledger lists.
        /// </summary>
        static void Stock(long id, long item, DateTime date, double qty, string sign, string type, string bill)
        {
            TestDb.Exec("insert into stock_master (S_Id, S_SrNo, S_MacId, S_RecId, S_ItemId, S_AccId, S_Date, S_Qty, S_QtySign, S_Year, S_VoucherType, S_BillNo, S_Godown, S_ColorIds) values " +
                "(@p0, 1, 0, 0, @p1, @p2, @p3, @p4, @p5, '2024-2025', @p6, @p7, 'Main', '0')", id, item, Supplier, date, qty, sign, type, bill);
            // The size-wise quantities a saved stock row carries.
            TestDb.Exec("update stock_master set S_XS = 0, S_S = 0, S_M = 0, S_L = 0, S_XL = 0, S_2XL = 0, S_3XL = 0, S_4XL = 0, S_5XL = 0, S_6XL = 0, S_7XL = 0, S_8XL = 0, S_9XL = 0, S_10XL = 0 where S_Id = @p0", id);
        }

        // The screen a menu item whose handler needs Form.ActiveForm (a window manager) opens:
        // the class its menu row names, in the handler's namespace.
        static Form Menu_Form(mdi1ABM6 mdi, string menu, string ns)
        {
            // Finds the dtMenu row whose M_Name equals menu, prefixes its M_Form class name with
            // ns, and builds that type from the application's assembly. With no matching row, the
            // [0] index throws. With an unknown class name, GetType returns null and
            // CreateInstance throws.
            Form form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetType(ns + Program.dtMenu.Select("M_Name = '" + menu + "'")[0]["M_Form"]));
            // Made an MDI child of the main window, the same as the screens opened by menu
            // handlers.
            form.MdiParent = mdi;
            form.Show();
            // Processes the window messages queued by Show before the caller reads the form's
            // controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Builds and shows the main window that each test opens its screens in; callers dispose it
        /// in their finally block.
        /// </summary>
        static mdi1ABM6 Mdi()
        {
            var mdi = new mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            // The result is dropped, so any text raised while the main window opens is not counted
            // by the test's later No_Message check.
            FormsDriver.Said();
            return mdi;
        }

        /// <summary>
        /// Fails the test when FormsDriver.Said returns any text, and uses that text as the failure
        /// message; only an empty string passes.
        /// </summary>
        static void No_Message()
        {
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        /// <summary>
        /// Gives the text of one cell per grid row, top to bottom, read by column index. A null or
        /// DBNull value comes back as an empty string, which is how the blank name of a total row
        /// is matched.
        /// </summary>
        static string[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>
        /// Mehta's closing of 400 D sits on the debit side of a credit-type group, while Shah's
        /// 1500 C matches its group. So Mehta is the only ledger the screen should list.
        /// </summary>
        [Fact]
        public void Negative_ledger_lists_the_ledgers_whose_closing_is_on_the_other_side_of_their_group_with_the_total()
        {
            var mdi = Mdi();
            try
            {
                // The handler is invoked by name; the screen it opens must be the main window's
                // only child.
                FormsDriver.Click(mdi, "mnuReportsNegativeLedger_Click");
                var form = Assert.IsType<ABM_6.Reports.FinalAccounts.frmNagativeLedger>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Top);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbSubGroup"), Creditors);
                // No filter button is pressed: the grid is read right after the two combos are
                // picked.
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The ledger is listed against each top group of its type whose sign differs (a new
                // company's Liabilities head too), then the total row.
                var names = Column(grid, 3).ToList();
                // The last row is the total, with no ledger name in column 3.
                Assert.Equal("", names.Last());
                Assert.All(names.Take(names.Count - 1), n => Assert.Equal("S11 Mehta Advance", n));
                // Column 10 of the first listed row holds Mehta's closing of 400.
                Assert.Equal("400", Column(grid, 10).First());
                Assert.Equal("Total", grid[4, names.Count - 1].Value);
                // Print hands every listed ledger, by name, to the report.
                FormsDriver.Click(form, "btnPrint_Click");
                // Print opens customer report viewers; they are closed here so none stays open
                // past the check.
                foreach (Form viewer in Application.OpenForms.OfType<ABM_6.Reports.Master.rptViewerCustomer>().ToList()) viewer.Close();
                // Print writes rpt_ledger rows under this machine's MacId. Joined in L_Id order,
                // their names must equal the grid's ledger names in grid order, without the total
                // row.
                Assert.Equal(string.Join(",", names.Take(names.Count - 1)), Convert.ToString(TestDb.Scalar("select group_concat(L_AccName order by L_Id) from rpt_ledger where L_MacId = @p0", Program.oGlobal.MacId)));
            }
            finally
            {
                mdi.Dispose();
                // Cleared after the window is disposed, so no later test reaches the disposed
                // screen through this static field.
                Program.frmZNagativeLedger = null;
            }
        }

        /// <summary>
        /// Shah gets vouchers before, inside and after the period of 1 May to 30 June. The April
        /// credit must fold into the opening, and the July credit of 50 must not appear at all.
        /// </summary>
        [Fact]
        public void Group_summary_shows_each_ledger_opening_at_the_period_start_its_debits_credits_and_closing()
        {
            Voucher(680101, Supplier, "2024-04-15", 200, "C");
            Voucher(680102, Supplier, "2024-05-10", 300, "D");
            Voucher(680103, Supplier, "2024-06-10", 800, "C");
            Voucher(680104, Supplier, "2024-07-10", 50, "C");
            var mdi = Mdi();
            try
            {
                var form = Menu_Form(mdi, "mnuReportsGroupSummary", "ABM_6.Reports.FinalAccounts.");
                Assert.IsType<ABM_6.Reports.FinalAccounts.frmGroupSummry>(form);
                // The form's Activated handler is invoked by name before either combo is picked.
                FormsDriver.Click(form, "frmGroupSummry_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Top);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbSubGroup"), Creditors);
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                // Period is set to DATEWISE before the two dates, as in every test here.
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 5, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                // Drops anything reported while the controls were set, so No_Message below judges
                // only the filter.
                FormsDriver.Said();
                FormsDriver.Click(form, "btnFilter_Click");
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Shah's row is found by name in column 3. Columns 7 to 10 then hold the opening,
                // debit, credit and closing.
                int row = Array.IndexOf(Column(grid, 3), "S11 Shah Supply");
                // Opening 1000 C and the April credit 200; May's debit 300, June's credit 800.
                Assert.Equal(new[] { "1200  C", "300", "800", "1700  C" }, new[] { 7, 8, 9, 10 }.Select(c => Convert.ToString(grid[c, row].Value)));
                // The total row is last. Shah's closing is 1200 − 300 + 800 = 1700 C, and the
                // totals equal Shah's figures alone, so Mehta adds nothing to them.
                int last = grid.Rows.Count - 1;
                Assert.Equal("Total", grid[4, last].Value);
                Assert.Equal(new[] { "300", "800", "1700  C" }, new[] { 8, 9, 10 }.Select(c => Convert.ToString(grid[c, last].Value)));
            }
            finally
            {
                mdi.Dispose();
            }
        }

        /// <summary>
        /// Both ledgers get a debit and a credit inside the period, so each has a row, and the two
        /// orderings disagree.
        /// </summary>
        [Fact]
        public void Group_summary_sorted_by_credit_lists_the_smaller_credit_first()
        {
            Voucher(680111, Supplier, "2024-05-10", 300, "D");
            Voucher(680112, Supplier, "2024-06-10", 800, "C");
            Voucher(680113, Advance, "2024-05-12", 500, "D");
            Voucher(680114, Advance, "2024-06-12", 100, "C");
            var mdi = Mdi();
            try
            {
                var form = Menu_Form(mdi, "mnuReportsGroupSummary", "ABM_6.Reports.FinalAccounts.");
                FormsDriver.Click(form, "frmGroupSummry_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Top);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbSubGroup"), Creditors);
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 5, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                FormsDriver.Click(form, "btnFilter_Click");
                // The sort combo is used only after the filter has filled the grid.
                var sortBy = FormsDriver.Get<ComboBox>(form, "cmbsortby");
                FormsDriver.Said();
                // Setting SelectedIndex raises the combo's SelectedIndexChanged, after which the
                // grid's order is read. If "CreditAmt" were not an item, IndexOf would return −1
                // and clear the selection.
                sortBy.SelectedIndex = sortBy.Items.IndexOf("CreditAmt");
                No_Message();
                var names = Column(FormsDriver.Get<DataGridView>(form, "dataGridView1"), 3);
                // Mehta's credit 100 comes before Shah's 800 (their debits, 500 and 300, go the other way).
                Assert.True(Array.IndexOf(names, "S11 Mehta Advance") < Array.IndexOf(names, "S11 Shah Supply"), string.Join(",", names));
            }
            finally
            {
                mdi.Dispose();
            }
        }

        /// <summary>
        /// Linen moves in April (before the period), twice in May (inside 1–31 May) and in July
        /// (after). That gives an opening of 20, then +10 to 30, then −8 to 22, and a closing of
        /// 22.
        /// </summary>
        [Fact]
        public void Item_ledger_shows_the_opening_at_the_period_start_each_movement_with_its_balance_and_the_closing()
        {
            Stock(680401, Linen, new DateTime(2024, 4, 10), 20, "+", "P", "P-1");
            Stock(680402, Linen, new DateTime(2024, 5, 5), 10, "+", "P", "P-2");
            Stock(680403, Linen, new DateTime(2024, 5, 20), 8, "-", "I", "S-1");
            Stock(680404, Linen, new DateTime(2024, 7, 1), 3, "-", "I", "S-2");
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "itemLedgerToolStripMenuItem_Click");
                var form = Assert.IsType<ABM_6.Reports.Ledger.frmItemLedgerReport1>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmItemLedgerReport1_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 5, 1);
                period.ToDate = new DateTime(2024, 5, 31);
                // The item is chosen by setting the list's SelId to Linen's id, cast to int.
                FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem").SelId = (int)Linen;
                FormsDriver.Said();
                FormsDriver.Click(form, "btnfilter_Click");
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Row 0 is the opening row: its label is in column 4 and its balance of 20, from
                // April's inward, is in column 15.
                Assert.Equal("--OpeningBalance--", grid[4, 0].Value);
                Assert.Equal("20", Convert.ToString(grid[15, 0].Value));
                var bills = Column(grid, 7);
                // Column 7 holds bill numbers. P-2 must come after the opening row, and S-1 after
                // P-2.
                int p2 = Array.IndexOf(bills, "P-2"), s1 = Array.IndexOf(bills, "S-1");
                Assert.True(p2 > 0 && s1 > p2);
                // Columns 8, 12, 13 and 15 hold the kind, inward, outward and running balance. P-2
                // gives 20 + 10 = 30, and S-1 gives 30 − 8 = 22.
                Assert.Equal(new[] { "Purchase", "10", "0", "30" }, new[] { 8, 12, 13, 15 }.Select(c => Convert.ToString(grid[c, p2].Value)));
                Assert.Equal(new[] { "Sales", "0", "8", "22" }, new[] { 8, 12, 13, 15 }.Select(c => Convert.ToString(grid[c, s1].Value)));
                // The July sale S-2 falls after 31 May and must be absent.
                Assert.DoesNotContain("S-2", bills);
                // The closing row is found by its label; its quantity is read from column 13.
                int closing = Array.IndexOf(Column(grid, 4), "--ClosingBalance--");
                Assert.Equal("22", Convert.ToString(grid[13, closing].Value));

                // Print with the balance hands each movement with its running balance.
                FormsDriver.Get<ComboBox>(form, "cmbPrintList").Text = "Ledger  With BalQty";
                FormsDriver.Click(form, "btnPrint_Click");
                No_Message();
                // Print fills rpt_itemledger for this MacId. The pattern '_-_' keeps
                // three-character bill numbers such as P-2 and S-1 and leaves out rows numbered
                // otherwise. Each row is then joined with its balance in L_Id order.
                Assert.Equal("P-2 30|S-1 22", Convert.ToString(TestDb.Scalar("select group_concat(concat_ws(' ', L_VchNo, L_BalQty) order by L_Id separator '|') from rpt_itemledger where L_MacId = @p0 and L_VchNo like '_-_'", Program.oGlobal.MacId)));
            }
            finally
            {
                // Viewers opened by Print are closed before the main window is disposed.
                foreach (Form f in Application.OpenForms.OfType<ABM_6.Reports.Master.rptViewerCustomer>().ToList())
                    f.Close();
                mdi.Dispose();
                Program.frmZitemLedger = null;
            }
        }

        /// <summary>
        /// Closings come from items_balance: Linen 12 and Cotton 7. Ages come from inward dates
        /// counted back from today. Linen's last inward is 10 days old and Cotton's is 45 days old.
        /// Cotton's older 2 received 100 days ago are not placed in a later band.
        /// </summary>
        [Fact]
        public void Stock_aging_puts_each_item_closing_under_the_age_of_its_last_inward_and_totals_them()
        {
            TestDb.Exec("insert into items_balance (IB_AccId, IB_Opening, IB_Closing, IB_Year) values (@p0, 0, 12, '2024-2025'), (@p1, 0, 7, '2024-2025')", Linen, Cotton);
            Stock(680411, Linen, DateTime.Today.AddDays(-10), 12, "+", "P", "P-1");
            Stock(680412, Cotton, DateTime.Today.AddDays(-100), 2, "+", "P", "P-1");
            Stock(680413, Cotton, DateTime.Today.AddDays(-45), 5, "+", "P", "P-2");
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "mnustockagingreport_Click");
                var form = Assert.IsType<ABM_6.Reports.FinalAccounts.frmStockAgingReport>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmStockAgingReport_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Shirts);
                FormsDriver.Said();
                FormsDriver.Click(form, "btnFilter_Click");
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The inner order by name does not survive the balance join: rows are found by name.
                Func<string, string[]> row = name => { var r = grid.Rows.Cast<DataGridViewRow>().Single(x => Convert.ToString(x.Cells["IM_ItemName"].Value) == name); return new[] { "cols1", "cols2", "cols3", "cols4", "Total" }.Select(c => Convert.ToString(r.Cells[c].Value)).ToArray(); };
                // Two item rows plus the total row.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new[] { "12", "", "", "", "12" }, row("S11 Linen Shirt"));
                Assert.Equal(new[] { "", "7", "", "", "7" }, row("S11 Cotton Shirt"));
                // Bands with no quantity read 0 in the total row but stay empty in item rows.
                // Total sums 12 + 7 = 19.
                Assert.Equal(new[] { "12", "7", "0", "0", "19" }, row("Total"));
            }
            finally
            {
                mdi.Dispose();
                Program.frmZStockAgingReport = null;
            }
        }

        /// <summary>Stock Aging Report, opened from its menu item, is headed with that item's name.</summary>
        [Fact]
        public void Stock_aging_report_is_headed_with_its_own_name()
        {
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "mnustockagingreport_Click");
                var form = Assert.Single(mdi.MdiChildren);
                // Trim drops any padding around the header text before comparing it with the menu
                // item's Text.
                Assert.Equal(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnustockagingreport").Text, FormsDriver.Get<Label>(form, "lblHeader").Text.Trim());
            }
            finally
            {
                mdi.Dispose();
                Program.frmZStockAgingReport = null;
            }
        }

        /// <summary>
        /// Purchase (6000 D) and Sales (10000 C) are trading groups (TAFlag 1), giving a gross
        /// profit of 4000. Rent (1500 D) and Commission (500 C) are profit and loss groups (PLFlag
        /// 1). Net profit is 4000 + 500 − 1500 = 3000, and the total is 1500 + 3000 = 4500, which
        /// matches 4000 + 500.
        /// </summary>
        [Fact]
        public void Profit_and_loss_adds_the_indirect_incomes_to_the_gross_profit_less_the_indirect_expenses()
        {
            // A year of its own, so that the groups and balances other tests leave stay out.
            Program.Set_Company(TestDb.Name, "2038-2039");
            // Each setting row's T_GrpId is the group that the account rows below point at through
            // AM_GrpNo.
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TAFlag, T_TASeq, T_PLFlag, T_PLSeq, T_DeleteFlag) values " +
                "(680501, 680501, 'Purchase Accounts', 'Purchase Accounts', 'E', 0, 'T', 'T', 'T', 1, 1, 0, 0, 'F'), (680502, 680502, 'Sales Accounts', 'Sales Accounts', 'I', 0, 'T', 'T', 'T', 1, 2, 0, 0, 'F'), " +
                "(680503, 680503, 'Indirect Expenses', 'Indirect Expenses', 'E', 0, 'T', 'T', 'T', 0, 0, 1, 1, 'F'), (680504, 680504, 'Indirect Incomes', 'Indirect Incomes', 'I', 0, 'T', 'T', 'T', 0, 0, 1, 2, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_AccType, AM_Level, AM_DeleteFlag) values " +
                "(680511, 'S11 Purchases', 680501, 'A', 'E', 1, 'F'), (680512, 'S11 Sales', 680502, 'A', 'I', 1, 'F'), (680513, 'S11 Rent', 680503, 'A', 'E', 1, 'F'), (680514, 'S11 Commission', 680504, 'A', 'I', 1, 'F')");
            // Zero openings for the year, so only the four vouchers move the figures.
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (680511, 0, 'D', '2038-2039'), (680512, 0, 'C', '2038-2039'), (680513, 0, 'D', '2038-2039'), (680514, 0, 'C', '2038-2039')");
            Voucher(680521, 680511, "2038-06-05", 6000, "D", "2038-2039");
            Voucher(680522, 680512, "2038-06-10", 10000, "C", "2038-2039");
            Voucher(680523, 680513, "2038-07-01", 1500, "D", "2038-2039");
            Voucher(680524, 680514, "2038-08-01", 500, "C", "2038-2039");
            var mdi = Mdi();
            try
            {
                // The grid is read straight after the screen opens; no filter is clicked.
                var form = Menu_Form(mdi, "mnuReportsFinalAccountingProfitandloss", "ABM_6.Reports.FinalAccounts.");
                Assert.IsType<ABM_6.Reports.FinalAccounts.frmProfitLoss>(form);
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Finds the row whose cell in the label column equals label and returns that row's
                // cell in the value column. A missing label gives index −1, and the grid indexer
                // throws.
                Func<string, int, int, string> next = (label, column, value) => Convert.ToString(grid[value, Array.IndexOf(Column(grid, column), label)].Value);
                // Column 12 of the first row is the gross profit of 10000 − 6000, on the income
                // side in the same column as Commission's amount.
                Assert.Equal("4000", Convert.ToString(grid[12, 0].Value));
                // Expenses use label column 1 and value column 4; incomes use label column 9 and
                // value column 12. A debit amount has one space before D, and a credit two before
                // C.
                Assert.Equal("1500 D", next("S11 Rent", 1, 4));
                Assert.Equal("500  C", next("S11 Commission", 9, 12));
                Assert.Equal("3000", next("NET PROFIT", 1, 4));
                Assert.Equal("4500", next("---TOTAL AMOUNT---", 1, 4));
            }
            finally
            {
                mdi.Dispose();
                Program.frmZProfitLoss = null;
                // Reopens the company as the constructor does, undoing the Set_Company above.
                FormsDriver.Open_Company();
            }
        }

        /// <summary>
        /// Only opening balances, no vouchers. Debtors holds Joshi 700 D and Patel 300 D, 1000 in
        /// all. Capital holds Owner 1000 C.
        /// </summary>
        [Fact]
        public void Last_balance_sheet_shows_each_group_with_the_ledgers_that_carry_its_opening()
        {
            Program.Set_Company(TestDb.Name, "2039-2040");
            TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_BLFlag, T_BLSeq, T_DeleteFlag) values " +
                "(680601, 680601, 'S11 Debtors', 'S11 Debtors', 'A', 1, 'T', 'T', 'T', 1, 1, 'F'), (680602, 680602, 'S11 Capital', 'S11 Capital', 'L', 1, 'T', 'T', 'T', 1, 2, 'F')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_AccType, AM_Level, AM_DeleteFlag) values " +
                "(680611, 'S11 Joshi', 680601, 'A', 'A', 1, 'F'), (680612, 'S11 Patel', 680601, 'A', 'A', 1, 'F'), (680613, 'S11 Owner', 680602, 'A', 'L', 1, 'F')");
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Year) values (680611, 700, 'D', '2039-2040'), (680612, 300, 'D', '2039-2040'), (680613, 1000, 'C', '2039-2040')");
            var mdi = Mdi();
            try
            {
                var form = Menu_Form(mdi, "mnulastBalanceSheet", "ABM_6.Reports.FinalAccounts.");
                Assert.IsType<ABM_6.Reports.FinalAccounts.frmLastBalanceSheet>(form);
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Assets are on the left: the group and then its ledgers in column 1, trimmed of
                // padding. The group total is in column 4 of its row, and ledger amounts are in
                // column 3 with three spaces before the side.
                Assert.Equal(new[] { "S11 Debtors", "S11 Joshi", "S11 Patel" }, Column(grid, 1).Take(3).Select(t => t.Trim()));
                Assert.Equal(new[] { "1000", "700   D", "300   D" }, new[] { grid[4, 0].Value, grid[3, 1].Value, grid[3, 2].Value }.Select(Convert.ToString));
                // Liabilities are on the right: names in column 7, the group total in column 10,
                // and ledger amounts in column 9.
                Assert.Equal(new[] { "S11 Capital", "S11 Owner" }, Column(grid, 7).Take(2).Select(t => t.Trim()));
                Assert.Equal(new[] { "1000", "1000   C" }, new[] { grid[10, 0].Value, grid[9, 1].Value }.Select(Convert.ToString));
            }
            finally
            {
                mdi.Dispose();
                Program.frmZBalanceSheetLastYear = null;
                FormsDriver.Open_Company();
            }
        }

        /// <summary>
        /// The customer is placed in Program.oGlobal.GrpCustomer with a closing of 550 D, which is
        /// (100 − 50) + 200 + 300.
        /// </summary>
        [Fact]
        public void Ageing_analysis_spreads_each_pending_bill_over_the_age_bands_of_the_settings()
        {
            const long Cust = 680701;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S11 Desai Stores', @p1, 'A', 'F')", Cust, Program.oGlobal.GrpCustomer);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign, AB_Year) values (@p0, 0, 'D', 550, 'D', '2024-2025')", Cust);
            // Bills 10, 45 and 120 days old on 30/09/2024; 50 received against the first.
            int n = 0;
            // C# evaluates arguments left to right, so 680711 + n uses n before ++n raises it.
            // That gives ids 680711–680713, invoice numbers 1–3 and S11-1 to S11-3. The receipt
            // below names 680711, the 100 bill of 20 September.
            foreach (var bill in new[] { new { Date = "2024-09-20", Amt = 100 }, new { Date = "2024-08-16", Amt = 200 }, new { Date = "2024-06-02", Amt = 300 } })
                TestDb.Exec("insert into invoice_master (IM_Id, IM_InvNo, IM_InvoiceNo, IM_Date, IM_CustId, IM_BillAmt, IM_GrAmt, IM_NetAmt, IM_PymtDays, IM_Prefix, IM_Year) values (@p0, @p1, @p2, @p3, @p4, @p5, 0, 0, 0, 'GST', '2024-2025')",
                    680711 + n, ++n, "S11-" + n, bill.Date, Cust, bill.Amt);
            // An 'I' reference of 600 dated with the oldest bill, and an RCPT of 50 against bill
            // 680711. Both are left uncleared.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Type, R_RefType, R_RefId, R_Amt, R_Date, R_Clear) values (680721, @p0, 'I', '', 0, 600, '2024-06-02', 'F'), (680722, @p0, 'RCPT', 'I', 680711, 50, '2024-09-25', 'F')", Cust);
            // Writes six keys under the AgeingDays section of the company ini; the finally block
            // deletes the same keys.
            foreach (var band in new[] { "T1=30", "T2=60", "T3=90", "F2=31", "F3=61", "F4=91" })
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "AgeingDays", band.Split('=')[0], band.Split('=')[1]);
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "mnuageinganalysis_Click");
                var form = Assert.IsType<ABM_6.Reports.MIS.frmAgeingAnalysis>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmAgeingAnalysis_Activated");
                // Customer ageing by bill date, for this one customer, up to 30 September 2024.
                FormsDriver.Get<RadioButton>(form, "rdCustAgingAnalisys").Checked = true;
                FormsDriver.Get<RadioButton>(form, "rdbilldate").Checked = true;
                FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod").ToDate = new DateTime(2024, 9, 30);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustParty").SelId = (int)Cust;
                FormsDriver.Said();
                // The figures come from Print, which must open an rptViewer and fill rpt_invoice
                // for this MacId.
                FormsDriver.Click(form, "btnPrint_Click");
                No_Message();
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ABM_6.Reports.Master.rptViewer);
                // Five charge columns of the customer's row: 50 (the 100 bill less the receipt, 10
                // days old) in the first band, and 200 (45 days) in the second. The third band is
                // empty, 300 (120 days) is in the fourth, and the total column holds 550.
                var bands = TestDb.Scalar("select concat_ws(' ', IM_Chrg1Amt, IM_Chrg2Amt, IM_Chrg3Amt, IM_Chrg4Amt, IM_Chrg9Amt) from rpt_invoice where IM_MacId = @p0 and IM_CustId = @p1", Program.oGlobal.MacId, Cust);
                Assert.Equal("50.000 200.000 0.000 300.000 550.000", Convert.ToString(bands));
            }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewer).ToList())
                    f.Close();
                mdi.Dispose();
                Program.frmAgeingAnalysis = null;
                foreach (var band in new[] { "T1", "T2", "T3", "F2", "F3", "F4" })
                    ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "AgeingDays", band);
            }
        }

        // The tables the report stand-in shows, one grid each.
        static System.Collections.Generic.List<DataTable> Tables(Control control)
        {
            // Walks the control tree depth first. A grid bound to a DataTable adds that table, and
            // every control's children are searched too, so tables come in control order with a
            // parent's before its descendants'. Grids bound to anything else are skipped.
            var tables = new System.Collections.Generic.List<DataTable>();
            foreach (Control child in control.Controls)
            {
                DataGridView grid = child as DataGridView;
                if (grid != null && grid.DataSource is DataTable)
                    tables.Add((DataTable)grid.DataSource);
                tables.AddRange(Tables(child));
            }
            return tables;
        }

        /// <summary>
        /// Four bills, each with a second line of 1 piece: two in June (4 + 1 = 5 and 6 + 1 = 7), a
        /// June bill with suffix SR, and one in July. Only the first two must reach the report.
        /// </summary>
        [Fact]
        public void Sale_register_hands_the_customer_bills_of_the_period_with_their_pieces_to_the_report()
        {
            const long Cust = 680801, Sales = 680802;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S11 Rana Textiles', 0, 'A', 'F'), (@p1, 'S11 Sales', 0, 'A', 'F')", Cust, Sales);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            int n = 0;
            foreach (var bill in new[] { new { Date = "2024-06-05", Suffix = "", Pcs = 4 }, new { Date = "2024-06-25", Suffix = "", Pcs = 6 }, new { Date = "2024-06-28", Suffix = "SR", Pcs = 1 }, new { Date = "2024-07-02", Suffix = "", Pcs = 9 } })
            {
                // id is taken before ++n, so the bills are 680811–680814 and numbered S11-1 to
                // S11-4.
                long id = 680811 + n;
                TestDb.Exec("insert into invoice_master (IM_Id, IM_InvNo, IM_InvoiceNo, IM_Date, IM_CustId, IM_SalesAccId, IM_AgentId, IM_BillAmt, IM_Prefix, IM_Suffix, IM_Year) values (@p0, @p1, @p2, @p3, @p4, @p5, 0, 1000, 'S', @p6, '2024-2025')",
                    id, ++n, "S11-" + n, bill.Date, Cust, Sales, bill.Suffix);
                // Two lines under the same IT_Id; the report's Pcs for the bill is their sum.
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_Pcs, IT_Mtrs) values (@p0, 1, @p1, 0), (@p0, 2, 1, 0)", id, bill.Pcs);
            }
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "mnuMISsalepurchaseregister_Click");
                var form = Assert.IsType<ABM_6.Reports.MISAccount.frmMISSalePurchaseRegister>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmMISSalePurchaseRegister_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustParty").SelId = (int)Cust;
                FormsDriver.Said();
                FormsDriver.Click(form, "btnPrint_Click");
                // The last open rptViewer is taken as the one this Print opened.
                var viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Last();
                No_Message();
                // The bills are in the table named StrQuery bound to the viewer's grid. Single
                // fails if there is no such table or more than one.
                DataTable bills = Tables(viewer).Single(t => t.TableName == "StrQuery");
                Assert.Equal(new[] { "S11-1 5", "S11-2 7" }, bills.Rows.Cast<DataRow>().Select(r => r["IM_InvoiceNo"] + " " + Convert.ToDecimal(r["Pcs"]).ToString("0")));

                // A city narrows the bills to the customers of that city.
                viewer.Close();
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Surat";
                FormsDriver.Click(form, "btnPrint_Click");
                viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Last();
                No_Message();
                // Rana's city is Surat, so both June bills remain.
                Assert.Equal(2, Tables(viewer).Single(t => t.TableName == "StrQuery").Rows.Count);
            }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewer).ToList())
                    f.Close();
                mdi.Dispose();
                Program.frmZMISsalepurchaseregister = null;
            }
        }

        /// <summary>
        /// Sales bills S11P of 1000 and 500, with 300 received on the first, leave 1200 to receive.
        /// The purchase bill S11Q of 400, with 100 paid, leaves 300 to pay. Pending income is 1200
        /// − 300 = 900.
        /// </summary>
        [Fact]
        public void Total_summary_shows_what_is_pending_on_the_bills_of_each_kind_and_the_pending_income()
        {
            const long Sales = 680901, Cust = 680902, Supp = 680903;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S11 Sales', 0, 'A', 'F'), (@p1, 'S11 Vora', 0, 'A', 'F'), (@p2, 'S11 Mills', 0, 'A', 'F')", Sales, Cust, Supp);
            // The prefix is what tells these bills apart in the grid's per-prefix rows.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Type, IM_Prefix, IM_Date, IM_CustId, IM_SalesAccId, IM_BillAmt, IM_Year) values (680911, 'I', 'S11P', '2025-03-17', @p0, @p1, 1000, '2024-2025'), (680912, 'I', 'S11P', '2025-03-17', @p0, @p1, 500, '2024-2025')", Cust, Sales);
            TestDb.Exec("insert into purchase_master (IM_Id, IM_Type, IM_Prefix, IM_Date, IM_CustId, IM_SalesAccId, IM_BillAmt, IM_Year) values (680921, 'P', 'S11Q', '2025-03-17', @p0, @p1, 400, '2024-2025')", Supp, Sales);
            // The bills' references, 300 received against the first sale and 100 paid for the purchase.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Type, R_RefType, R_RefId, R_Amt, R_Date, R_Year, R_Clear) values " +
                "(680911, @p0, 'I', '', 0, 1000, '2025-03-17', '2024-2025', 'F'), (680912, @p0, 'I', '', 0, 500, '2025-03-17', '2024-2025', 'F'), (680913, @p0, 'RCPT', 'I', 680911, 300, '2025-03-18', '2024-2025', 'F'), " +
                "(680921, @p1, 'P', '', 0, 400, '2025-03-17', '2024-2025', 'F'), (680922, @p1, 'PYMT', 'P', 680921, 100, '2025-03-18', '2024-2025', 'F')", Cust, Supp);
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "totalSummaryToolStripMenuItem_Click");
                var form = Assert.IsType<ABM_6.Reports.MISAccount.frmMISSalesPurchaseTotalsummary>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmSalesPurchasesummary_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amisysPeriodL1");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2025, 3, 17);
                period.ToDate = new DateTime(2025, 3, 17);
                FormsDriver.Said();
                FormsDriver.Click(form, "btnFilter_Click");
                No_Message();
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Finds the single row whose named column holds the text and reads its Pending
                // cell as a decimal. Single throws if that row is absent or appears twice.
                Func<string, string, decimal> pending = (column, text) => Convert.ToDecimal(grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == text).Cells["Pending"].Value);
                Assert.Equal(1200m, pending("IM_Prefix", "S11P"));
                Assert.Equal(300m, pending("IM_Prefix", "S11Q"));
                // The summary rows sit in the same grid as the per-prefix rows, found by their
                // label in SalesAccName.
                Assert.Equal(1200m, pending("SalesAccName", "Amount Receivable"));
                Assert.Equal(300m, pending("SalesAccName", "Amount Payable"));
                Assert.Equal(900m, pending("SalesAccName", "Total Pending Income"));
            }
            finally
            {
                mdi.Dispose();
            }
        }

        /// <summary>
        /// Two sales and one sales return with suffix SR. Both quantity columns are set to Qty, yet
        /// rate type P counts the line as pieces and M as metres.
        /// </summary>
        [Fact]
        public void Monthly_summary_hands_each_sale_of_the_year_in_the_order_of_its_month_with_its_pieces_and_metres()
        {
            const long Cust = 680951;
            int n = 0;
            foreach (var bill in new[] { new { Date = "2024-06-10", Suffix = "", Type = "P", Qty = 4 }, new { Date = "2025-01-15", Suffix = "", Type = "M", Qty = 12 }, new { Date = "2024-06-12", Suffix = "SR", Type = "P", Qty = 1 } })
            {
                // n++ takes n first, so the ids are 680961–680963.
                long id = 680961 + n++;
                TestDb.Exec("insert into invoice_master (IM_Id, IM_Date, IM_CustId, IM_BillAmt, IM_TotalAmt01, IM_GTaxable, IM_Prefix, IM_Suffix, IM_Year) values (@p0, @p1, @p2, 1000, 950, 900, 'S', @p3, '2024-2025')", id, bill.Date, Cust, bill.Suffix);
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_RateType, IT_Pcs, IT_Mtrs) values (@p0, 1, @p1, @p2, @p2)", id, bill.Type, bill.Qty);
            }
            var mdi = Mdi();
            try
            {
                FormsDriver.Click(mdi, "mnuSalesPurchaseMonthlySummary_Click");
                var form = Assert.IsType<ABM_6.Reports.Analysis.frmSalesPurchaseSummary>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmSalesPurchaseSummary_Activated");
                FormsDriver.Get<RadioButton>(form, "RdSales").Checked = true;
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Said();
                FormsDriver.Click(form, "btnPrint_Click");
                No_Message();
                var viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Last();
                // Keeps only ids whose hundreds part is 6809, that is 680900–680999, so rows from
                // other data drop out.
                var sales = Tables(viewer).Single(t => t.TableName == "StrQuery").Rows.Cast<DataRow>().Where(r => Convert.ToInt64(r["IM_Id"]) / 100 == 6809).ToList();
                // June is the third month of the year, January the tenth; the sales return stays out.
                Assert.Equal(new[] { "3 SALES 4 0", "10 SALES 0 12" }, sales.Select(r => r["SrNo"] + " " + r["SType"] + " " + Convert.ToDecimal(r["Pcs"]).ToString("0") + " " + Convert.ToDecimal(r["Mtrs"]).ToString("0")));
            }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewer).ToList())
                    f.Close();
                mdi.Dispose();
                Program.frmZSalesPurchaseSummary = null;
            }
        }

        /// <summary>
        /// Challans 11 and 12 are in June and 13 is in July. Memo M-1 of 10 June carries challans
        /// 11 and 12 and 200 of hamali marked Owner; memo M-2 of 2 July carries 13. For June, only
        /// M-1 should appear, once per challan, at 5000 + 200 = 5200.
        /// </summary>
        [Fact]
        public void Lr_costing_report_lists_each_lr_of_the_memos_of_the_dates_with_the_memo_amount_and_owner_paid_hamali()
        {
            const long Cust = 681001, Branch = 681002;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S11 Truck Owner', 0, 'A', 'F')", Cust);
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (@p0, 'S11 Surat Branch')", Branch);
            TestDb.Exec("insert into challan_master (IM_Id, IM_InvNo, IM_Date, IM_vehicleType, IM_PackingCharges) values (681011, 11, '2024-06-08', 'Truck', 9), (681012, 12, '2024-06-09', 'Truck', 9), (681013, 13, '2024-07-01', 'Truck', 9)");
            TestDb.Exec("insert into purchasechallan_master (IM_Id, IM_InvNo, IM_InvoiceNo, IM_Date, IM_CustId, IM_SalesAccId, IM_BillAmt) values (681021, 1, 'M-1', '2024-06-10', @p0, @p1, 5000), (681022, 2, 'M-2', '2024-07-02', @p0, @p1, 800)", Cust, Branch);
            TestDb.Exec("insert into purchasechallan_transaction (IT_Id, IT_SrNo, IT_ChallanId) values (681021, 1, 681011), (681021, 2, 681012), (681022, 1, 681013)");
            TestDb.Exec("insert into purchasechallan_transaction1 (IT_Id, IT_Amount, IT_Remarks1) values (681021, 200, 'Owner')");
            var mdi = Mdi();
            try
            {
                // The menu item must be available before its handler is clicked.
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMISLRCostingReport2").Available);
                FormsDriver.Click(mdi, "mnuMISLRCostingReport2_Click");
                var form = Assert.IsType<ABM_6.Reports.MISTransport.frmMFCostingReport2>(Assert.Single(mdi.MdiChildren));
                // This screen uses two date pickers rather than a period control, and fills its
                // grid on btnShow_Click.
                FormsDriver.Get<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2024, 6, 1);
                FormsDriver.Get<DateTimePicker>(form, "dtpTo").Value = new DateTime(2024, 6, 30);
                FormsDriver.Said();
                FormsDriver.Click(form, "btnShow_Click");
                No_Message();
                // Reads the grid's bound DataTable and keeps ids 681000–681099.
                var rows = ((DataTable)FormsDriver.Get<DataGridView>(form, "dataGridView1").DataSource).Rows.Cast<DataRow>().Where(r => Convert.ToInt64(r["IM_Id"]) / 100 == 6810).ToList();
                // The memo's 5000 with the 200 hamali its owner pays, on each of its two LRs.
                Assert.Equal(new[] { "M-1 11 S11 Surat Branch 5200", "M-1 12 S11 Surat Branch 5200" }, rows.Select(r => r["IM_InvoiceNo"] + " " + r["LRNo"] + " " + r["SalesAcc"] + " " + Convert.ToDecimal(r["Amount"]).ToString("0")));
            }
            finally
            {
                mdi.Dispose();
            }
        }
    }
}
