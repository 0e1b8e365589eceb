using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The main window's menus as a user meets them: no item ends the program, a screen closed or
    /// chosen twice opens again as itself, a screen opened from a list leaves the menu's own, the
    /// menus follow the rows (items without a screen hidden, their parents shown, a menu left empty
    /// hidden) and the rights of one user do not stay for the next.
    /// </summary>
    public class MainWindowMenuFaultsTests : IDisposable
    {
        static MainWindowMenuFaultsTests() { MessageBoxes.CloseAll(); }

        readonly mdi1ABM6 mdi;
        readonly Form salesReturnList = Program.frmZSalesReturnList, ledger = Program.frmZLedger, jobworkOutList = Program.frmZJobworkOutList, process2List = Program.frmZJobworkOutProcess2List;

        public MainWindowMenuFaultsTests()
        {
            FormsDriver.Open_Company();
            Program.frmZSalesReturnList = Program.frmZLedger = Program.frmZJobworkOutList = Program.frmZJobworkOutProcess2List = null;
            mdi = new mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            FormsDriver.Said();
        }

        public void Dispose()
        {
            foreach (Form f in mdi.MdiChildren) f.Close();
            mdi.Dispose();
            Program.frmZSalesReturnList = salesReturnList; Program.frmZLedger = ledger; Program.frmZJobworkOutList = jobworkOutList; Program.frmZJobworkOutProcess2List = process2List;
        }

        Form Only_Screen()
        {
            Application.DoEvents();
            Form f = Assert.Single(mdi.MdiChildren);
            Assert.False(f.IsDisposed);
            return f;
        }

        [Fact]
        public void A_screen_opens_again_after_it_is_closed_and_when_chosen_twice()
        {
            // Show_MenuForm (Sales Return Edit): chosen twice it closes itself first.
            FormsDriver.Click(mdi, "salesReturnEditToolStripMenuItem_Click");
            Type list = Only_Screen().GetType();
            FormsDriver.Click(mdi, "salesReturnEditToolStripMenuItem_Click");
            Assert.IsType(list, Only_Screen());
            Only_Screen().Close();
            FormsDriver.Click(mdi, "salesReturnEditToolStripMenuItem_Click");
            Assert.IsType(list, Only_Screen());

            // A handler of the first commit (Reports > Ledger), whose screen keeps no fresh copy.
            FormsDriver.Click(mdi, "mnuReportsLedger_Click");
            Form first = Only_Screen();
            first.Close();
            FormsDriver.Click(mdi, "mnuReportsLedger_Click");
            Assert.IsType(first.GetType(), Only_Screen());
            FormsDriver.Click(mdi, "mnuReportsLedger_Click");
            Assert.IsType(first.GetType(), Only_Screen());
        }

        [Fact]
        public void A_screen_closing_leaves_the_other_menus_their_own_screens()
        {
            Form outList = new Form();
            Program.frmZJobworkOutList = outList;
            var process2 = new ABM_6.Forms.Process.frmProcess2ManufacturingList { MdiParent = mdi };
            Program.frmZJobworkOutProcess2List = process2;
            process2.Show();
            process2.Close();
            Assert.Same(outList, Program.frmZJobworkOutList);
            Assert.IsType<ABM_6.Forms.Process.frmProcess2ManufacturingList>(Program.frmZJobworkOutProcess2List);

            // A screen opened from a list (not its menu) puts a copy of itself in the menu's place
            // as it closes: the menu keeps its own.
            var opened = new ABM_6.Forms.Process.frmProcess2ManufacturingList { MdiParent = mdi };
            Program.frmZJobworkOutProcess2List = null;
            opened.Show();
            opened.Close();
            Assert.Null(Program.frmZJobworkOutProcess2List);
        }

        [Fact]
        public void Balance_items_and_outside_programs_say_what_they_did_and_the_window_stays()
        {
            FormsDriver.Click(mdi, "checkAccountBalanceToolStripMenuItem2_Click");
            Assert.Contains("Account balances checked", FormsDriver.Said());
            FormsDriver.Click(mdi, "transferItemSrockToolStripMenuItem_Click");
            Assert.Contains("not in this build", FormsDriver.Said());

            FormsDriver.Click(mdi, "toolStripButton3_Click");
            Assert.Contains("RemortSupport1.exe cannot be started", FormsDriver.Said());
            FormsDriver.Click(mdi, "mnucalculator_Click");
            Assert.Contains("calc.exe cannot be started", FormsDriver.Said());
            Assert.False(mdi.IsDisposed);
        }

        [Fact]
        public void F5_opens_nothing_while_no_item_screen_is_named()
        {
            System.Data.DataRow row = Program.dtMenu.Select("M_Name = 'mnuMasterItemNew'").FirstOrDefault();
            object form = row == null ? null : row["M_Form"];
            if (row != null) row["M_Form"] = "";
            try
            {
                FormsDriver.Click(mdi, "mnuMasterItemDialog_Click");
                Assert.Empty(mdi.MdiChildren);
            }
            finally
            {
                if (row != null) row["M_Form"] = form;
            }
        }

        [Fact]
        public void Menus_follow_the_rows_parents_shown_items_without_screen_and_empty_menus_hidden()
        {
            Func<string, bool> shown = name => FormsDriver.Get<ToolStripMenuItem>(mdi, name).Available;
            Assert.True(shown("mnuMasterGroup") && shown("mnuMasterGroupNew"));
            Assert.True(shown("mnuMasterSupplier") && shown("mnuMasterSupplierNew"));
            Assert.True(shown("mnuMasterUnit"));
            foreach (string none in new[] { "joToolStripMenuItem", "jobworkListToolStripMenuItem",
                "mnuGProcessList", "checkItemBalanceToolStripMenuItem1", "monthlySummryToolStripMenuItem" })
                Assert.False(shown(none), none);
            Assert.True(shown("complainListToolStripMenuItem") && shown("complaintNewToolStripMenuItem") && shown("mnuPurchaseOrderList"));
            // Inquiry List has Inquiry New beside it (the Inquiry menu itself a row shows).
            Assert.True(shown("inquiryListToolStripMenuItem") && shown("inquiryNewToolStripMenuItem"));
        }

        [Fact]
        public void Rights_of_one_user_do_not_stay_for_the_next()
        {
            List<LorraTor.UserRights> rights = Program.LstUserRights;
            try
            {
                Program.LstUserRights = new List<LorraTor.UserRights> { new LorraTor.UserRights { MenuName = "mnuMasterAccountNew", UserVisible = "F" } };
                mdi.UserSttus();
                Assert.False(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMasterAccountNew").Enabled);
                Program.LstUserRights = new List<LorraTor.UserRights>();
                mdi.UserSttus();
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMasterAccountNew").Enabled);
            }
            finally
            {
                Program.LstUserRights = rights;
            }
        }

        /// <summary>
        /// A user saved in User New with the Unit row's Active unticked finds Master > Unit disabled
        /// after logging in; with it ticked, enabled (the Unit row named no menu item).
        /// </summary>
        [Fact]
        public void Unit_follows_the_Active_right_of_the_user()
        {
            int userId = Program.UserId;
            string dashboard = Program.UserdashboardFlag;
            List<LorraTor.UserRights> rights = Program.LstUserRights;
            TestDb.Exec("delete from user_master where UM_User = 'Test Unit Right'");
            var form = new ABM_6.Forms.frmUserNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Get<TextBox>(form, "txtUserName").Text = "Test Unit Right";
                FormsDriver.Get<TextBox>(form, "txtPassword").Text = "pw";
                FormsDriver.Get<DataGridView>(form, "dgRights").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["MenuRemarks"].Value) == "Unit").Cells["Active"].Value = false;
                FormsDriver.Click(form, "btnSave_Click");
                int id = Convert.ToInt32(TestDb.Scalar("select UM_Id from user_master where UM_User = 'Test Unit Right'"));
                Program.Set_User(id, "F");
                mdi.UserSttus();
                Assert.False(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMasterUnit").Enabled);
                TestDb.Exec("update z_userrights set ZR_Active = 'T' where ZR_UserId = @p0", id);
                Program.Set_User(id, "F");
                mdi.UserSttus();
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuMasterUnit").Enabled);
            }
            finally
            {
                form.Close();
                TestDb.Exec("delete from z_userrights where ZR_UserId in (select UM_Id from user_master where UM_User = 'Test Unit Right')");
                TestDb.Exec("delete from user_master where UM_User = 'Test Unit Right'");
                Program.UserId = userId; Program.UserdashboardFlag = dashboard; Program.LstUserRights = rights;
            }
        }

        /// <summary>
        /// OpenCompany to a company without the Amisys row (README, row 900) hides the Amisys menu
        /// that the company before showed, as the designer has it.
        /// </summary>
        [Fact]
        public void A_menu_no_row_names_is_as_designed_after_opening_another_company()
        {
            try
            {
                TestDb.Exec("insert into m_menumaster (M_Id, M_Name, M_Visible) values (900, 'mnuAmisys', 'T')");
                FormsDriver.Open_Company();
                mdi.MenuVisible();
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuAmisys").Available);
                TestDb.Exec("delete from m_menumaster where M_Id = 900");
                FormsDriver.Open_Company();
                mdi.MenuVisible();
                Assert.False(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnuAmisys").Available);
            }
            finally
            {
                TestDb.Exec("delete from m_menumaster where M_Id = 900");
                FormsDriver.Open_Company();
            }
        }
    }
}
