/*
 * Exercises master-data screens against the test database. Each test opens a form, fills its
 * controls through FormsDriver, clicks its handlers, checks what the form said, and reads back the
 * rows written with TestDb queries. The constructor runs before every test: it deletes leftovers,
 * then re-creates the parent group and the client account with its detail row, so every test
 * starts from the same rows. Lists are loaded by invoking their Activated handler directly. Edits
 * reuse the entry form with SaveFlag "Edit" followed by Fill_ControlsWithData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.InquiryNew;
using ABM_6.Reports.Master;
using ABM6_reference;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The group, employee, colour, opening-bill, version-update and inquiry-status screens on the test
    /// database. Groups go under head 984000 "TEST INCOMES"; account 984010 "Test Client Rao" is
    /// the client of the version updates and the customer of the pending bills.
    /// </summary>
    public class MasterFormsTests
    {
        /// <summary>
        /// Head is a group (flag G, level 1, type I, parent 0) and Client is an account (flag A,
        /// level 3) under it; combos are picked by these ids.
        /// </summary>
        const long Head = 984000, Client = 984010;

        public MasterFormsTests()
        {
            FormsDriver.Open_Company();
            // Removes groups saved by earlier tests (names starting 'Test Grp') as well as both
            // fixed ids; without this, the inserts below would clash on the ids.
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Grp%' or AM_AccId in (@p0, @p1)", Head, Client);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Client);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST INCOMES', 'I', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Client Rao', 'A', @p0, 'A', 3, 'F', 'F')", Head, Client);
            // The client's detail row, holding a mobile number.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtMob1) values (@p0, '9800000010')", Client);
        }

        /// <summary>
        /// Shows the form and pumps messages, then discards what it said while loading, so the
        /// test's next Said returns only what its own steps caused.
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
        public void Group_is_saved_found_edited_printed_and_deleted()
        {
            frmGroupNew entry = Open<frmGroupNew>();
            try
            {
                FormsDriver.Get<TextBox>(entry, "txtGroupName").Text = "Test Grp Commission";
                // Selects the combo item whose value is Head.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbUnderGrp"), Head);
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { entry.Close(); }
            // The new group is found by its name together with flag G.
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Grp Commission' and AM_Flag = 'G'"));
            Assert.Equal(Head, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            // The saved group's type must equal Head's AM_AccType.
            Assert.Equal("I", TestDb.Scalar("select AM_AccType from account_master where AM_AccId = @p0", id));

            frmGroupList list = Open<frmGroupList>();
            try
            {
                // The list fills its grid in its Activated handler; calling the handler directly
                // loads it without relying on window activation.
                FormsDriver.Click(list, "frmGroupList_Activated");
                Assert.Contains(list.Controls.Find("dataGridView1", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>(),
                    r => Convert.ToString(r.Cells["AM_AccName"].Value) == "Test Grp Commission");

                entry = Open<frmGroupNew>();
                try
                {
                    // SaveFlag and AccId are set before Fill_ControlsWithData, which loads the
                    // controls for that id.
                    entry.SaveFlag = "Edit";
                    entry.AccId = id;
                    entry.Fill_ControlsWithData();
                    Assert.Equal("Test Grp Commission", FormsDriver.Get<TextBox>(entry, "txtGroupName").Text);
                    FormsDriver.Get<TextBox>(entry, "txtRemarks").Text = "agents' commission";
                    FormsDriver.Click(entry, "btnSave_Click");
                    Assert.Contains("Record Update Successfully", FormsDriver.Said());
                }
                finally { if (!entry.IsDisposed) entry.Close(); }
                Assert.Equal("agents' commission", TestDb.Scalar("select AM_Remarks from account_master where AM_AccId = @p0", id));

                FormsDriver.Click(list, "btnprint_Click");
                // Printing opens a report viewer; exactly one must be open, and it must show the
                // group report.
                rptViewerCustomer viewer = Application.OpenForms.OfType<rptViewerCustomer>().Single();
                Assert.Equal("rptAccountGroup.rpt", viewer.ReportName);
                viewer.Close();

                // GvId, set through FormsDriver.Set, names the row DELETE_Function acts on.
                FormsDriver.Set(list, "GvId", id);
                list.DELETE_Function();
                Assert.Contains("Record Deleted Successfully", FormsDriver.Said());
            }
            finally { list.Close(); }
            // Counts rows not flagged 'T', so the check passes whether the row was removed or only
            // marked as deleted.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccId = @p0 and AM_DeleteFlag != 'T'", id)));
        }

        [Fact]
        public void Employee_is_saved_under_a_staff_group_and_edited()
        {
            // A second-level group under Head, used as the employee group.
            const long Staff = 984003;
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Emp%')");
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Emp%' or AM_AccId = @p0", Staff);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test Emp Office', 'I', @p1, 'G', 2, 'F')", Staff, Head);
            // Inserts an account with id 0 only when none exists, so repeated runs never duplicate
            // it.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Employee New offers the employee group itself.
            Program.oGlobal.GrpEmployee = Staff;

            frmEmployeeNew entry = Open<frmEmployeeNew>();
            try
            {
                FormsDriver.Get<TextBox>(entry, "txtAccountName").Text = "Test Emp Mehta";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbUnderGrp"), Staff);
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { entry.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Emp Mehta'"));
            Assert.Equal(Staff, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));

            entry = Open<frmEmployeeNew>();
            try
            {
                entry.SaveFlag = "Edit";
                entry.AgentId = id;
                // Here Fill_ControlsWithData takes the id directly, in addition to AgentId being
                // set.
                entry.Fill_ControlsWithData(id);
                Assert.Equal("Test Emp Mehta", FormsDriver.Get<TextBox>(entry, "txtAccountName").Text);
                FormsDriver.Get<TextBox>(entry, "txtRemarks").Text = "night shift";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!entry.IsDisposed) entry.Close(); }
            Assert.Equal("night shift", TestDb.Scalar("select AM_Remarks from account_master where AM_AccId = @p0", id));
        }

        [Fact]
        public void Group_is_refused_without_a_name_a_parent_or_under_a_name_in_use()
        {
            // An existing group whose name the third save below reuses.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (984001, 'Test Grp Rent', 'I', @p0, 'G', 2, 'F')", Head);
            frmGroupNew entry = Open<frmGroupNew>();
            try
            {
                TextBox name = FormsDriver.Get<TextBox>(entry, "txtGroupName");
                // Each save fills in one more field, so the refusals come in the order they are
                // checked: name, under group, then the duplicate name.
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Enter Group Name", FormsDriver.Said());
                name.Text = "Test Grp Salary";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Select Under Group", FormsDriver.Said());
                name.Text = "Test Grp Rent";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbUnderGrp"), Head);
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Group Name Already Exist", FormsDriver.Said());
            }
            finally { entry.Close(); }
            // Only the pre-inserted group exists, so none of the three refused saves wrote a row.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName like 'Test Grp%'")));
        }

        [Fact]
        public void Colour_is_saved_found_edited_and_deleted()
        {
            TestDb.Exec("delete from color_master where CM_ColorName like 'Test Col%'");
            frmColorNew entry = Open<frmColorNew>();
            try
            {
                FormsDriver.Get<TextBox>(entry, "txtColorName").Text = "Test Col Indigo";
                FormsDriver.Get<TextBox>(entry, "txtColorCode").Text = "IND";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { entry.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select CM_Id from color_master where CM_ColorName = 'Test Col Indigo'"));

            frmColorList list = Open<frmColorList>();
            try
            {
                FormsDriver.Click(list, "frmColorList_Activated");
                Assert.Contains(list.Controls.Find("dataGridView1", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>(),
                    r => Convert.ToString(r.Cells["CM_ColorName"].Value) == "Test Col Indigo");

                entry = Open<frmColorNew>();
                try
                {
                    entry.SaveFlag = "Edit";
                    entry.AccId = id;
                    entry.Fill_ControlsWithData();
                    FormsDriver.Get<TextBox>(entry, "txtShade").Text = "Dark";
                    FormsDriver.Click(entry, "btnSave_Click");
                    Assert.Contains("Record Update Successfully", FormsDriver.Said());
                }
                finally { if (!entry.IsDisposed) entry.Close(); }
                Assert.Equal("Dark", TestDb.Scalar("select CM_Shade from color_master where CM_Id = @p0", id));

                FormsDriver.Set(list, "GvId", id);
                list.DELETE_Function();
                Assert.Contains("Record Deleted Successfully", FormsDriver.Said());
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from color_master where CM_Id = @p0 and CM_DeleteFlag != 'T'", id)));
        }

        [Fact]
        public void Colour_list_takes_back_the_right_click_menu_after_a_view()
        {
            TestDb.Exec("delete from color_master where CM_ColorName like 'Test Col%'");
            // A colour row with a fixed id, so the list has a known row to view.
            TestDb.Exec("insert into color_master (CM_Id, CM_ColorName, CM_DeleteFlag) values (984050, 'Test Col Olive', 'F')");
            frmColorList list = Open<frmColorList>();
            frmGroupList other = null;
            try
            {
                FormsDriver.Click(list, "frmColorList_Activated");
                DataGridView grid = list.Controls.Find("dataGridView1", true).OfType<DataGridView>().Single();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["CM_ColorName"].Value) == "Test Col Olive");
                // Sets the row's first cell to 1 and makes it current before View is clicked.
                grid[0, row.Index].Value = 1;
                grid.CurrentCell = grid[0, row.Index];
                FormsDriver.Click(list, "btnView_Click");

                // Activating another list in between, then the colour list again, must give the
                // shared Program.oGlobal.CMenuStrip back the colour list's three items.
                other = Open<frmGroupList>();
                FormsDriver.Click(other, "frmGroupList_Activated");
                FormsDriver.Click(list, "frmColorList_Activated");
                Assert.Equal(new[] { "&View", "&Edit", "&Delete" }, Program.oGlobal.CMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
            finally
            {
                // The view may have opened colour entry forms; all of them are closed.
                foreach (Form f in Application.OpenForms.OfType<frmColorNew>().ToList()) f.Close();
                if (other != null) other.Close();
                list.Close();
            }
        }

        [Fact]
        public void Opening_bills_come_back_as_references_of_the_account_with_their_total()
        {
            frmOpening opening = new frmOpening();
            opening.strFlag = "P";
            // CustSuppFlag becomes the type of every reference built, as checked below.
            opening.CustSuppFlag = "PO";
            opening.Show();
            Application.DoEvents();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(opening, "dataGridView1");
                // The columns hold bill number, date (day first), amount and sign.
                grid.Rows.Add("B-11", "15/02/2024", "1000", "C");
                grid.Rows.Add("B-12", "20/03/2024", "250.50", "C");
                FormsDriver.Click(opening, "btnOk_Click");
            }
            finally { if (!opening.IsDisposed) opening.Close(); }

            // After OK, CancelFlag reads "N".
            Assert.Equal("N", opening.CancelFlag);
            // 1000 + 250.50 = 1250.50, compared to 2 decimal places.
            Assert.Equal(1250.50, opening.dblTotalOpening, 2);
            Assert.Equal(new[] { "B-11", "B-12" }, opening.objOpeningRef.Select(r => r.No__R_No));
            Assert.All(opening.objOpeningRef, r => Assert.Equal("PO", r.Type__R_Type));
            // The second row's date text is read day first.
            Assert.Equal(new DateTime(2024, 3, 20), opening.objOpeningRef[1].Date__R_Date);
            Assert.Equal('C', opening.objOpeningRef[0].Sign__R_Sign);
        }

        [Fact]
        public void Opening_bill_without_a_number_or_with_no_amount_or_a_wrong_date_is_refused()
        {
            // Three rows, each with one fault: an empty bill number, a zero amount, and a day its
            // month does not have.
            foreach (string[] row in new[] { new[] { "", "15/02/2024", "100" }, new[] { "B-1", "15/02/2024", "0" }, new[] { "B-1", "31/02/2024", "100" } })
            {
                frmOpening opening = new frmOpening();
                opening.Show();
                Application.DoEvents();
                FormsDriver.Said();
                try
                {
                    FormsDriver.Get<DataGridView>(opening, "dataGridView1").Rows.Add(row[0], row[1], row[2], "D");
                    FormsDriver.Click(opening, "btnOk_Click");
                    // Any one of the three refusal messages is accepted.
                    Assert.Matches("Enter Bill No|Enter Valid Amount|Enter Valid Date", FormsDriver.Said());
                    Assert.False(opening.IsDisposed);
                    // A refused row builds no references, so objOpeningRef stays null.
                    Assert.Null(opening.objOpeningRef);
                }
                finally { if (!opening.IsDisposed) opening.Close(); }
            }
        }

        [Fact]
        public void Version_update_is_saved_listed_and_edited()
        {
            // Points the customer group at Head, the parent of Client, before the entry opens.
            Program.oGlobal.GrpCustomer = Head;
            TestDb.Exec("delete from versionupdate_master where V_ClienId = @p0", Client);
            TestDb.Exec("delete from version_master where V_Id = 984020");
            // A version row whose product name matches the text chosen in cmbProduct.
            TestDb.Exec("insert into version_master (V_Id, V_Version, V_PName, V_SrNo) values (984020, '6.2.363', 'ABM-6.2', 1)");

            frmVersionUpdateNew entry = Open<frmVersionUpdateNew>();
            try
            {
                FormsDriver.Get<ComboBox>(entry, "cmbProduct").Text = "ABM-6.2";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbClient"), Client);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbVersion"), 984020);
                FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = new DateTime(2024, 7, 5);
                FormsDriver.Get<TextBox>(entry, "txtEngName").Text = "Kiran";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { entry.Close(); }

            var ObjVersionDL = new ABM6_Complaint.DataLayer.VersionDL(Program.MyCmp2, Program.oGlobal);
            // Reads the update back through the data layer, with a date range that covers the
            // saved date; Single requires exactly one match.
            var update = ObjVersionDL.ReadALL_VersionUpdate(Client, 0, "2024-07-01", "2024-07-31", "ABM-6.2").Single();
            Assert.Equal("6.2.363", update.VersionName);
            Assert.Equal("Kiran", update.EngName__V_EngName);

            entry = Open<frmVersionUpdateNew>();
            try
            {
                entry.SaveFlag = "Edit";
                entry.Fill_ControlsWithData(update.Id__V_Id);
                FormsDriver.Get<TextBox>(entry, "txtBugReport").Text = "ledger total";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!entry.IsDisposed) entry.Close(); }
            Assert.Equal("ledger total", TestDb.Scalar("select V_BugReport from versionupdate_master where V_Id = @p0", update.Id__V_Id));
            // The edit must change the existing row, not add one: the count stays 1.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from versionupdate_master where V_ClienId = @p0", Client)));
        }

        [Fact]
        public void Inquiry_follow_up_is_kept_with_the_next_serial_and_refused_without_a_report()
        {
            Program.oGlobal.GrpEmployee = Head;
            TestDb.Exec("delete from solution_master where sl_id = 984030");
            frmInquirystatusNew status = new frmInquirystatusNew();
            // CompId is the solution id the follow-ups are stored under, and EId is the engineer
            // id checked below.
            status.CompId = 984030;
            status.EId = Client;
            status.SType = "I";
            status.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                // A save with no report is refused.
                FormsDriver.Click(status, "btnSave_Click");
                Assert.Contains("Enter Report", FormsDriver.Said());
                FormsDriver.Get<TextBox>(status, "txtReport").Text = "Installed update";
                FormsDriver.Get<ComboBox>(status, "cmbStatus").Text = "Close";
                FormsDriver.Click(status, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                FormsDriver.Get<TextBox>(status, "txtReport").Text = "Checked again";
                // A third save, with a new report, adds the second serial.
                FormsDriver.Click(status, "btnSave_Click");
            }
            finally { status.Close(); }
            // Maps each serial 1 and 2 to the sl_srno found, so both rows must exist.
            Assert.Equal(new[] { "1", "2" }, new[] { 1, 2 }.Select(n => Convert.ToString(TestDb.Scalar("select sl_srno from solution_master where sl_id = 984030 and sl_srno = @p0", n))));
            Assert.Equal("Close", TestDb.Scalar("select sl_taskstatus from solution_master where sl_id = 984030 and sl_srno = 1"));
            Assert.Equal(Client, Convert.ToInt64(TestDb.Scalar("select sl_enggid from solution_master where sl_id = 984030 and sl_srno = 1")));
        }

        [Fact]
        public void Pending_bills_show_what_is_left_of_each_bill_and_the_total()
        {
            TestDb.Exec("delete from reference where R_AccId = @p0", Client);
            // Two unsettled debit invoices of 1000 and 500, plus a credit receipt of 400 whose
            // R_RefId points at the first invoice.
            TestDb.Exec("insert into reference (R_Id, R_MacId, R_RecId, R_UserId, R_Type, R_RefId, R_RefType, R_No, R_Date, R_AccId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_AgentId) values " +
                "(984041, 0, 1, 0, 'I', 0, '', 'S-41', '2024-05-01', @p0, 1000, 'D', 'F', 'F', 0), " +
                "(984042, 0, 2, 0, 'I', 0, '', 'S-42', '2024-06-01', @p0, 500, 'D', 'F', 'F', 0), " +
                "(984043, 0, 3, 0, 'RCPT', 984041, 'I', 'R-9', '2024-06-10', @p0, 400, 'C', 'F', 'F', 0)", Client);
            frmCustomerPendingBills bills = new frmCustomerPendingBills();
            bills.CustomerId = Client;
            bills.Flag = "I";
            bills.CustName = "Test Client Rao";
            bills.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(bills, "dataGridView1");
                Assert.Equal(new[] { "S-41", "S-42", "Total" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["BillNo"].Value)));
                // 1000 − 400 = 600 is left on the first bill, the second stays at 500, and the
                // total is 1100; each is shown with two decimals.
                Assert.Equal(new[] { "600.00", "500.00", "1100.00" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Pending"].Value)));
            }
            finally { bills.Close(); }
        }
    }
}
