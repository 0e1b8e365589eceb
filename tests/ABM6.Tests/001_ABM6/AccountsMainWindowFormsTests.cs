/*
 * Tests the transport, salesman, agent list, city and truck type screens by driving their controls
 * and handlers through reflection, then checking account_master, account_detail and z_keywords.
 * The constructor points the company's transport, salesman, haste and agent groups at test groups.
 * It then clears 'Test Acc' accounts, with their detail and balance rows, and 'Test Kw' keywords
 * before seeding the groups. Get and Click look up a control or handler on the screen's own type
 * and then on each type it extends. Shown opens a screen and discards its startup messages. Each
 * test saves through the click handler and reads the result back from the screen's grid or the
 * table.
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
    /// The main window's transport, salesman, agent/haste list and city / truck type master
    /// screens on the test database: transports go under group 983101, salesmen under 983102,
    /// hastes under 983103 and agents under 983104, set as the company's groups. Account 0 ("-")
    /// stands for "no agent" and "no transport".
    /// </summary>
    public class AccountsMainWindowFormsTests
    {
        /// <summary>
        /// The ids run from Head to Agents without a gap, which the between clause of the
        /// constructor's delete depends on.
        /// </summary>
        const long Head = 983100, Transports = 983101, SalesMen = 983102, Hastes = 983103, Agents = 983104;

        public AccountsMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            // The screens take the group for a new account from these globals, so each kind lands
            // in its own test group.
            Program.oGlobal.GrpTransport = Transports;
            Program.oGlobal.GrpSalesMan = SalesMen;
            Program.oGlobal.GrpHaste = Hastes;
            Program.oGlobal.GrpAgent = Agents;
            // Detail and balance rows are removed before the master rows they belong to.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Acc %')");
            TestDb.Exec("delete from account_balance where AB_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Acc %')");
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Acc %' or AM_AccId between @p0 and @p1", Head, Agents);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST ACC HEAD', 'L', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Transports', 'L', @p0, 'G', 2, 'F', 'F'), (@p2, 'Test Salesmen', 'L', @p0, 'G', 2, 'F', 'F'), " +
                "(@p3, 'Test Hastes', 'L', @p0, 'G', 2, 'F', 'F'), (@p4, 'Test Agent Group', 'L', @p0, 'G', 2, 'F', 'F')", Head, Transports, SalesMen, Hastes, Agents);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // City and truck type entries are z_keywords rows, cleared here by their 'Test Kw'
            // prefix.
            TestDb.Exec("delete from z_keywords where Z_KeyValue like 'Test Kw %'");
        }

        /// <summary>A control of the screen, declared by it or by the screen it extends.</summary>
        static T Get<T>(Form form, string name) where T : class
        {
            // DeclaredOnly with the walk up BaseType reaches private fields declared on base
            // screens, which GetField on the derived type alone does not return; no match anywhere
            // gives null, and a wrong T makes the cast throw.
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            return null;
        }

        /// <summary>Runs the handler as its button's click would.</summary>
        static void Click(Form form, string handler)
        {
            // Same walk as Get; the handler receives the form as sender and EventArgs.Empty, and a
            // name found nowhere does nothing without failing.
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(form, new object[] { form, EventArgs.Empty });
                    return;
                }
            }
        }

        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            // Reading Said after the load discards what the screen reported while opening, so the
            // checks see only what the test's own actions cause.
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void Transport_is_saved_listed_and_edited()
        {
            frmTransportNew form = Shown(new frmTransportNew());
            try
            {
                Get<TextBox>(form, "txtAccountName").Text = "Test Acc Roadways";
                Get<TextBox>(form, "txtCity").Text = "Surat";
                Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Acc Roadways'"));
            Assert.Equal(Transports, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));

            frmTransportList list = Shown(new frmTransportList());
            try
            {
                DataGridView grid = Get<DataGridView>(list, "dataGridView1");
                // The list grid's AM_AccName column must hold the saved name.
                Assert.Contains("Test Acc Roadways", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["AM_AccName"].Value)));
            }
            finally { list.Close(); }

            // The initializer sets SaveFlag and AccId before Shown runs the form's load, and
            // Fill_ControlsWithData then loads the row for id.
            form = Shown(new frmTransportNew { SaveFlag = "Edit", AccId = id });
            try
            {
                form.Fill_ControlsWithData(id);
                Assert.Equal("Surat", Get<TextBox>(form, "txtCity").Text);
                Get<TextBox>(form, "txtCity").Text = "Vapi";
                Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            // The new city is in account_detail and the name still has one row, so the save
            // updated the transport instead of inserting one.
            Assert.Equal("Vapi", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName = 'Test Acc Roadways'")));
        }

        [Fact]
        public void Salesman_is_saved_under_the_salesman_group_and_a_taken_name_is_refused()
        {
            frmSalesManNew form = Shown(new frmSalesManNew());
            try
            {
                Get<TextBox>(form, "txtAccountName").Text = "Test Acc Ramesh";
                Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                // The same name is entered again on the same screen, and this second save must be
                // refused.
                Get<TextBox>(form, "txtAccountName").Text = "Test Acc Ramesh";
                Click(form, "btnSave_Click");
                Assert.Contains("Name Already Exists", FormsDriver.Said());
            }
            finally { form.Close(); }
            // One row under SalesMen: the first save took the group from GrpSalesMan, and the
            // refused save added nothing.
            Assert.Equal(SalesMen, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccName = 'Test Acc Ramesh'")));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName = 'Test Acc Ramesh'")));
        }

        [Fact]
        public void Haste_list_shows_the_haste_group_only()
        {
            // One account goes under Hastes and one under Agents, each with a detail row, so the
            // list set to Hastes has a row to show and a row to leave out.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(983111, 'Test Acc Haste One', 'L', @p0, 'A', 3, 'F', 'F'), (983112, 'Test Acc Agent One', 'L', @p1, 'A', 3, 'F', 'F')", Hastes, Agents);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (983111, 'Surat'), (983112, 'Surat')");
            frmAgentList list = Shown(new frmAgentList { GrpNo = Hastes });
            try
            {
                var names = Get<DataGridView>(list, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["AM_AccName"].Value)).ToList();
                Assert.Contains("Test Acc Haste One", names);
                Assert.DoesNotContain("Test Acc Agent One", names);
            }
            finally { list.Close(); }
        }

        [Fact]
        public void City_is_saved_and_renamed_and_truck_types_go_to_their_own_group()
        {
            frmCityMaster form = Shown(new frmCityMaster());
            try
            {
                Get<TextBox>(form, "txtName").Text = "Test Kw Navsari";
                Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                DataGridView grid = Get<DataGridView>(form, "dataGridView1");
                // The saved row is found by its value and made current, so btnEdit_Click loads it
                // and the next save renames it.
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Z_KeyValue"].Value) == "Test Kw Navsari").Index;
                grid.CurrentCell = grid["Z_KeyValue", row];
                Click(form, "btnEdit_Click");
                Get<TextBox>(form, "txtName").Text = "Test Kw Bardoli";
                Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            // The renamed entry sits under group 2 with keyword City and flag 'I', and the old
            // name is gone, so the edit replaced the row rather than adding one.
            Assert.Equal("2|City", TestDb.Scalar("select concat(Z_GrpNo, '|', Z_KeyWord) from z_keywords where Z_KeyValue = 'Test Kw Bardoli' and Z_Flag = 'I'"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_keywords where Z_KeyValue = 'Test Kw Navsari'")));

            frmTruckTypeMaster truck = Shown(new frmTruckTypeMaster());
            try
            {
                Get<TextBox>(truck, "txtName").Text = "Test Kw 10 Wheeler";
                Click(truck, "btnSave_Click");
            }
            finally { truck.Close(); }
            // A truck type saved on its own screen lands under group 68 with keyword TruckType,
            // apart from the cities.
            Assert.Equal("68|TruckType", TestDb.Scalar("select concat(Z_GrpNo, '|', Z_KeyWord) from z_keywords where Z_KeyValue = 'Test Kw 10 Wheeler'"));
        }
    }
}
