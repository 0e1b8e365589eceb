using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms;
using ABM_6.Forms.Utilites;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The main window's user, company and utility screens on the test database: users and their
    /// menu rights (frmUserNew, frmUserList, frmchangePassword), the company details
    /// (frmcmpdetail), backup and import (frmbackup, frmimport), the SR allocation, the menu
    /// visibility and the reminders. Test rows use ids from 98700 up.
    /// </summary>
    public class UsersMainWindowFormsTests
    {
        const long MenuA = 98701, MenuB = 98702, Branch = 98990;

        public UsersMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from m_menumaster where M_Id in (@p0, @p1)", MenuA, MenuB);
            TestDb.Exec("insert into m_menumaster (M_Id, M_Name, M_Visible, M_Form) values (@p0, 'mnuTestA', 'T', 'frmA'), (@p1, 'mnuTestB', 'T', 'frmB')", MenuA, MenuB);
            TestDb.Exec("delete from z_userrights where ZR_UserId in (select UM_Id from user_master where UM_User like 'Test U%')");
            TestDb.Exec("delete from user_master where UM_User like 'Test U%'");
        }

        static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        static DataGridViewRow Row(DataGridView grid, string column, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == value);
        }

        static long Insert_User(string name, string pwd)
        {
            long id = Convert.ToInt64(TestDb.Scalar("select ifnull(max(UM_Id), 0) + 1 from user_master"));
            TestDb.Exec("insert into user_master (UM_Id, UM_User, UM_Pwd, UM_Remarks) values (@p0, @p1, @p2, 'User')", id, name, pwd);
            return id;
        }

        [Fact]
        public void User_New_saves_the_user_with_a_rights_row_for_each_menu()
        {
            frmUserNew form = Open<frmUserNew>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtUserName").Text = "Test User One";
                FormsDriver.Get<TextBox>(form, "txtPassword").Text = "pw1";
                Row(FormsDriver.Get<DataGridView>(form, "dgRights"), "MenuId", MenuB.ToString()).Cells["Insert"].Value = false;
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("User Saved", FormsDriver.Said());
            }
            finally { form.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select UM_Id from user_master where UM_User = 'Test User One' and UM_Pwd = 'pw1'"));
            Assert.Equal("T", TestDb.Scalar("select ZR_Insert from z_userrights where ZR_UserId = @p0 and ZR_MenuId = @p1", id, MenuA));
            Assert.Equal("F", TestDb.Scalar("select ZR_Insert from z_userrights where ZR_UserId = @p0 and ZR_MenuId = @p1", id, MenuB));
        }

        /// <summary>
        /// User New's rights grid gives each menu row of a new company its item's caption, as the
        /// main window shows it: the rows gave the control's name alone.
        /// </summary>
        [Fact]
        public void User_New_rights_grid_gives_each_menu_its_caption()
        {
            frmUserNew form = Open<frmUserNew>();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgRights");
                var bare = grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt64(r.Cells["MenuId"].Value) < MenuA && Convert.ToString(r.Cells["MenuRemarks"].Value).Trim() == "");
                Assert.Equal("", string.Join(",", bare.Select(r => r.Cells["MenuName"].Value)));
                Assert.Equal("Jobwork In List", Row(grid, "MenuName", "jobworkInListToolStripMenuItem1").Cells["MenuRemarks"].Value);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void A_user_name_that_another_user_has_is_refused_but_a_user_keeps_its_own_on_edit()
        {
            Insert_User("Test User Two", "a");
            long own = Insert_User("Test User Three", "b");
            frmUserNew form = Open<frmUserNew>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtUserName").Text = "Test User Two";
                FormsDriver.Get<TextBox>(form, "txtPassword").Text = "x";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("User Name Already Exist", FormsDriver.Said());

                form.SaveFlag = "Edit";
                form.UserId = own;
                form.Fill_ControlsWithData();
                FormsDriver.Get<TextBox>(form, "txtPassword").Text = "b2";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("User Saved", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from user_master where UM_User = 'Test User Two'")));
            Assert.Equal("b2", TestDb.Scalar("select UM_Pwd from user_master where UM_Id = @p0", own));
        }

        [Fact]
        public void User_List_opens_the_user_for_edit_and_deletes_it_with_its_rights()
        {
            long id = Insert_User("Test User Four", "p");
            TestDb.Exec("insert into z_userrights (ZR_UserId, ZR_MenuId) values (@p0, @p1)", id, MenuA);
            frmUserList list = Open<frmUserList>();
            try
            {
                FormsDriver.Click(list, "frmUserList_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                grid.CurrentCell = Row(grid, "UserName", "Test User Four").Cells["UserName"];
                FormsDriver.Click(list, "btnEdit_Click");
                frmUserNew edit = Application.OpenForms.OfType<frmUserNew>().Single();
                Assert.Equal("Test User Four", FormsDriver.Get<TextBox>(edit, "txtUserName").Text);
                edit.Close();

                FormsDriver.Click(list, "btnDelete_Click");
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["UserName"].Value) == "Test User Four");
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from user_master where UM_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_userrights where ZR_UserId = @p0", id)));
        }

        [Fact]
        public void Change_Password_needs_the_old_password_then_saves_the_new_one()
        {
            int loggedIn = Program.UserId;
            Program.UserId = (int)Insert_User("Test User Five", "old");
            frmchangePassword form = Open<frmchangePassword>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtOldPwd").Text = "wrong";
                FormsDriver.Get<TextBox>(form, "txtNewPwd").Text = "new";
                FormsDriver.Get<TextBox>(form, "txtConfirmPwd").Text = "new";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Invalid Old Password", FormsDriver.Said());
                Assert.Equal("old", TestDb.Scalar("select UM_Pwd from user_master where UM_Id = @p0", Program.UserId));

                FormsDriver.Get<TextBox>(form, "txtOldPwd").Text = "old";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Password Changed", FormsDriver.Said());
                Assert.Equal("new", TestDb.Scalar("select UM_Pwd from user_master where UM_Id = @p0", Program.UserId));
            }
            finally { form.Close(); Program.UserId = loggedIn; }
        }

        [Fact]
        public void Company_Update_saves_the_details_of_the_open_company_only()
        {
            int open = Program.CmpId;
            Program.CmpId = 98901;
            TestDb.Exec("delete from company_master where Cmp_Id in (98901, 98902)");
            TestDb.Exec("insert into company_master (Cmp_Id, Cmp_Code, Cmp_Name, Cmp_City) values (98901, 'T01', 'Test Cmp', 'Surat'), (98902, 'T02', 'Other Cmp', 'Pune')");
            frmcmpdetail form = Open<frmcmpdetail>();
            try
            {
                Assert.Equal("Surat", FormsDriver.Get<TextBox>(form, "txtCity").Text);
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Mumbai";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Company Updated", FormsDriver.Said());
                Assert.Equal("Mumbai|T01|Test Cmp", TestDb.Scalar("select concat(Cmp_City, '|', Cmp_Code, '|', Cmp_Name) from company_master where Cmp_Id = 98901"));
                Assert.Equal("Pune", TestDb.Scalar("select Cmp_City from company_master where Cmp_Id = 98902"));
            }
            finally
            {
                form.Close();
                Program.CmpId = open;
                TestDb.Exec("delete from company_master where Cmp_Id in (98901, 98902)");
            }
        }

        [Fact]
        public void Backup_writes_the_company_to_a_file_that_Import_brings_back()
        {
            TestDb.Exec("delete from reminder where R_Id = 98801");
            TestDb.Exec("insert into reminder (R_Id, R_Sr, R_BirthDate, R_Name, R_Remind, R_Remarks, R_Cleared) values (98801, 1, '2024-05-01', 'Test O''Brien; Backup', 'B', null, 0)");
            string folder = Path.Combine(Path.GetTempPath(), "abm6users-backup");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            frmbackup backup = Open<frmbackup>();
            try
            {
                FormsDriver.Get<TextBox>(backup, "txtBackupLoc").Text = folder;
                FormsDriver.Click(backup, "btnStart_Click");
                Assert.Contains("Backup Completed", FormsDriver.Said());
            }
            finally { backup.Close(); }
            string file = Path.Combine(folder, Program.CmpCode, Program.CmpCode + ".sql");
            Assert.True(File.Exists(file));

            TestDb.Exec("delete from reminder where R_Id = 98801");
            frmimport import = Open<frmimport>();
            try
            {
                FormsDriver.Get<TextBox>(import, "txtFile").Text = file;
                FormsDriver.Click(import, "btnImport_Click");
                Assert.Contains("Data Imported", FormsDriver.Said());
            }
            finally { import.Close(); }
            Assert.Equal("Test O'Brien; Backup|2024-05-01 00:00:00|", TestDb.Scalar("select concat_ws('|', R_Name, R_BirthDate, ifnull(R_Remarks, '')) from reminder where R_Id = 98801"));
        }

        [Fact]
        public void SR_Allocation_saves_a_number_book_of_a_branch_and_refuses_one_that_overlaps_it()
        {
            TestDb.Exec("delete from z_srallocation_master where M_BranchId = @p0", Branch);
            TestDb.Exec("delete from branch_master where BM_AccId = @p0", Branch);
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (@p0, 'Test SR Branch')", Branch);
            frmSRAllocationNew form = Open<frmSRAllocationNew>();
            try
            {
                FormsDriver.Get<ComboBox>(form, "cmbType").SelectedItem = "LR";
                FormsDriver.Get<ComboBox>(form, "cmbBranch").SelectedValue = Convert.ToDecimal(Branch);
                FormsDriver.Get<TextBox>(form, "txtFromNo").Text = "1001";
                FormsDriver.Get<TextBox>(form, "txtToNo").Text = "1050";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Allocation Saved", FormsDriver.Said());

                FormsDriver.Get<TextBox>(form, "txtFromNo").Text = "1040";
                FormsDriver.Get<TextBox>(form, "txtToNo").Text = "1060";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Already Allocated", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal("LR|1001|1050", TestDb.Scalar("select group_concat(concat_ws('|', M_Type, M_FromNo, M_ToNo)) from z_srallocation_master where M_BranchId = @p0", Branch));
        }

        [Fact]
        public void Menu_Visible_saves_the_ticks_as_the_visible_flags()
        {
            frmMenuVisible form = Open<frmMenuVisible>();
            try
            {
                Row(FormsDriver.Get<DataGridView>(form, "dgMenu"), "MenuId", MenuB.ToString()).Cells["MenuVisible"].Value = false;
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            Assert.Equal("T|F", TestDb.Scalar("select group_concat(M_Visible order by M_Id separator '|') from m_menumaster where M_Id in (@p0, @p1)", MenuA, MenuB));
        }

        [Fact]
        public void Reminder_saves_the_grid_and_the_list_finds_a_reminder_by_name_and_date()
        {
            TestDb.Exec("delete from reminder");
            reminder form = Open<reminder>();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgRemind");
                grid.Rows.Add("", "15/08/2024", "Test Ravi", "Birthday", "", false);
                grid.Rows.Add("", "20/09/2024", "Test Mala", "Birthday", "", true);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Reminders Saved", FormsDriver.Said());
                // The cleared reminder leaves this screen.
                Assert.Equal(new[] { "Test Ravi" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["RName"].Value.ToString()));
            }
            finally { form.Close(); }
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from reminder")));

            reminderList list = Open<reminderList>();
            try
            {
                FormsDriver.Get<TextBox>(list, "txtName").Text = "mala";
                FormsDriver.Get<CheckBox>(list, "chkDate").Checked = true;
                FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = new DateTime(2024, 9, 20);
                FormsDriver.Get<DateTimePicker>(list, "dtpTo").Value = new DateTime(2024, 9, 20);
                FormsDriver.Click(list, "btnShow_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dgRemind");
                Assert.Equal("Test Mala|" + new DateTime(2024, 9, 20).ToString("dd/MM/yyyy"), string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RName"].Value + "|" + r.Cells["RDate"].Value)));
            }
            finally { list.Close(); }
        }
    }
}
