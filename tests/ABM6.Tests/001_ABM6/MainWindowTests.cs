/*
 * Drives the main window and the new-company screen against the company that
 * FormsDriver.Open_Company opens. The tests check which menu items are available, that a menu
 * click opens the screen its menu row names, and what a new company gets: its database, its folder
 * with settings and a rpts folder, and captions that fit the screen. Each test opens the company
 * first and disposes the forms it made in finally. The two new-company tests also drop the
 * database or delete the folder they created, so a failed assertion leaves nothing behind for the
 * next test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using ClassLibrary1;
using Xunit;

namespace ABM6.Tests
{
    public class MainWindowTests
    {
        static MainWindowTests()
        {
            MessageBoxes.CloseAll();
        }

        [Fact]
        public void Main_window_opens_with_no_pending_patch_and_a_menu_opens_the_screen_the_menu_table_names()
        {
            FormsDriver.Open_Company();
            mdi1ABM6 mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                // Pumps the message queue so messages posted while the window is shown are handled
                // before its children are counted.
                Application.DoEvents();
                // A database made from Crete.txt is at the exe's patch level: no patch screen.
                Assert.Empty(mdi.MdiChildren);
                // Available is checked rather than Visible: Visible reads false for any item whose
                // drop-down is not open, while Available reflects the item's own setting.
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMasterAccountList").Available);
                Assert.False(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuQuoteNew").Available);

                FormsDriver.Click(mdi, "mnuMasterAccountList_Click");
                // Assert.Single checks there is exactly one child and returns it for the type
                // check.
                Assert.IsType<ABM_6.Forms.Account.frmAccountList>(Assert.Single(mdi.MdiChildren));
            }
            finally
            {
                mdi.Dispose();
            }
        }

        [Fact]
        public void New_company_gets_its_database_from_Crete_txt_with_its_row_menus_and_patch_level()
        {
            FormsDriver.Open_Company();
            // Drops any leftover database of this name, so the save starts clean even when an
            // earlier run stopped before its cleanup.
            TestDb.Exec("DROP DATABASE IF EXISTS abm6newco");
            frmNewCompany f = new frmNewCompany();
            try
            {
                f.Show();
                f.SaveFlag = "New";
                FormsDriver.Get<TextBox>(f, "txtCompName").Text = "New Company";
                // The company code is also the database name that the assertions below query
                // directly.
                FormsDriver.Get<TextBox>(f, "txtCompCode").Text = "abm6newco";
                FormsDriver.Click(f, "btnSave_Click");

                Assert.Equal("New Company", TestDb.Scalar("select Cmp_Name from abm6newco.company_master"));
                Assert.Equal("frmAccountList", TestDb.Scalar("select M_Form from abm6newco.m_menumaster where M_Name = 'mnuMasterAccountList'"));
                // The new database's patch history must reach row 363.
                Assert.Equal(363, Convert.ToInt32(TestDb.Scalar("select max(P_Id) from abm6newco.z_patch_history_1617")));
            }
            finally
            {
                f.Dispose();
                TestDb.Exec("DROP DATABASE IF EXISTS abm6newco");
                // The save can also leave a folder named after the code beside the program; it is
                // removed with its contents.
                if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "abm6newco")))
                    Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "abm6newco"), true);
                FormsDriver.Open_Company();
            }
        }

        [Fact]
        public void New_company_folder_beside_the_program_gets_its_settings_and_report_folder_without_an_error()
        {
            FormsDriver.Open_Company();
            // Derived from the test database's name, so each test database gets its own folder.
            // For example, a database named x gives code xnc and the folder xnc beside the
            // program.
            string code = TestDb.Name + "nc";
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code);
            frmNewCompany f = new frmNewCompany();
            try
            {
                FormsDriver.Get<TextBox>(f, "txtCompCode").Text = code;
                // Called without showing the form; an empty Said afterwards means no message was
                // raised while the folder was made.
                f.Create_NewCompanyFolder();
                Assert.Equal("", FormsDriver.Said());
                Assert.True(Directory.Exists(Path.Combine(folder, "rpts")));
                // The settings file is named after the code, inside its folder.
                Assert.Equal("10100107", INIAccess.INIRead(Path.Combine(folder, code + ".ini"), "Global", "GrpCash"));
            }
            finally
            {
                f.Dispose();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Company_New_from_its_menu_shows_its_captions_whole()
        {
            FormsDriver.Open_Company();
            mdi1ABM6 mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                FormsDriver.Click(mdi, "companyNewToolStripMenuItem_Click");
                Form f = Assert.Single(mdi.MdiChildren);
                Label name = FormsDriver.Get<Label>(f, "label1");
                // The label's left edge, in form client coordinates, must lie between 0 and the
                // client width minus the label's width, so the whole caption fits. For example, a
                // client width of 800 and a label width of 120 allow X from 0 to 680.
                Assert.InRange(f.PointToClient(name.PointToScreen(Point.Empty)).X, 0, f.ClientSize.Width - name.Width);
            }
            finally
            {
                mdi.Dispose();
            }
        }
    }
}
