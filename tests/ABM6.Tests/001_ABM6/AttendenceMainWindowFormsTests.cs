/*
 * Drives the attendance and transport WinForms screens against the test database. Each class's
 * constructor opens the company and resets the tables it uses to fixed rows, because xUnit builds
 * a new instance for every test. Each test then fills controls, fires handlers by name through
 * FormsDriver, and checks two things: the message text read with Said, and the stored rows read
 * with TestDb queries. Save_April_Sheet is the shared step that gives the sheet, list and report
 * tests saved attendance rows. The transport constructor points the global customer group, haste
 * and branch settings at the seeded ids before any form opens.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Attendence;
using ABM_6.Forms.Transaction;
using ABM_6.Reports.Master;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The attendance screens of the main window (Forms.Attendence) on the test database: year
    /// 2024 (yr_id 1), April (mn_id 4, 30 days) and May (mn_id 5, 31 days), and two employees,
    /// Asha on 30,000 and Bhavesh on 25,000 a month.
    /// </summary>
    public class AttendenceMainWindowFormsTests
    {
        /// <summary>
        /// This runs before every test, so each one starts from the same year, the same two months
        /// and the same two employees.
        /// </summary>
        public AttendenceMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            // Every row of these tables is removed, rpt_Emp included, so no report or attendance
            // row from an earlier test can reach a later assertion.
            foreach (string table in new[] { "employeedetail_master", "month_master", "year_master", "monthdetail_master", "attendencedetail_master", "rpt_Emp" })
                TestDb.Exec("delete from " + table);
            TestDb.Exec("insert into year_master (yr_id, yr_year) values (1, 2024)");
            // These day counts drive the derived values: a month's total days minus its holidays
            // gives the working days that pay is divided by.
            TestDb.Exec("insert into month_master (mn_id, mn_month, mn_totaldays) values (4, 'April', 30), (5, 'May', 31)");
            TestDb.Exec("insert into employeedetail_master (em_id, em_name, em_salary, em_hiringdate) values (1, 'Asha', 30000, '2023-01-01'), (2, 'Bhavesh', 25000, '2023-06-01')");
        }

        /// <summary>
        /// Creates and shows a form, then pumps pending window messages with DoEvents so its load
        /// handlers have run before its controls are read. The result of Said is dropped here, so
        /// text shown while opening is not the text the test asserts on.
        /// </summary>
        static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void A_month_is_saved_and_a_second_month_of_that_name_is_refused()
        {
            // The table is emptied so that the first save gets id 1, as the final query expects.
            TestDb.Exec("delete from month_master");
            // The same name is saved twice, first with 30 days and then with 31; only the first
            // may be stored.
            foreach (string days in new[] { "30", "31" })
            {
                frmMonthNew form = Open<frmMonthNew>();
                FormsDriver.Get<TextBox>(form, "txtMonth").Text = "April";
                FormsDriver.Get<TextBox>(form, "txtTotalDays").Text = days;
                FormsDriver.Click(form, "btnSave_Click");
                form.Close();
            }
            // Said is read once, after both saves, so it must contain the second save's refusal.
            Assert.Contains("already exists", FormsDriver.Said());
            Assert.Equal("1 April 30", TestDb.Scalar("select group_concat(concat(mn_id, ' ', mn_month, ' ', mn_totaldays)) from month_master"));
        }

        [Fact]
        public void A_month_in_use_is_not_deleted_and_an_unused_one_is()
        {
            // This month detail row ties month 4 to year 1, which puts April in use; May has no
            // such row.
            TestDb.Exec("insert into monthdetail_master (md_id, md_mn_id, md_yr_id, md_workingdays) values (202404, 4, 1, 25)");
            frmMonthList form = Open<frmMonthList>();
            try
            {
                // DELETE_Function is called directly with the month id rather than through the
                // list's grid.
                form.DELETE_Function(4);
                Assert.Contains("in use", FormsDriver.Said());
                form.DELETE_Function(5);
            }
            finally { form.Close(); }
            // Only April remains: its delete was refused and May's went through.
            Assert.Equal("4", TestDb.Scalar("select group_concat(mn_id) from month_master").ToString());
        }

        [Fact]
        public void A_month_detail_takes_its_days_from_the_month_and_saves_its_working_days()
        {
            frmMonthDetailNew form = Open<frmMonthDetailNew>();
            try
            {
                // Year 1 and month 4 (April) are chosen by their ids.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbYear"), 1);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbMonth"), 4);
                // With April's 30 days, 4 Sundays plus 1 other holiday make 5 total holidays and
                // 30 - 5 = 25 working days, the values the final query expects.
                FormsDriver.Get<TextBox>(form, "txtSundays").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtOtherHolidays").Text = "1";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            Assert.Contains("Record Saved Successfully.", FormsDriver.Said());
            // The id is the year followed by the two-digit month.
            Assert.Equal("202404 30 5 25", TestDb.Scalar("select concat(md_id, ' ', md_totaldays, ' ', md_totalholidays, ' ', md_workingdays) from monthdetail_master where md_mn_id = 4 and md_yr_id = 1"));
        }

        [Fact]
        public void The_year_grid_adds_each_month_once_and_then_updates_it()
        {
            frmMonthDetailList form = Open<frmMonthDetailList>();
            try
            {
                // Choosing the year fills the grid with one row per month in month_master, which
                // is two rows here.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbYear"), 1);
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                // Row 0 is April: 30 - 4 Sundays gives 26 working days.
                grid["MD_Sundays", 0].Value = "4";
                // This first save stores April; the second save must update that row, not add a
                // second 202404 row.
                FormsDriver.Click(form, "btnSave_Click");
                // Row 1 is May: 31 - (5 + 1) gives 25 working days.
                grid["MD_Sundays", 1].Value = "5";
                grid["MD_OtherHolidays", 1].Value = "1";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            // The list must hold exactly two entries, one row per month after two saves.
            Assert.Equal("202404 26,202405 25", TestDb.Scalar("select group_concat(concat(md_id, ' ', md_workingdays) order by md_id) from monthdetail_master"));
        }

        /// <summary>
        /// Shared setup for the sheet, list and report tests. It seeds April 2024 with 4 holidays
        /// and 26 working days, then opens the sheet for month 4 of year 1. It enters 20 present
        /// days, an addition of 500 and a deduction of 100 for Asha in row 0, and saves. Bhavesh's
        /// row is saved as shown, without edits.
        /// </summary>
        static void Save_April_Sheet()
        {
            TestDb.Exec("insert into monthdetail_master (md_id, md_mn_id, md_yr_id, md_totaldays, md_sundays, md_otherholidays, md_totalholidays, md_workingdays) values (202404, 4, 1, 30, 4, 0, 4, 26)");
            frmAttendenceNew form = Open<frmAttendenceNew>();
            try
            {
                // Show_Attendence takes the month id and then the year id, and fills one grid row
                // per employee, with Asha first.
                form.Show_Attendence(4, 1);
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("Asha", grid["AT_EmpName", 0].Value);
                grid["AT_PresentDays", 0].Value = "20";
                grid["AT_Add1", 0].Value = "500";
                grid["AT_Ded1", 0].Value = "100";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            // The save message is read here and dropped, so it plays no part in the callers'
            // checks.
            FormsDriver.Said();
        }

        [Fact]
        public void The_attendance_sheet_pays_for_the_days_present_and_is_saved_once_per_employee()
        {
            Save_April_Sheet();
            // Saving the shown sheet again updates the rows instead of adding them.
            frmAttendenceNew again = Open<frmAttendenceNew>();
            try
            {
                again.Show_Attendence(4, 1);
                // The reopened sheet shows the 20 saved present days, so it is filled from the
                // stored rows.
                Assert.Equal("20", FormsDriver.Get<DataGridView>(again, "dataGridView1")["AT_PresentDays", 0].Value.ToString());
                // The second save must still leave one row per employee. Asha's absent days are 26
                // - 20 = 6, and her round-off is 23,477 - 23,476.92 = 0.08. Bhavesh, left
                // unedited, is stored with all 26 days present, 0 absent and his full 25,000.
                FormsDriver.Click(again, "btnSave_Click");
            }
            finally { again.Close(); }
            // Asha: 30,000 / 26 x 20 = 23,076.92 + 500 - 100 = 23,476.92, rounded to 23,477.
            Assert.Equal("1 20.000 6.000 23076.920 0.080 23477.000,2 26.000 0.000 25000.000 0.000 25000.000",
                TestDb.Scalar("select group_concat(concat_ws(' ', at_empid, at_presentdays, at_absdays, at_growsalary, at_roundoff, at_netsalary) order by at_empid) from attendencedetail_master"));
        }

        [Fact]
        public void The_list_shows_the_chosen_employees_saved_rows()
        {
            Save_April_Sheet();
            frmAttendenceList form = Open<frmAttendenceList>();
            try
            {
                // Employee 2 is Bhavesh; his April row exists because the sheet save stores every
                // employee shown, edited or not.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbEmployee"), 2);
                FormsDriver.Click(form, "btnShow_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // One row is expected: the list filters to the chosen employee, and only April has
                // been saved.
                Assert.Equal(1, grid.Rows.Count);
                // Columns 0 to 2 hold the employee name, the month name and the year.
                Assert.Equal(new object[] { "Bhavesh", "April", "2024" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[2, 0].Value });
            }
            finally { form.Close(); }
        }

        [Fact]
        public void The_report_prints_the_ticked_rows_through_rpt_Emp()
        {
            Save_April_Sheet();
            frmEmployeeReport form = Open<frmEmployeeReport>();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The report grid lists both saved April rows before any of them is ticked.
                Assert.Equal(2, grid.Rows.Count);
                // Only Asha's row is ticked, so rpt_Emp must receive her row alone.
                grid["AT_Select", 0].Value = true;
                // A viewer another test left open is not this report's.
                foreach (rptViewer open in Application.OpenForms.OfType<rptViewer>().ToList())
                    open.Close();
                FormsDriver.Click(form, "btnPrint_Click");
                // Single fails unless exactly one viewer is open, which is why earlier viewers are
                // closed first.
                rptViewer viewer = Application.OpenForms.OfType<rptViewer>().Single();
                Assert.Equal("rptEmp.rpt", viewer.ReportName);
                viewer.Close();
            }
            finally { form.Close(); }
            // rpt_Emp holds the ticked employee's name and the 23,477 net salary from the saved
            // sheet.
            Assert.Equal("Asha 23477.000", TestDb.Scalar("select group_concat(concat(EM_empNmae, ' ', EM_NetSalary)) from rpt_Emp"));
            // The amount in words must end with the last two digits of 23,477.
            Assert.Contains("Seventy Seven Only", TestDb.Scalar("select EM_amount from rpt_Emp").ToString());
        }
    }

    /// <summary>
    /// The transport screens of the main window (Forms.Transaction) on the test database:
    /// consignee 9011 and consignor 9012 (customer group 9001), haste 9021, branch 9031, and LRs
    /// (challan_master) 9101 (pending), 9102 (already on a memo) and 9103 (already on the screen).
    /// </summary>
    public class TransportMainWindowFormsTests
    {
        /// <summary>
        /// Only the test ids are removed from the account tables. branch_master, order_master and
        /// order_transaction are emptied whole, so the order list and the branch see only the test
        /// rows.
        /// </summary>
        public TransportMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId in (9011, 9012, 9021)");
            TestDb.Exec("delete from account_detail where AD_AccId in (9011, 9012, 9021)");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (9011, 'Test Consignee', 9001, 'A', 'F'), (9012, 'Test Consignor', 9001, 'A', 'F'), (9021, 'Test Haste', 0, 'A', 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (9011, 'Pune'), (9012, 'Nashik'), (9021, '')");
            TestDb.Exec("delete from branch_master");
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (9031, 'Test Branch')");
            TestDb.Exec("delete from order_transaction");
            TestDb.Exec("delete from order_master");
            TestDb.Exec("delete from challan_master where IM_Id in (9101, 9102, 9103)");
            // The LR numbers 1, 2 and 3 come from id - 9100; only 9102 gets IM_RClear 'T', which
            // marks it as already on a memo.
            foreach (long lr in new long[] { 9101, 9102, 9103 })
                TestDb.Exec("insert into challan_master (IM_Id, IM_InvoiceNo, IM_Date, IM_CustId, IM_Cust2Id, IM_SalesAccId, IM_HasteId, IM_Prefix, IM_Suffix, IM_RClear) values (@p0, @p1, '2024-05-01', 9011, 9012, 9031, 9021, 'LR', '', @p2)",
                    lr, (lr - 9100).ToString(), lr == 9102 ? "T" : "F");
            // 9011 and 9012 are in group 9001 and 9031 is the seeded branch, so these settings
            // match the rows inserted above.
            Program.oGlobal.GrpCustomer = 9001;
            Program.oGlobal.GrpHaste = 9021;
            Program.oGlobal.BranchId = 9031;
        }

        [Fact]
        public void An_LR_order_is_saved_with_its_freight_listed_and_read_back()
        {
            frmLROrderEntryNew form = new frmLROrderEntryNew();
            form.Show();
            Application.DoEvents();
            FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 5, 1);
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbCustomer"), 9011);
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbConsignor"), 9012);
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbHaste"), 9021);
            FormsDriver.Get<TextBox>(form, "txtFromStation").Text = "Pune";
            FormsDriver.Get<TextBox>(form, "txtToStation").Text = "Nashik";
            // With the "Rate * Weight" basis, 12.5 × 80 = 1000; this is the bill amount stored in
            // IM_BillAmt and read back later in txtTotal.
            FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "Rate * Weight";
            FormsDriver.Get<TextBox>(form, "txtMtrs").Text = "12.5";
            FormsDriver.Get<TextBox>(form, "txtRate").Text = "80";
            FormsDriver.Click(form, "btnSave_Click");
            Assert.Contains("Record Saved Successfully.", FormsDriver.Said());
            // IM_Type 'O' and the seeded ids show that the order took the consignee, consignor,
            // haste and the global branch id.
            Assert.Equal("O 9011 9012 9021 9031 Pune Nashik 1000.000", TestDb.Scalar("select concat_ws(' ', IM_Type, IM_CustId, IM_Cust2Id, IM_HasteId, IM_SalesAccId, IM_From, IM_To, IM_BillAmt) from order_master"));

            frmLROrderEntryList list = new frmLROrderEntryList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "btnShow_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Test Consignee", grid["CustName", 0].Value);
                long id = Convert.ToInt64(grid["IM_Id", 0].Value);
                frmLROrderEntryNew edit = new frmLROrderEntryNew { SaveFlag = "Edit" };
                edit.Show();
                edit.Fill_ControlsWithData(id);
                // The consignor combo holds Weldano.AmisysItem entries whose Value is the account
                // id, 9012 here.
                Assert.Equal(new[] { "Nashik", "1000", "9012" }, new[] { FormsDriver.Get<TextBox>(edit, "txtToStation").Text, FormsDriver.Get<TextBox>(edit, "txtTotal").Text,
                    ((Weldano.AmisysItem)FormsDriver.Get<ComboBox>(edit, "cmbConsignor").SelectedItem).Value.ToString() });
                edit.Close();
                // Deleting through the list with the grid's id must leave order_master empty.
                list.DELETE_Function(id);
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_master")));
        }

        [Fact]
        public void The_memo_picker_offers_only_the_LRs_not_yet_on_a_memo_or_on_the_screen()
        {
            frmLRPending picker = new frmLRPending();
            // 9103 is added to TemplstInvoiceTran before Show, as an LR already on the screen, so
            // the grid must leave it out along with 9102.
            picker.TemplstInvoiceTran.Add("9103");
            picker.Show();
            Application.DoEvents();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(picker, "dataGridView1");
                Assert.Equal(1, grid.Rows.Count);
                // The one row left is 9101, LR number "1".
                Assert.Equal("1", grid["IM_InvoiceNo", 0].Value);
                grid["Select", 0].Value = true;
                FormsDriver.Click(picker, "btnOk_Click");
                // SelectedOrderIds returns the id of the ticked LR.
                Assert.Equal("9101", picker.SelectedOrderIds);
            }
            finally { picker.Close(); }
        }
    
        [Fact]
        public void The_invoice_picker_offers_the_customers_unbilled_LRs_with_their_orders_rate_type()
        {
            // Billing is now marked by IM_Cleared: 9102 is 'T' and the others are 'F'. All three
            // point at order 9501.
            TestDb.Exec("update challan_master set IM_Cleared = case IM_Id when 9102 then 'T' else 'F' end, IM_OrderId = 9501 where IM_Id in (9101, 9102, 9103)");
            // The order's IM_Note2 carries the rate type that the picker reports in strRateType.
            TestDb.Exec("insert into order_master (IM_Id, IM_Note2) values (9501, 'Rate * Weight')");
            // CustId 9011 matches the IM_CustId of the seeded LRs.
            frmLRPendingInvoice picker = new frmLRPendingInvoice { CustId = 9011, CustName = "Test Consignee" };
            picker.TemplstInvoiceTran.Add("9103");
            picker.Show();
            Application.DoEvents();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(picker, "dataGridView1");
                Assert.Equal(1, grid.Rows.Count);
                grid["Select", 0].Value = true;
                FormsDriver.Click(picker, "btnOk_Click");
                // The ticked LR 9101 and its order's rate type must come back together.
                Assert.Equal("9101 Rate * Weight", picker.SelectedOrderIds + " " + picker.strRateType);
            }
            finally { picker.Close(); }
        }

        /// <summary>Memo 9201 (purchasechallan_master) carrying LR 9101 ("LR-1") on one line.</summary>
        static void Make_Memo()
        {
            // Rows left by a previous run are removed first. traking_master is emptied whole, and
            // the tracking test then expects its ids 1 and 2.
            TestDb.Exec("delete from purchasechallan_master where IM_Id = 9201");
            TestDb.Exec("delete from purchasechallan_transaction where IT_Id = 9201");
            TestDb.Exec("delete from purchase_transaction where IT_ChallanId = 9201");
            TestDb.Exec("delete from traking_master");
            TestDb.Exec("delete from items where IM_ItemId in (9301, 9302)");
            // Item 9301 'Freight' sits in group 9302 'Services'; the line's item, HSN and unit ids
            // below point at these rows.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (9301, 'Freight', 9302), (9302, 'Services', 0)");
            TestDb.Exec("delete from g_hsn_master where HM_Id = 9311");
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (9311, '9965')");
            TestDb.Exec("delete from unit_master where UM_Id = 9321");
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (9321, 'NOS')");
            // The header and line are inserted with only their ids, then filled in by the updates
            // that follow.
            TestDb.Exec("insert into purchasechallan_master (IM_Id) values (9201)");
            TestDb.Exec("insert into purchasechallan_transaction (IT_Id) values (9201)");
            foreach (string table in new[] { "purchasechallan_master", "purchasechallan_transaction" })
            {
                // Builds a SET list of the form "col = 0,col = 0" from every numeric column except
                // the id, so no numeric field is left null.
                string zeros = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = 0')) from information_schema.columns " +
                    "where table_schema = database() and table_name = @p0 and column_name not in ('IM_Id', 'IT_Id') and data_type in ('decimal', 'int', 'bigint', 'tinyint', 'double')", table));
                // A saved line has its dates too; the read parses them without a check.
                zeros += "," + Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ''2024-05-01''')) from information_schema.columns " +
                    "where table_schema = database() and table_name = @p0 and data_type = 'datetime'", table));
                // The key column differs between the two tables: IM_Id for the header and IT_Id
                // for the line.
                TestDb.Exec("update " + table + " set " + zeros + " where " + (table == "purchasechallan_master" ? "IM_Id" : "IT_Id") + " = 9201");
            }
            // The memo's party is the haste 9021, its branch is 9031, and its year is the
            // company's current year.
            TestDb.Exec("update purchasechallan_master set IM_InvoiceNo = 'MF-1', IM_Date = '2024-05-02', IM_CustId = 9021, IM_SalesAccId = 9031, IM_Year = @p0, IM_Prefix = 'MF', IM_Suffix = '' where IM_Id = 9201", Program.MyCmp2.CurrentYear);
            // The line links LR 9101 through IT_ChallanId and carries "LR-1" in IT_Godown, the
            // text the LR combo shows.
            TestDb.Exec("update purchasechallan_transaction set IT_ChallanId = 9101, IT_Godown = 'LR-1', IT_MfgDate = '2024-05-01', IT_ItemId = 9301, IT_HSNId = 9311, IT_UnitId = 9321, IT_SrNo = 1, IT_PTS = 0 where IT_Id = 9201");
        }

        [Fact]
        public void The_memo_list_shows_the_memo_and_keeps_one_a_purchase_uses()
        {
            Make_Memo();
            // A purchase line pointing at memo 9201 puts the memo in use, so its delete must be
            // refused.
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_ChallanId) values (9401, 9201)");
            frmMFEntryList list = new frmMFEntryList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "btnShow_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("MF-1", grid["IM_InvoiceNo", 0].Value);
                // Said is called once before the delete, so the Contains check below runs on the
                // call that follows it.
                FormsDriver.Said();
                list.DELETE_Function(9201);
                Assert.Contains("used in a purchase", FormsDriver.Said());
            }
            finally { list.Close(); }
            // The purchase line is removed before the count; a count of 1 shows that the refused
            // delete left the memo in place.
            TestDb.Exec("delete from purchase_transaction where IT_Id = 9401");
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchasechallan_master where IM_Id = 9201")));
        }

        [Fact]
        public void Tracking_entries_are_added_to_an_LR_of_a_memo()
        {
            Make_Memo();
            frmMFStatusUpdate form = new frmMFStatusUpdate();
            form.Show();
            Application.DoEvents();
            try
            {
                // Picking memo 9201 fills cmbLR with that memo's LRs, of which there is one here.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbMF"), 9201);
                ComboBox lr = FormsDriver.Get<ComboBox>(form, "cmbLR");
                Assert.Equal("LR-1", lr.Items.Count == 1 ? lr.Items[0].ToString() : "");
                FormsDriver.Pick(lr, 9101);
                // Add is clicked twice, and each click stores one tracking row: two grid rows with
                // ids 1 and 2.
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Click(form, "btnAdd_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("LR-1", grid["LRNo", 0].Value);
            }
            finally { form.Close(); }
            // Each tracking row carries the memo id 9201 and the LR id 9101.
            Assert.Equal("1 9201 9101,2 9201 9101", TestDb.Scalar("select group_concat(concat_ws(' ', TM_Id, TM_MFId, TM_ChallanId) order by TM_Id) from traking_master"));
        }
    }
}
