/*
 * Drives the account master screen against the test database: fields are set by name, handlers are
 * invoked, and results are read back with TestDb. xUnit builds the class anew for each test, so
 * the constructor rebuilds the same small group tree before every test, whatever earlier runs
 * left. Each test opens a fresh screen through Open and closes it in a finally block. It then
 * checks both what the screen reported through FormsDriver.Said and what reached account_master.
 * Edits set SaveFlag, AccId and Fill_ControlsWithData in that order, and deletion goes straight to
 * the data layer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The account master screen (frmAccountNew, the menu's Account New) on the test database:
    /// group 981001 "Office Expenses", an expense group under head 981000, is the group the
    /// accounts go under. Account 0 ("-") stands for "no agent" and "no transport", as in the
    /// companies the program works on: the account reads join the agent and transport rows.
    /// </summary>
    public class AccountMasterTests
    {
        /// <summary>
        /// Head is a top expense head, Group sits under it at level 2, and Assets is a top assets
        /// head with nothing above it; the refusal test needs Assets to be a top head.
        /// </summary>
        const long Head = 981000, Group = 981001, Assets = 981002;

        public AccountMasterTests()
        {
            FormsDriver.Open_Company();
            // Detail rows go before their master rows, and both go before the insert below, so the
            // fixed ids are free and no 'Test Rent' leftovers clash with the names the tests save.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Rent%' or AM_AccId = @p0)", Group);
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Rent%' or AM_AccId in (@p0, @p1, @p2)", Head, Group, Assets);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST EXPENSES', 'E', 0, 'G', 1, 'F', 'F'), (@p1, 'Office Expenses', 'E', @p0, 'G', 2, 'F', 'F'), (@p2, 'ASSETS', 'A', 0, 'G', 1, 'F', 'F')", Head, Group, Assets);
            // Account 0 is inserted only when missing, since the other test classes seed it the
            // same way.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>
        /// Show plus DoEvents lets pending load messages run before the test touches any control.
        /// </summary>
        static frmAccountNew Open()
        {
            frmAccountNew form = new frmAccountNew();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// One account goes through its whole life: saved with an opening balance of 1500 under
        /// Group, read back from the table and the account list, reopened to add remarks, then
        /// deleted.
        /// </summary>
        [Fact]
        public void Account_is_saved_found_edited_and_deleted()
        {
            frmAccountNew form = Open();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccName").Text = "Test Rent A/c";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Group);
                FormsDriver.Get<TextBox>(form, "txtOpeningBal").Text = "1500";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            // Rows flagged 'T' in AM_DeleteFlag are skipped, so only the live account is found.
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Rent A/c' and AM_DeleteFlag != 'T'"));
            Assert.Equal(Group, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            Assert.Equal(1500m, Convert.ToDecimal(TestDb.Scalar("select AM_Opening from account_master where AM_AccId = @p0", id)));
            // The data-layer list filtered to Group must hold the new id, tying the screen's save
            // to what other readers see.
            Assert.Contains(Program.ObjAccountDL.ReadAllAccountNew("", Group, "", "", 0, ""), a => a.Id__AM_AccId == id);

            form = Open();
            try
            {
                // SaveFlag and AccId are set before Fill_ControlsWithData loads the row, so the
                // save below updates this id; the finally block checks IsDisposed in case that
                // save has already closed the form.
                form.SaveFlag = "Edit";
                form.AccId = id;
                form.Fill_ControlsWithData(id);
                Assert.Equal("Test Rent A/c", FormsDriver.Get<TextBox>(form, "txtAccName").Text);
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "paid monthly";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal("paid monthly", TestDb.Scalar("select AM_Remarks from account_master where AM_AccId = @p0", id));

            // After the data-layer delete, the same list read must leave the id out.
            Program.ObjAccountDL.Delete(id, "A");
            Assert.DoesNotContain(Program.ObjAccountDL.ReadAllAccountNew("", Group, "", "", 0, ""), a => a.Id__AM_AccId == id);
        }
   
        /// <summary>Account New, opened from its menu, shows the Branch buttons: Branch 1 takes a
        /// branch's details (contact slot 4), saved with the account.</summary>
        [Fact]
        public void Branch_button_takes_a_branch_saved_with_the_account()
        {
            // Opening Account New from the menu sets Program.frmZAccontNew, so the previous value
            // is kept here and put back in the finally block.
            Form saved = Program.frmZAccontNew;
            var mdi = new ABM_6.MDI.mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(mdi, "mnuMasterAccountNew_Click");
                Form form = Program.frmZAccontNew;
                FormsDriver.Get<TextBox>(form, "txtAccName").Text = "Test Rent Branch";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Group);
                // PerformClick returns only once the branch dialog is done, so this timer, ticking
                // inside that dialog's message loop, finds the visible frmPersonDetail, fills its
                // city and saves it; a tick before the dialog shows just returns.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<frmPersonDetail>().FirstOrDefault(f => f.Visible);
                    if (dlg == null) return;
                    timer.Stop();
                    FormsDriver.Get<TextBox>(dlg, "txtCity").Text = "Navsari";
                    FormsDriver.Click(dlg, "btnSave_Click");
                };
                timer.Start();
                Button branch = (Button)form.Controls.Find("btnCtPer4", true).Single();
                Assert.Equal("Branch 1", branch.Text);
                branch.PerformClick();
                timer.Dispose();
                // Discards what the dialog reported, so the next check sees only the account save.
                FormsDriver.Said();
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { foreach (Form f in mdi.MdiChildren) f.Close(); mdi.Dispose(); Program.frmZAccontNew = saved; }
            // PD_Flag '4' matches the btnCtPer4 slot, keyed by the new account's id.
            Assert.Equal("Navsari", TestDb.Scalar("select PD_City from person_detail where PD_Flag = '4' and PD_Id = (select AM_AccId from account_master where AM_AccName = 'Test Rent Branch')"));
        }

        /// <summary>
        /// Id 29900201 is a ledger the test company already holds; loading it for edit must report
        /// no error and show the name Cash.
        /// </summary>
        [Fact]
        public void Starting_ledger_of_a_new_company_opens_for_edit()
        {
            frmAccountNew form = Open();
            try
            {
                form.SaveFlag = "Edit";
                form.AccId = 29900201;
                form.Fill_ControlsWithData(29900201);
                Assert.DoesNotContain("Err", FormsDriver.Said());
                Assert.Equal("Cash", FormsDriver.Get<TextBox>(form, "txtAccName").Text);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Discount_takes_its_decimal_point_whatever_the_tds_rate_holds()
        {
            frmAccountNew form = Open();
            try
            {
                // The TDS box already holds a decimal point, yet the discount box's key handler
                // must still let '.' through, shown by Handled staying false.
                FormsDriver.Get<TextBox>(form, "txtTdsPer").Text = "1.000";
                FormsDriver.Get<TextBox>(form, "txtDiscount").Text = "2";
                var key = new KeyPressEventArgs('.');
                FormsDriver.Call(form, "txtDiscount_KeyPress", form, key);
                Assert.False(key.Handled);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Three refusals in turn on one screen: an empty name, the top head Assets as group, and
        /// the name of account 981010 seeded just before.
        /// </summary>
        [Fact]
        public void Account_is_refused_without_a_name_under_a_top_head_or_under_a_name_in_use()
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (981010, 'Test Rent Old', 'A', @p0, 'F')", Group);
            frmAccountNew form = Open();
            try
            {
                TextBox name = FormsDriver.Get<TextBox>(form, "txtAccName");
                ComboBox group = FormsDriver.Get<ComboBox>(form, "cmbUnderGrp");
                FormsDriver.Pick(group, Group);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter Account Name", FormsDriver.Said());

                name.Text = "Test Rent New";
                FormsDriver.Pick(group, Assets);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Change Your Under Group", FormsDriver.Said());

                name.Text = "Test Rent Old";
                FormsDriver.Pick(group, Group);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Account Name Already Exist", FormsDriver.Said());
            }
            finally { form.Close(); }
            // Only the seeded 'Test Rent Old' matches, so none of the three refused saves wrote a
            // row.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName like 'Test Rent%'")));
        }
    }
}
