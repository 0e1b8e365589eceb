/*
 * Drives the MDI-folder screens through their handlers and checks the messages they report and the
 * rows they leave in the test database. Each test opens a form, sets controls found by name
 * through FormsDriver, invokes a handler by name, then reads FormsDriver.Said and queries TestDb.
 * Tests that insert rows, write files or change Program settings undo this at their end, mostly in
 * finally blocks. This keeps the shared database and Program.oGlobal as the next test expects
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using ClassLibrary1;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The screens of the MDI folder that the main window opens: the restore list of a backup
    /// folder (frmrestore), the e-way bill distance reply (frmEwaybill), a repair of the bug list
    /// (frmBugList) and the patch screen (frmPatchHistory1617). Test rows use ids from 98600 up.
    /// </summary>
    public class MdiFolderFormsTests
    {
        /// <summary>
        /// The same two ids are used as invoice_master ids and invoice_transaction ids, so the
        /// bug-list test clears both tables by them before and after.
        /// </summary>
        const long Invoice = 98601, Commission = 98602;

        /// <summary>
        /// xUnit builds a new instance for each test, so the company is reopened before every test
        /// in this class.
        /// </summary>
        public MdiFolderFormsTests()
        {
            FormsDriver.Open_Company();
        }

        /// <summary>
        /// Requires a parameterless constructor. DoEvents lets the Show and Load messages run
        /// before the test touches controls. Said is called once and its result dropped, so later
        /// Said checks are read after the action under test.
        /// </summary>
        static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        /// <summary>Runs a handler with its own button as sender, as the button's click does.</summary>
        static void Press(Form form, string button, string handler)
        {
            // Looking the button up by name first makes the handler see the same sender a real
            // click would pass.
            Button btn = FormsDriver.Get<Button>(form, button);
            // The handler is found by name whether public or not. If none matches, GetMethod
            // returns null and Invoke throws NullReferenceException. If the handler itself throws,
            // reflection wraps it in a TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { btn, EventArgs.Empty });
        }

        [Fact]
        public void Restore_lists_the_company_of_a_backup_folder_and_asks_for_a_selection()
        {
            // The company INI (written by frmNewCompany with the code and name) goes into the
            // backup beside the dump; the test database has none, so one is made for the test.
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.MyCmp2.CompanyINI.Replace('\\', Path.DirectorySeparatorChar));
            // Recorded before writing, so the finally block deletes the INI only when this test
            // created it and leaves an existing one in place.
            bool made = !File.Exists(ini);
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            INIAccess.INIWrite(ini, "Company", "CmpCode", Program.CmpCode);
            INIAccess.INIWrite(ini, "Company", "CmpName", "Test Restore Cmp");
            string folder = Path.Combine(Path.GetTempPath(), "abm6mdi-restore");
            // Removing any leftover folder makes the grid's single expected row come from this
            // run's backup only.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            try
            {
                frmbackup backup = Open<frmbackup>();
                // The backup form is closed even if the backup throws, before the restore form
                // opens.
                try { backup.Backup_Company(folder); }
                finally { backup.Close(); }

                frmrestore restore = Open<frmrestore>();
                try
                {
                    FormsDriver.Get<TextBox>(restore, "txtBackupLoc").Text = folder;
                    // FillGV reads the folder typed into txtBackupLoc. Columns 2, 3 and 4 of its
                    // one row must hold the company code, the name written to the INI and the
                    // folder itself.
                    restore.FillGV();
                    DataGridView grid = FormsDriver.Get<DataGridView>(restore, "dataGridView1");
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal(Program.CmpCode, grid[2, 0].Value);
                    Assert.Equal(INIAccess.INIRead(ini, "Company", "CmpName"), grid[3, 0].Value);
                    Assert.Equal(folder, grid[4, 0].Value);

                    // No grid row is selected, so Start must stop with the selection prompt
                    // instead of importing.
                    FormsDriver.Click(restore, "btnStart_Click");
                    Assert.Contains("Select Record you Want To Import", FormsDriver.Said());
                }
                finally { restore.Close(); }
            }
            finally
            {
                if (made) File.Delete(ini);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Ewaybill_reads_the_distance_from_the_pincode_reply()
        {
            frmEwaybill form = Open<frmEwaybill>();
            try
            {
                // The reply is an error whose text carries the distance. For "…pincodes is 870, …"
                // the handler must report exactly "870".
                FormsDriver.Get<TextBox>(form, "textBox2").Text = "{\"error\":\"Distance between these two pincodes is 870, the entered distance is more\"}";
                FormsDriver.Click(form, "button10_Click");
                Assert.Equal("870", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Ewaybill_search_shows_the_taxpayer_names_whole()
        {
            frmEwaybill form = Open<frmEwaybill>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtResult").Text = "{\"lgnm\":\"Shree Traders\",\"tradeNam\":\"Shree Fabrics\",\"pradr\":{\"bno\":\"12\",\"flno\":\"1\",\"bnm\":\"Ring Road\",\"st\":\"Main\",\"loc\":\"Surat\",\"pncd\":\"395002\",\"stcd\":\"Gujarat\",\"lt\":\"\"}}";
                FormsDriver.Click(form, "button4_Click");
                // The legal name, trade name, building number, floor and building name come first,
                // one per line. StartsWith is used because the rest of the address follows them.
                Assert.StartsWith(string.Join(Environment.NewLine, "Shree Traders", "Shree Fabrics", "12", "1", "Ring Road"), FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Ewaybill_Get_Token_shows_an_error_reply_and_keeps_no_token()
        {
            string url = Program.oGlobal.WebURLWay;
            // The e-way URL is pointed at a local address for this test and put back in finally.
            // The token request therefore ends in an error message and txtToken stays empty.
            Program.oGlobal.WebURLWay = "http://127.0.0.1:9/";
            frmEwaybill form = Open<frmEwaybill>();
            try
            {
                FormsDriver.Click(form, "button1_Click");
                Assert.NotEqual("", FormsDriver.Said());
                Assert.Equal("", FormsDriver.Get<TextBox>(form, "txtToken").Text);
            }
            finally { form.Close(); Program.oGlobal.WebURLWay = url; }
        }

        [Fact]
        public void Ewaybill_sandbox_e_invoice_token_comes_from_the_company_e_way_server()
        {
            // The server's store file is deleted before and after, so each run starts with an
            // empty store.
            string url = Program.oGlobal.WebURLWay, store = Path.Combine(Path.GetTempPath(), "abm6-eway-98600.json");
            File.Delete(store);
            Program.oGlobal.WebURLWay = "http://127.0.0.1:18986/";
            frmEwaybill form = Open<frmEwaybill>();
            // The try/finally is the using's body. The form is therefore closed and the URL
            // restored before the server is disposed.
            using (var server = new OrderServer.OrderServer(store))
            try
            {
                server.Start(Program.oGlobal.WebURLWay);
                FormsDriver.Click(form, "button5_Click");
                // The failure message is whatever the form reported, so a failed token request
                // shows its reason; success is a 32-character token.
                Assert.True(FormsDriver.Get<TextBox>(form, "txtToken").Text.Length == 32, FormsDriver.Said());
            }
            finally { form.Close(); Program.oGlobal.WebURLWay = url; File.Delete(store); }
        }

        [Fact]
        public void List_Group_adds_the_typed_keyword_under_the_chosen_group_only()
        {
            const long GrpNo = 98650;
            TestDb.Exec("delete from z_keywords where Z_GrpNo = @p0", GrpNo);
            // The form is built by hand because it needs its keyword code, group number and size
            // set before Show.
            frmListGroup form = new frmListGroup { strKeyCode = "TestKw", intKeyNo = GrpNo, W_Width = 300, H_Height = 300 };
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtName").Text = "Test Keyword";
                FormsDriver.Click(form, "btnAdd_Click");
                // With no group chosen, Add must prompt and write nothing for this group number.
                Assert.Contains("Select Group", FormsDriver.Said());
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_keywords where Z_GrpNo = @p0", GrpNo)));

                // Choosing a state is what the second Add needs to insert the row and select it.
                FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("Test Keyword", form.SelItem.Text);
            }
            finally
            {
                form.Close();
            }
            // Checked after the form is closed: keyword code, flag I, typed value and the chosen
            // state as remarks, in one row.
            Assert.Equal("TestKw|I|Test Keyword|Gujarat", TestDb.Scalar("select concat_ws('|', Z_KeyWord, Z_Flag, Z_KeyValue, Z_Remarks) from z_keywords where Z_GrpNo = @p0", GrpNo));
            TestDb.Exec("delete from z_keywords where Z_GrpNo = @p0", GrpNo);
        }

        [Fact]
        public void Bug_List_links_each_invoice_to_its_commission_voucher()
        {
            // Leftover rows are deleted first so the inserts cannot hit duplicate ids.
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Invoice, Commission);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Invoice, Commission);
            // The invoice starts with IM_CommId 0 and the commission has its own prefix. The only
            // link is the commission's transaction row pointing at the invoice through IT_RefId.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_CommId) values (@p0, 'S', 0), (@p1, 'AC', 0)", Invoice, Commission);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_RefId) values (@p0, @p1)", Commission, Invoice);
            frmBugList form = Open<frmBugList>();
            try
            {
                FormsDriver.Click(form, "button2_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
                // The repair must copy the commission's id into the invoice's IM_CommId.
                Assert.Equal(Commission, Convert.ToInt64(TestDb.Scalar("select IM_CommId from invoice_master where IM_Id = @p0", Invoice)));
            }
            finally
            {
                form.Close();
                TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Invoice, Commission);
                TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Invoice, Commission);
            }
        }

        [Fact]
        public void A_patch_runs_only_after_the_previous_one_and_is_recorded_in_the_history()
        {
            TestDb.Exec("delete from z_patch_history_1617 where P_Id = 165");
            Program.oGlobal.RunAllCompanyPatch = "F";
            frmPatchHistory1617 form = Open<frmPatchHistory1617>();
            try
            {
                // An enabled 164 button marks the previous patch as not yet run, so 165 must
                // refuse and record no history row.
                FormsDriver.Get<Button>(form, "btnPatch164").Enabled = true;
                Press(form, "btnPatch165", "btnPatch165_Click");
                Assert.Contains("Please Run Previous Patch", FormsDriver.Said());
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_patch_history_1617 where P_Id = 165")));

                // With 164 done (disabled) and 165 enabled, the patch must run, disable its own
                // button and write its history row.
                FormsDriver.Get<Button>(form, "btnPatch164").Enabled = false;
                FormsDriver.Get<Button>(form, "btnPatch165").Enabled = true;
                Press(form, "btnPatch165", "btnPatch165_Click");
                Assert.Contains("Success", FormsDriver.Said());
                Assert.False(FormsDriver.Get<Button>(form, "btnPatch165").Enabled);
                // The history row's developer column is checked against a fixed value.
                Assert.Equal("Brasadex", TestDb.Scalar("select P_Develope from z_patch_history_1617 where P_Id = 165"));
            }
            finally
            {
                form.Close();
                TestDb.Exec("delete from z_patch_history_1617 where P_Id = 165");
            }
        }

        [Fact]
        public void Patch_buttons_up_to_the_recorded_patch_are_disabled()
        {
            int recorded = Program.MaxPatchTableNo;
            // With 164 recorded as the last patch, ReadBtn must disable buttons up to 164, leave
            // 165 enabled and select the first tab.
            Program.MaxPatchTableNo = 164;
            frmPatchHistory1617 form = Open<frmPatchHistory1617>();
            try
            {
                form.ReadBtn();
                // No message naming ReadBtn may appear, so ReadBtn itself reported no error.
                Assert.DoesNotContain("ReadBtn", FormsDriver.Said());
                Assert.False(FormsDriver.Get<Button>(form, "btnPatch164").Enabled);
                Assert.True(FormsDriver.Get<Button>(form, "btnPatch165").Enabled);
                Assert.Same(FormsDriver.Get<TabPage>(form, "tabPage1"), FormsDriver.Get<TabControl>(form, "tabControl1").SelectedTab);
            }
            finally
            {
                // Closing with a patch pending ends the program, so the number goes back first.
                Program.MaxPatchTableNo = recorded;
                form.Close();
            }
        }
    }
}
