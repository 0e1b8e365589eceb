/*
 * Drives the program's Windows Forms screens against the test database and checks what each one
 * shows, saves or writes to disk. The constructor opens the company and then runs Dispose, so each
 * test starts without rows under the fixed ids Bank, Cust and Item. xUnit calls Dispose again
 * after the test. Each test shows a form through Open, sets its controls, and runs its handlers by
 * name through FormsDriver. It then reads the message text from FormsDriver.Said and checks the
 * grid, the database, files or HTTP requests. Tests that change shared state, such as
 * Program.CmpCode, INI keys or the letter-head table, either put it back in a finally block or
 * clear it first.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using ClassLibrary1;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Reports, utilities and settings that failed or ended the program: the ledger opened from
    /// the menu, the bank slip's customer combo, backup and restore, the letter head's terms, the
    /// sync without a server, the settings grid over a large INI, the GSTR-1 CSV export and the
    /// stock reports of a company without item groups.
    /// </summary>
    public class ReportsUtilitiesFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids shared by every test, so Dispose can delete exactly the rows the tests insert.
        /// Item is also stored as IB_AccId in items_balance, which is why Dispose matches it there.
        /// </summary>
        const long Bank = 987101, Cust = 987102, Item = 987103;

        /// <summary>
        /// A static constructor, so MessageBoxes.CloseAll runs once, before the first test instance
        /// is built.
        /// </summary>
        static ReportsUtilitiesFormsTests() { MessageBoxes.CloseAll(); }

        public ReportsUtilitiesFormsTests()
        {
            FormsDriver.Open_Company();
            // Clearing here as well as after the test means rows left by an earlier run that
            // stopped before Dispose cannot collide with this test's inserts or change its counts.
            Dispose();
        }

        /// <summary>
        /// Deletes only rows keyed by Bank, Cust or Item. Rows under other ids that a test inserts
        /// are removed in that test's own finally block.
        /// </summary>
        public void Dispose()
        {
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Bank, Cust);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Bank, Cust);
            TestDb.Exec("delete from account_balance where AB_AccId in (@p0, @p1)", Bank, Cust);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Bank, Cust);
            TestDb.Exec("delete from u_reciept_transaction where RT_CustId = @p0", Cust);
            TestDb.Exec("delete from u_reciept_master where RM_BankId = @p0", Bank);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", Item);
            TestDb.Exec("delete from items_balance where IB_AccId = @p0", Item);
        }

        /// <summary>
        /// Shows the form and runs DoEvents so its load handlers and queued messages are processed.
        /// Said is called and its result dropped, so the next Said read by a test is meant to cover
        /// only what follows the load. The same form is returned so a call can be wrapped around
        /// its constructor.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void Ledger_opened_from_the_menu_shows_the_account_picked_on_it()
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'RU Cust', 0, 'A', 'F')", Cust);
            // The voucher is dated three days after Program.FromDate and carries sign 'C' for 700,
            // so the ledger should list it with 700 in the Credit column.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_EntryType, V_SrNo, V_MacId, V_RecId, V_UserId, V_Date, V_Amt, V_Sign, V_Type, V_VchNo, V_VoucherNo, V_Year) values " +
                "(987111, @p0, 'RCPT', 1, 0, 0, 0, @p1, 700, 'C', 'Receipt', 1, 'R-1', '2024-2025')", Cust, Program.FromDate.AddDays(3));
            var mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                Application.DoEvents();
                FormsDriver.Click(mdi, "mnuReportsLedger_Click");
                // Assert.Single fails unless the menu click left exactly one MDI child, and IsType
                // fails unless that child is the ledger report.
                var form = Assert.IsType<ABM_6.Reports.Ledger.frmLedgerReport>(Assert.Single(mdi.MdiChildren));
                Application.DoEvents();
                var picker = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "AlstAccName");
                // The list hands back the account as its pick does: the name, then the id.
                picker.SelText = "RU Cust";
                picker.SelId = (int)Cust;
                // An empty Said after the pick means selecting the account raised no message box.
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Single throws if voucher R-1 appears zero times or more than once in the grid.
                var vch = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["VchNo"].Value) == "R-1");
                Assert.Equal("700", Convert.ToString(vch.Cells["Credit"].Value));
                Assert.Equal("Ledger : RU Cust", form.Text);
            }
            finally
            {
                mdi.Dispose();
                // The static form reference is cleared so a later test does not reach this
                // disposed ledger through Program.
                Program.frmZLedger = null;
            }
        }

        [Fact]
        public void Main_window_on_the_screen_run_sh_starts_shows_the_whole_menu_bar_to_Setting_and_Help()
        {
            var mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                // Stretching the window to the full primary screen fixes the width the menu strip
                // lays out in.
                mdi.Bounds = Screen.PrimaryScreen.Bounds;
                Application.DoEvents();
                foreach (string menu in new[] { "mnuSetting", "helpToolStripMenuItem" })
                {
                    var item = FormsDriver.Get<ToolStripMenuItem>(mdi, menu);
                    // A menu that is not available takes no place in the strip, so it is skipped
                    // rather than checked.
                    if (!item.Available) continue;
                    // Placement Main means the item stayed on the strip and was not moved into the
                    // overflow, and the next check requires its right edge to lie within the
                    // strip's width.
                    Assert.Equal(ToolStripItemPlacement.Main, item.Placement);
                    Assert.True(item.Bounds.Right <= mdi.MainMenuStrip.Width, menu + " " + item.Bounds);
                }
            }
            finally { mdi.Dispose(); }
        }

        [Fact]
        public void Bank_slip_saves_the_customer_picked_in_the_grid_combo_by_its_id()
        {
            var form = Open(new ABM_6.Forms.Utilites.frmBankSlip_New());
            try
            {
                var bank = FormsDriver.Get<ComboBox>(form, "cmbBank");
                // The bank is added as a name and id pair, and SelectedIndex is set to the last
                // index, which is the item just added.
                bank.Items.Add(new AmisysItem("RU Bank", Bank));
                bank.SelectedIndex = bank.Items.Count - 1;
                // The customer must be among the column's items, or the cell cannot hold the value
                // picked in its combo.
                FormsDriver.Get<DataGridViewComboBoxColumn>(form, "colCustomer").Items.Add(new AmisysItem("RU Cust", Cust));
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvCheque");
                int r = grid.Rows.Add();
                grid["colAmt", r].Value = "900";
                // The user picks the customer in the cell's combo.
                grid.CurrentCell = grid["colCustomer", r];
                // BeginEdit(false) starts editing without selecting the cell's text and returns
                // true only if an editing control was shown. That editing control is then the
                // ComboBox used below.
                Assert.True(grid.BeginEdit(false));
                var combo = (ComboBox)grid.EditingControl;
                combo.SelectedIndex = combo.FindStringExact("RU Cust");
                // CommitEdit pushes the combo's pick into the cell before EndEdit closes the
                // editor. The next two asserts check that the cell stores the id while it displays
                // the name.
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                grid.EndEdit();
                Assert.Equal(Cust, Convert.ToInt64(grid["colCustomer", r].Value));
                Assert.Equal("RU Cust", grid["colCustomer", r].FormattedValue);

                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            // Checked after the form is closed: exactly one saved transaction row must carry both
            // the customer's id and its name.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from u_reciept_transaction where RT_CustId = @p0 and RT_CustName = 'RU Cust'", Cust)));
        }

        [Fact]
        public void Backup_of_a_company_with_a_short_code_is_restored_into_its_database()
        {
            const string Code = "ru";
            string folder = Path.Combine(Path.GetTempPath(), "abm6-ru-backup");
            // CompanyINI is written with backslashes, which are swapped for the platform separator
            // before the path is joined to the base directory.
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.MyCmp2.CompanyINI.Replace('\\', Path.DirectorySeparatorChar));
            // A null copy records that the INI did not exist, so the finally block deletes it
            // instead of writing the old text back.
            string iniCopy = File.Exists(ini) ? File.ReadAllText(ini) : null;
            string code = Program.CmpCode;
            TestDb.Exec("drop database if exists " + Code);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The account goes into the company's current database before the code changes, so it
            // is part of what the backup dumps. After the restore it must be readable from the
            // database named "ru".
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_DeleteFlag) values (@p0, 'RU Restored', 0, 'F')", Cust);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                INIAccess.INIWrite(ini, "Company", "CmpCode", Code);
                INIAccess.INIWrite(ini, "Company", "CmpName", "RU Company");
                Program.CmpCode = Code;
                var backup = Open(new frmbackup());
                try { backup.Backup_Company(folder); }
                finally { backup.Close(); }
                // The backup is expected at folder, then the code, then the code followed by .sql.
                Assert.True(File.Exists(Path.Combine(folder, Code, Code + ".sql")));

                var restore = Open(new frmrestore());
                try
                {
                    FormsDriver.Get<TextBox>(restore, "txtBackupLoc").Text = folder;
                    restore.FillGV();
                    DataGridView grid = FormsDriver.Get<DataGridView>(restore, "dataGridView1");
                    // The restore grid must list exactly one backup found under the folder, with
                    // the company code in its third column.
                    Assert.Equal(Code, Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[2].Value);
                    // Setting the first column to 1 ticks that backup so Start restores it.
                    grid[0, 0].Value = 1;
                    FormsDriver.Click(restore, "btnStart_Click");
                    Assert.Contains("Success", FormsDriver.Said());
                }
                finally { restore.Close(); }
                // The table is qualified with the database name, so the query reads the restored
                // copy and not the current company.
                Assert.Equal("RU Restored", TestDb.Scalar("select AM_AccName from " + Code + ".account_master where AM_AccId = @p0", Cust));
            }
            finally
            {
                // Puts back the company code, the INI text, the "ru" database, the backup folder
                // and the folder the restore made under the base directory, whether the test
                // passed or not.
                Program.CmpCode = code;
                if (iniCopy == null) File.Delete(ini); else File.WriteAllText(ini, iniCopy);
                TestDb.Exec("drop database if exists " + Code);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                string restored = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Code);
                if (Directory.Exists(restored)) Directory.Delete(restored, true);
            }
        }

        [Fact]
        public void Letter_head_terms_saved_are_read_back_and_kept_by_the_next_save()
        {
            // Emptying the table makes the first pass start from no saved header.
            TestDb.Exec("delete from z_report_header");
            // Pass 0 types the term and saves it. Pass 1 reopens the screen, checks that the term
            // was loaded into the grid, and saves again. The final query then shows whether the
            // second save kept the term.
            for (int pass = 0; pass < 2; pass++)
            {
                var form = Open(new ABM_6.Setting.frmLetterheadSetting());
                try
                {
                    DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvLetterHead");
                    if (pass == 0)
                        grid.Rows[0].Cells["colTerm"].Value = "Goods once sold are not taken back";
                    else
                        Assert.Equal("Goods once sold are not taken back", grid.Rows[0].Cells["colTerm"].Value);
                    FormsDriver.Click(form, "btnSave_Click");
                    FormsDriver.Said();
                }
                finally { form.Close(); }
            }
            Assert.Equal("Goods once sold are not taken back", TestDb.Scalar("select Z_Term1 from z_report_header where Z_Visible = 'T'"));
        }

        [Fact]
        public void Account_sent_to_no_server_says_why_and_is_not_taken_as_sent()
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Level, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, 'RU Sync', 0, 0, 1, 0, 0, 1, 'F')", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_UserId) values (@p0, 1)", Cust);
            // No server set: the address is the page alone, as frmsync and the account screens make it.
            DataTable dt = Program.ObjAccountDL.ReadAccountByDate(Cust.ToString());
            // The account and its detail row must both be found, so the call below has exactly one
            // row to send.
            Assert.Equal(1, dt.Rows.Count);
            // Returns 0, meaning nothing was counted as sent, and the message raised must name the
            // URI as the cause.
            Assert.Equal(0, Program.ObjAccountDL.insertaccountDataToServer(dt, "ABM6/PHP/v0/customers.php?clientid=0&cmpcode=ru&strtype=item&strflag=Edit"));
            Assert.Contains("URI", FormsDriver.Said());
        }

        [Fact]
        public void Account_sync_in_pages_asks_for_replace_once_and_sends_deleted_balances_as_deleted()
        {
            foreach (long id in new[] { Bank, Cust })
            {
                // Two accounts are inserted so that, with one account per page, the sync makes two
                // requests.
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Level, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, 'RU Sync', 0, 0, 1, 0, 0, 1, 'F')", id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_UserId) values (@p0, 1)", id);
            }
            // Only Bank gets a balance row, and it is marked deleted with AB_DeleteFlag 'T'.
            TestDb.Exec("insert into account_balance (AB_Id, AB_Year1, AB_Year2, AB_AccId, AB_Year, AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign, AB_DeleteFlag) values (2324, 2023, 2024, @p0, '2023-2024', 5, 'D', 5, 'D', 'T')", Bank);
            var urls = new System.Collections.Generic.List<string>();
            var bodies = new System.Collections.Generic.List<string>();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18971/");
            listener.Start();
            // The local listener answers exactly two requests. It keeps each query string and body
            // and closes the response without content. A third request would get no answer.
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                for (int n = 0; n < 2; n++)
                {
                    var ctx = listener.GetContext();
                    urls.Add(ctx.Request.Url.Query);
                    bodies.Add(new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    ctx.Response.Close();
                }
            });
            // The page size is saved with "100" as its default and set to 1, so each account goes
            // in its own request. The finally block writes the saved value back.
            string pages = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "breacknumber", "100");
            INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "breacknumber", "1");
            try
            {
                DataTable dt = Program.ObjAccountDL.ReadAccountByDate(Bank + "," + Cust);
                Assert.Equal(1, Program.ObjAccountDL.insertaccountDataToServer(dt, "http://127.0.0.1:18971/ABM6/PHP/v0/customers.php?clientid=0&cmpcode=ru"));
                // Waits at most five seconds. If fewer than two requests arrived, the asserts
                // below fail on the missing entries.
                server.Wait(5000);
            }
            finally { listener.Stop(); INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "breacknumber", pages); }
            // Only the first page's URL ends with deleteflag=T. The second must not carry it
            // anywhere.
            Assert.EndsWith("&deleteflag=T", urls[0]);
            Assert.DoesNotContain("deleteflag=T", urls[1]);
            // The deleted balance must appear in a request body as the JSON boolean true, not as
            // the text 'T'.
            Assert.Contains("\"AB_DeleteFlag\":true", string.Join("", bodies));
        }

        /// <summary>
        /// Overrides IniPath so the settings screen reads and writes a temporary copy instead of
        /// the company's INI file.
        /// </summary>
        class LargeIniSetting : ABM_6.Setting.frmSettingINI
        {
            public string Path;
            protected override string IniPath { get { return Path; } }
        }

        [Fact]
        public void Settings_grid_opens_and_saves_a_company_ini_of_thousands_of_keys_in_seconds()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6-ru-setting.ini");
            // The shipped AMI.ini is copied over any earlier temp file, so each run starts from
            // the same large file.
            File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AMI.ini"), path, true);
            // The clock starts before the form opens, so the time limit covers both loading and
            // saving.
            var watch = Stopwatch.StartNew();
            var form = Open(new LargeIniSetting { Path = path });
            try
            {
                Type screen = typeof(ABM_6.Setting.frmSettingINI);
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // The grid is a private field of the base screen, so it is read by reflection. Its
                // DataSource is the table of Section, Key and Value rows built from the INI.
                DataTable dt = (DataTable)((DataGridView)screen.GetField("dgvSetting", flags).GetValue(form)).DataSource;
                Assert.True(dt.Rows.Count > 5000);
                // CmpTYPE must read "I", the value in the copied file. This shows values are
                // matched to their own section and key.
                Assert.Equal("I", dt.Rows.Cast<DataRow>().First(r => (string)r["Section"] == "Company" && (string)r["Key"] == "CmpTYPE")["Value"]);
                dt.Rows.Cast<DataRow>().First(r => (string)r["Section"] == "Company" && (string)r["Key"] == "CmpName")["Value"] = "RU Setting";
                // The private save handler is invoked by reflection with the form as sender. It
                // writes the edited table back to the temp file.
                screen.GetMethod("btnSave_Click", flags).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Contains("Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.True(watch.Elapsed.TotalSeconds < 30, watch.Elapsed.ToString());
            Assert.Equal("RU Setting", INIAccess.INIRead(path, "Company", "CmpName"));
            // Besides reading the key back, the raw lines must contain CmpName=RU Setting, with no
            // spaces around the equals sign.
            Assert.Contains("CmpName=RU Setting", File.ReadAllLines(path));
            File.Delete(path);
        }

        [Fact]
        public void Gstr1_csv_export_writes_each_section_under_its_header_and_the_workbook()
        {
            // The trailing separator is part of the folder text handed to the export screen.
            string folder = Path.Combine(Path.GetTempPath(), "abm6-ru-gst") + Path.DirectorySeparatorChar;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var form = Open(new ABM_6.Reports.FinalAccounts.frmGSTSummary());
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                // DATEWISE with 1 to 30 June 2024 selects one month. The export folder is then
                // named June_24, as the path checked below shows.
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                FormsDriver.Get<TextBox>(form, "txtBackupLoc").Text = folder;
                FormsDriver.Get<ComboBox>(form, "cmbInvType").Text = "GSTR - 1 (Version V2.1)";
                // The export method is called by name rather than through a button. "Success...."
                // with four dots must be its only message.
                FormsDriver.Call(form, "GSTR1_ForCSV_jun_25");
                Assert.Equal("Success....", FormsDriver.Said());
            }
            finally { form.Close(); }
            string csv = Path.Combine(folder, "June_24", "GSTR - 1 (Version V2.1)", "CSV_Files");
            // Only the first line of each file is checked, for the leading header columns of its
            // section.
            Assert.StartsWith("GSTIN/UIN of Recipient,Receiver Name,", File.ReadAllLines(Path.Combine(csv, "b2b,sez,de.csv"))[0]);
            Assert.StartsWith("HSN,Description,", File.ReadAllLines(Path.Combine(csv, "hsn(b2c).csv"))[0]);
            Assert.True(File.Exists(Path.Combine(csv, "GSTR1_Excel_Workbook_Template_V2.1.xlsx")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Gstr1_csv_b2b_row_of_a_bill_without_a_registration_remark_is_a_regular_b2b_invoice()
        {
            string folder = Path.Combine(Path.GetTempPath(), "abm6-ru-gstb2b") + Path.DirectorySeparatorChar;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The buyer has a GSTIN and state code 24, so the invoice below is a sale to a
            // registered party.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccAlias, AM_GrpNo, AM_DeleteFlag) values (@p0, 'RU Buyer', 'RU Buyer', 0, 'F')", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CGSTNo, AD_GStateCode, AD_GState) values (@p0, '24AAAAA0000A1Z5', '24', 'Gujarat')", Cust);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'RU2', 'RU Shirt', 'I', 0, 'F')", Item);
            // These ids are not covered by Dispose, so rows left by an earlier run are deleted
            // here and again in finally.
            TestDb.Exec("delete from g_hsn_master where HM_Id = 987131");
            TestDb.Exec("delete from invoice_transaction where IT_Id = 987132");
            TestDb.Exec("delete from invoice_master where IM_Id = 987132");
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_GSTPerc) values (987131, '6205', 5)");
            // IM_Remarks3 is empty, which is the case the test name describes.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Date, IM_TaxTypeId, IM_CustId, IM_InvoiceNo, IM_Prefix, IM_Suffix, IM_Remarks3, IM_Cancelled, IM_IsCancel, IM_Year, IM_BillAmt) " +
                "values (987132, '2024-06-10', 10, @p0, 41, 'S', 'S', '', 'N', 0, '2024-2025', 1050)", Cust);
            // Taxable 1000 plus CGST 25 and SGST 25 at 5 percent gives the subtotal and bill
            // amount of 1050. IGST is zero, since the tax is split between CGST and SGST.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_ItemId, IT_HSNId, IT_TaxablAmt, IT_SubTotal, IT_CGSTAmt, IT_SGSTAmt, IT_IGSTAmt, IT_CessAmt, IT_GSTPer) " +
                "values (987132, @p0, 987131, 1000, 1050, 25, 25, 0, 0, 5)", Item);
            var form = Open(new ABM_6.Reports.FinalAccounts.frmGSTSummary());
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                FormsDriver.Get<TextBox>(form, "txtBackupLoc").Text = folder;
                FormsDriver.Get<ComboBox>(form, "cmbInvType").Text = "GSTR - 1 (Version V2.1)";
                FormsDriver.Call(form, "GSTR1_ForCSV_jun_25");
                // Single fails unless exactly one line of the b2b file names the buyer.
                string row = File.ReadAllLines(Path.Combine(folder, "June_24", "GSTR - 1 (Version V2.1)", "CSV_Files", "b2b,sez,de.csv")).Single(l => l.Contains("RU Buyer"));
                // Field 8 of the comma-split line holds the invoice type. This relies on the
                // earlier fields of that line containing no commas.
                Assert.Equal("Regular B2B", row.Split(',')[8]);
            }
            finally
            {
                form.Close();
                TestDb.Exec("delete from invoice_transaction where IT_Id = 987132");
                TestDb.Exec("delete from invoice_master where IM_Id = 987132");
                TestDb.Exec("delete from g_hsn_master where HM_Id = 987131");
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Stock_summary_and_aging_of_a_company_without_item_groups_list_its_stock()
        {
            // Removing every item flagged 'G' leaves the company with no item groups.
            TestDb.Exec("delete from items where IM_Flag = 'G'");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_PRate1, IM_DeleteFlag) values (@p0, 'RU1', 'RU Plain Shirt', 'I', 0, 40, 'F')", Item);
            TestDb.Exec("insert into items_balance (IB_AccId, IB_Opening, IB_Closing, IB_Year) values (@p0, 0, 9, '2024-2025')", Item);
            // The item has 9 received on 2 May 2024 and a second row of quantity 0, dated five
            // days before the run date. Both rows are booked in year 2024-2025.
            TestDb.Exec("insert into stock_master (S_Id, S_SrNo, S_MacId, S_RecId, S_ItemId, S_AccId, S_Date, S_Qty, S_QtySign, S_Year, S_VoucherType, S_BillNo, S_Godown, S_ColorIds) values " +
                "(987121, 1, 0, 0, @p0, 0, '2024-05-02', 9, '+', '2024-2025', 'P', 'P-1', 'Main', '0'), (987122, 1, 0, 0, @p0, 0, @p1, 0, '+', '2024-2025', 'P', 'P-2', 'Main', '0')", Item, DateTime.Today.AddDays(-5));
            foreach (Form form in new Form[] { new ABM_6.Reports.FinalAccounts.frmStockSummry(), new ABM_6.Reports.FinalAccounts.frmStockAgingReport() })
            {
                Open(form);
                try
                {
                    // Each form's Activated handler is named after its type, so it is built from
                    // GetType().Name and run before the period is set.
                    FormsDriver.Click(form, form.GetType().Name + "_Activated");
                    var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                    period.Period = "DATEWISE";
                    period.FromDate = new DateTime(2024, 4, 1);
                    period.ToDate = new DateTime(2025, 3, 31);
                    // Messages raised by activation and by the period changes are dropped, so the
                    // empty check after filtering covers the filter alone.
                    FormsDriver.Said();
                    FormsDriver.Click(form, "btnFilter_Click");
                    Assert.Equal("", FormsDriver.Said());
                    var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                    // Any cell in any row may hold the item name, since the two reports lay out
                    // their columns differently.
                    Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == "RU Plain Shirt"));
                }
                finally { form.Close(); }
            }
        }
    }
}
