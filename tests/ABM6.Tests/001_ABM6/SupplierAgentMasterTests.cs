/*
 * Exercises the supplier and agent master screens against the test database. Each test fills a
 * form's controls, invokes its save handler, checks the message Said returns and then reads
 * account_master and account_detail directly. Edits open a new form, set SaveFlag to Edit and the
 * id, call Fill_ControlsWithData and save again, so both the insert and the update path run. The
 * constructor resets the group tree and the company's supplier and agent group settings before
 * every test. The sync test also runs a local OrderServer and reads back what the save sent to it.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The supplier and agent master screens (frmSupplierNew, frmAgentNew: the menu's Supplier New
    /// and Agent New) on the test database: suppliers go under group 983001 "Test Creditors" and
    /// agents under 983002 "Test Agents", set as the company's supplier and agent groups.
    /// Account 0 ("-") stands for "no agent", "no party" and "no transport".
    /// </summary>
    public class SupplierAgentMasterTests
    {
        /// <summary>
        /// Head is the parent of the two groups. The constructor deletes and re-creates all three
        /// before every test.
        /// </summary>
        const long Head = 983000, Suppliers = 983001, Agents = 983002;

        public SupplierAgentMasterTests()
        {
            FormsDriver.Open_Company();
            // Set on the global object, so the screens file new accounts under the test groups, as
            // the group checks below expect.
            Program.oGlobal.GrpSupplier = Suppliers;
            Program.oGlobal.GrpAgent = Agents;
            // account_detail is cleared first because its filter looks up the names in
            // account_master; deleting the masters first would leave these details unmatched.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Supp%' or AM_AccName like 'Test Agent%')");
            // The three group ids are deleted too, so the insert below never meets a row left from
            // an earlier run.
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Supp%' or AM_AccName like 'Test Agent%' or AM_AccId in (@p0, @p1, @p2)", Head, Suppliers, Agents);
            // Head sits at level 1 under 0. Both groups are level 2 under Head and typed L like
            // it.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST LIABILITIES', 'L', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Creditors', 'L', @p0, 'G', 2, 'F', 'F'), (@p2, 'Test Agents', 'L', @p0, 'G', 2, 'F', 'F')", Head, Suppliers, Agents);
            // Inserted only when missing, and never deleted here.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        [Fact]
        public void Supplier_is_saved_and_edited()
        {
            frmSupplierNew form = new frmSupplierNew();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Supp Mills";
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Bhiwandi";
                // Only SelText is set, with no id, to give the agent picker "-".
                FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstSupplierAgent").SelText = "-";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            // Looked up by name, skipping rows whose AM_DeleteFlag is T.
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Supp Mills' and AM_DeleteFlag != 'T'"));
            Assert.Equal(Suppliers, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            Assert.Equal("Bhiwandi", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));

            form = new frmSupplierNew();
            form.Show();
            Application.DoEvents();
            try
            {
                // SaveFlag and SupplierId are set before the fill, so the save below updates this
                // id rather than adding a new account.
                form.SaveFlag = "Edit";
                form.SupplierId = id;
                form.Fill_ControlsWithData(id);
                Assert.Equal("Test Supp Mills", FormsDriver.Get<TextBox>(form, "txtAccountName").Text);
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Thane";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal("Thane", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
        }

        [Fact]
        public void Supplier_is_refused_without_an_agent()
        {
            frmSupplierNew form = new frmSupplierNew();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Supp Traders";
                // No agent is chosen, which is what the save refuses.
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter Agent Name", FormsDriver.Said());
            }
            finally { form.Close(); }
            // The refusal must leave no row with this name.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName = 'Test Supp Traders'")));
        }

        [Fact]
        public void Agent_is_saved_and_edited()
        {
            frmAgentNew form = new frmAgentNew();
            // GrpNo is given before Show, so the form has it from the start.
            form.GrpNo = Agents;
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Agent Desai";
                // The opening balance text 250 must be stored as AM_Opening 250.
                FormsDriver.Get<TextBox>(form, "txtopeningBal").Text = "250";
                FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Agent Desai'"));
            Assert.Equal(Agents, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            Assert.Equal(250m, Convert.ToDecimal(TestDb.Scalar("select AM_Opening from account_master where AM_AccId = @p0", id)));

            form = new frmAgentNew();
            form.Show();
            Application.DoEvents();
            try
            {
                form.SaveFlag = "Edit";
                form.AgentId = id;
                form.Fill_ControlsWithData(id);
                // The new name contains & and is checked back character for character.
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Agent Desai & Co";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal("Test Agent Desai & Co", TestDb.Scalar("select AM_AccName from account_master where AM_AccId = @p0", id));
        }

        [Fact]
        public void Agent_keeps_its_printing_address_when_opened_for_edit()
        {
            frmAgentNew form = new frmAgentNew();
            form.GrpNo = Agents;
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Agent Joshi";
                FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                FormsDriver.Get<TextBox>(form, "txtAddress1").Text = "12 Ring Road";
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Surat";
                FormsDriver.Get<TextBox>(form, "txtprintingadd").Text = "Joshi & Sons, 12 Ring Road, Surat";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Agent Joshi'"));

            form = new frmAgentNew();
            form.Show();
            Application.DoEvents();
            try
            {
                form.SaveFlag = "Edit";
                form.AgentId = id;
                form.Fill_ControlsWithData(id);
                // Fill_ControlsWithData must put the saved printing address back into its own box.
                Assert.Equal("Joshi & Sons, 12 Ring Road, Surat", FormsDriver.Get<TextBox>(form, "txtprintingadd").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Agent_name_of_only_spaces_is_refused()
        {
            // Removes empty-named agents left from before, so the count at the end starts from
            // zero.
            TestDb.Exec("delete from account_master where AM_GrpNo = @p0 and AM_AccName = ''", Agents);
            frmAgentNew form = new frmAgentNew();
            form.GrpNo = Agents;
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                // A name of only spaces, which the save must treat as no name at all.
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "   ";
                FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter Agent Name", FormsDriver.Said());
            }
            finally { form.Close(); }
            // No agent with an empty name may have been saved in the test group.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_GrpNo = @p0 and AM_AccName = ''", Agents)));
        }

        /// <summary>Agent New's save, with its sync switch on, sends the agent to the company's
        /// server at its Server / WebUrl setting (the stand-in stubs/OrderServer here).</summary>
        [Fact]
        public void Agent_saved_with_sync_on_is_sent_to_the_company_server()
        {
            string store = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6-sync-983.json");
            // Starts the server from a fresh store file. File.Delete does not throw when the file
            // is absent.
            System.IO.File.Delete(store);
            // The old URL is kept so finally can put it back.
            string webUrl = Program.oGlobal.WebURL;
            Program.oGlobal.WebURL = "http://127.0.0.1:18983/";
            Program.oGlobal.SaveAgentOnServer = "Y";
            // The server is disposed only after the assertion, so it still answers the download
            // below.
            using (var server = new OrderServer.OrderServer(store))
            {
                // Listens on the same address the save reads from oGlobal.WebURL.
                server.Start(Program.oGlobal.WebURL);
                frmAgentNew form = new frmAgentNew();
                form.GrpNo = Agents;
                form.Show();
                Application.DoEvents();
                try
                {
                    FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Agent Sync";
                    FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                    FormsDriver.Click(form, "btnSave_Click");
                }
                finally { form.Close(); Program.oGlobal.SaveAgentOnServer = "N"; Program.oGlobal.WebURL = webUrl; }
                // Checks the JSON text the server returns for the agent's name field.
                Assert.Contains("\"AM_AccName\":\"Test Agent Sync\"", new System.Net.WebClient().DownloadString("http://127.0.0.1:18983/ABM6/PHP/v0/agents.php"));
            }
        }
    }
}
