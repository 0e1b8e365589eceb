using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using ABM_6.Setting;
using ClassLibrary1;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The main window's setting and admin screens (ABM_6.Setting, the year roll-over, the query
    /// tool and the database changes) on the test database. The company INI is put back as it
    /// was after each test that writes it.
    /// </summary>
    public class SettingMainWindowFormsTests : IDisposable
    {
        const long GrpFrom = 987101, GrpTo = 987102, Acc = 987103, YearAcc = 987104;
        readonly string iniFile;
        readonly string iniBefore;

        public SettingMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            iniFile = Program.MyCmp2.CompanyINI.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(iniFile))
                iniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, iniFile);
            iniBefore = File.Exists(iniFile) ? File.ReadAllText(iniFile) : null;
        }

        public void Dispose()
        {
            if (iniBefore == null)
                File.Delete(iniFile);
            else
                File.WriteAllText(iniFile, iniBefore);
        }

        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void Year_roll_over_lists_the_new_year_and_carries_the_closing_into_its_opening()
        {
            TestDb.Exec("delete from account_master where AM_AccId = @p0", YearAcc);
            TestDb.Exec("delete from account_balance where AB_AccId = @p0", YearAcc);
            TestDb.Exec("delete from vouchers where V_AccId = @p0", YearAcc);
            TestDb.Exec("delete from financial_year where F_Year = '2025-2026'");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_Year, AM_Opening, AM_OpeningSign, AM_UpOpening) " +
                "values (@p0, 'Test Year Roll', 'A', 0, 'A', 3, 'F', '2024-2025', 100, 'D', 'T')", YearAcc);
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Amt, V_Sign, V_Date) values (987900, @p0, 50, 'D', '2024-06-01')", YearAcc);
            INIAccess.INIDelete(Program.MyCmp2.CompanyINI, "Common");

            frmYearChanges form = Open(new frmYearChanges2526());
            // The year screens are the one written screen, whose handlers reflection finds there.
            typeof(frmYearChanges).GetMethod("btnChange_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

            Assert.Equal("2", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "Common", "Year", ""));
            Assert.Equal("2025-2026", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "Common", "Year2", ""));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from financial_year where F_Year = '2025-2026'")));
            Assert.Equal(150m, Convert.ToDecimal(TestDb.Scalar("select AB_Opening from account_balance where AB_AccId = @p0 and AB_Year = '2025-2026'", YearAcc)));
            Assert.Equal("D", TestDb.Scalar("select AB_OpeningSign from account_balance where AB_AccId = @p0 and AB_Year = '2025-2026'", YearAcc));
            form.Close();
        }

        [Fact]
        public void Change_group_moves_the_account_picked_under_its_group_to_the_other_group()
        {
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", GrpFrom, GrpTo, Acc);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Acc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test Grp From', 'A', 1, 'G', 2, 'F')", GrpFrom);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test Grp To', 'A', 1, 'G', 2, 'F')", GrpTo);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test Grp Moved', 'A', @p1, 'A', 3, 'F')", Acc, GrpFrom);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Acc);

            frmChangeGroup form = Open(new frmChangeGroup());
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbFromGroup"), GrpFrom);
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbAccount"), Acc);
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbToGroup"), GrpTo);
            FormsDriver.Click(form, "btnChange_Click");

            Assert.Equal(GrpTo, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", Acc)));
            form.Close();
        }

        [Fact]
        public void Global_setting_saves_the_grid_as_the_setting_table_and_the_program_reads_it()
        {
            TestDb.Exec("delete from setting where S_Name = 'Invoice' and S_Keyword = 'Days1'");
            frmGlobalSetting form = Open(new frmGlobalSetting());
            try
            {
                FormsDriver.Get<DataTable>(form, "dtSetting").Rows.Add("Invoice", "Days1", "45");
                FormsDriver.Click(form, "btnSave_Click");

                Assert.Equal("45", TestDb.Scalar("select S_Value from setting where S_Name = 'Invoice' and S_Keyword = 'Days1'"));
                Assert.Equal(45, Program.oGlobal.Days1);
            }
            finally
            {
                TestDb.Exec("delete from setting where S_Name = 'Invoice' and S_Keyword = 'Days1'");
                form.Close();
            }
        }

        [Fact]
        public void Ageing_days_are_kept_as_the_bands_of_the_company_ini()
        {
            frmAgeingDays form = Open(new frmAgeingDays());
            FormsDriver.Get<TextBox[]>(form, "txtFrom")[1].Text = "46";
            FormsDriver.Get<TextBox[]>(form, "txtTo")[1].Text = "90";
            FormsDriver.Click(form, "btnSave_Click");

            Assert.Equal("46", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "AgeingDays", "F2", ""));
            Assert.Equal("90", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "AgeingDays", "T2", ""));
            form.Close();
        }

        /// <summary>Ageing Days Setting's header band lies clear of the band rows: it covered Band 3.</summary>
        [Fact]
        public void Ageing_days_header_leaves_the_band_boxes_clear()
        {
            frmAgeingDays form = Open(new frmAgeingDays());
            try
            {
                Label header = FormsDriver.Get<Label>(form, "lblHeader");
                System.Drawing.Rectangle h = header.RectangleToScreen(header.ClientRectangle);
                var under = FormsDriver.Get<TextBox[]>(form, "txtFrom").Concat(FormsDriver.Get<TextBox[]>(form, "txtTo")).Where(t => t.RectangleToScreen(t.ClientRectangle).IntersectsWith(h));
                Assert.Equal("", string.Join(",", under.Select(t => t.Name)));
            }
            finally { form.Close(); }
        }

        /// <summary>The setting screens' header lies clear of their grid and boxes: the theme centred it over them.</summary>
        [Theory]
        [InlineData(typeof(frmSettingINI))]
        [InlineData(typeof(frmChangeGroup))]
        [InlineData(typeof(frmLetterheadSetting))]
        public void Setting_screen_header_leaves_its_fields_clear(Type screen)
        {
            Form form = Open((Form)Activator.CreateInstance(screen));
            try
            {
                Control header = form.Controls.Find("lblHeader", true)[0];
                System.Drawing.Rectangle h = header.RectangleToScreen(header.ClientRectangle);
                var under = form.Controls.Find("gbMain", true)[0].Controls.Cast<Control>().Where(c => c != header && c != header.Parent && c.RectangleToScreen(c.ClientRectangle).IntersectsWith(h));
                Assert.Equal("", string.Join(",", under.Select(c => c.Name)));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Company_setting_writes_changed_keys_and_removes_deleted_ones()
        {
            INIAccess.INIWrite(Program.MyCmp2.CompanyINI, "TestSetting", "Keep", "1");
            INIAccess.INIWrite(Program.MyCmp2.CompanyINI, "TestSetting", "Drop", "2");
            frmsetting form = Open(new frmsetting());
            DataTable dt = (DataTable)typeof(frmSettingINI).GetField("dtIni", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            foreach (DataRow dr in dt.Select("Section = 'TestSetting'"))
            {
                if (dr["Key"].ToString() == "Keep") dr["Value"] = "5";
                else dr.Delete();
            }
            typeof(frmSettingINI).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

            Assert.Equal("5", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "TestSetting", "Keep", ""));
            Assert.Equal("gone", INIAccess.INIRead(Program.MyCmp2.CompanyINI, "TestSetting", "Drop", "gone"));
            form.Close();
        }

        [Fact]
        public void Letter_head_is_saved_and_shown_again()
        {
            frmLetterheadSetting form = Open(new frmLetterheadSetting());
            DataGridView dgv = FormsDriver.Get<DataGridView>(form, "dgvLetterHead");
            dgv.Rows[0].Cells["colCmpName"].Value = "Test Letter Co";
            dgv.Rows[1].Cells["colAddress"].Value = "Ring Road";
            FormsDriver.Click(form, "btnSave_Click");
            form.Close();

            form = Open(new frmLetterheadSetting());
            dgv = FormsDriver.Get<DataGridView>(form, "dgvLetterHead");
            Assert.Equal("Test Letter Co", dgv.Rows[0].Cells["colCmpName"].Value);
            Assert.Equal("Ring Road", dgv.Rows[1].Cells["colAddress"].Value);
            form.Close();
        }

        [Fact]
        public void Execute_query_shows_the_rows_of_the_query()
        {
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Acc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_DeleteFlag) values (@p0, 'Test Query Row', 'A', 'F')", Acc);
            ExecuteQuery form = Open(new ExecuteQuery());
            FormsDriver.Get<TextBox>(form, "txtQuery").Text = "select AM_AccId, AM_AccName from account_master where AM_AccId = " + Acc;
            FormsDriver.Click(form, "btnExecute_Click");

            DataTable dt = (DataTable)FormsDriver.Get<DataGridView>(form, "dgvResult").DataSource;
            Assert.Equal("Test Query Row", ((DataRow)Assert.Single(dt.Rows))["AM_AccName"]);
            form.Close();
        }

        [Fact]
        public void Database_changes_make_the_tables_and_columns_of_the_script_that_are_missing()
        {
            TestDb.Exec("drop table if exists barcode_setting");
            TestDb.Exec("alter table z_report_header drop column if exists Z_Term5");
            try
            {
                frmdatabaseChanges form = Open(new frmdatabaseChanges());
                FormsDriver.Click(form, "btnUpdate_Click");
                form.Close();

                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from information_schema.tables where table_schema = database() and table_name = 'barcode_setting'")));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from information_schema.columns where table_schema = database() and table_name = 'z_report_header' and column_name = 'Z_Term5'")));
            }
            finally
            {
                TestDb.Exec("create table if not exists barcode_setting (b_Id decimal(20,0))");
                TestDb.Exec("alter table z_report_header add column if not exists Z_Term5 varchar(100)");
            }
        }
    }
}
