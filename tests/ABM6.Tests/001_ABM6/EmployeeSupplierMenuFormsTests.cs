/*
 * These tests drive the employee and supplier entry and list screens the way their menu items open
 * them, on a company whose account groups the constructor builds from scratch before every test.
 * The constructor sets the global group numbers, deletes rows left by earlier runs and inserts a
 * group tree, an agent and that agent's city. Menu_Screen turns a menu row into a live form, and
 * Get reads private fields from the form or its base classes. Each test saves through the entry
 * screen, checks the database rows, then finds the saved account in the list screen.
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
    /// The employee and supplier screens as their menus open them on a company whose groups were
    /// made by hand: employees under 984001 "Test Staff" (the company's GrpEmployee), suppliers
    /// under 984002 "Test Sundry Creditors" (GrpSupplier) with agent 984010 of 984003 (GrpAgent);
    /// the worker, supplier expense and transport groups left unset, as on a new company.
    /// </summary>
    public class EmployeeSupplierMenuFormsTests
    {
        /// <summary>
        /// Head is the parent of the three groups and of no account, and Agent lies above every
        /// group id, so the range Head..Agent in the cleanup covers every hand-made row.
        /// </summary>
        const long Head = 984000, Staff = 984001, Creditors = 984002, Agents = 984003, Agent = 984010;

        public EmployeeSupplierMenuFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpEmployee = Staff;
            Program.oGlobal.GrpSupplier = Creditors;
            Program.oGlobal.GrpAgent = Agents;
            // Zero leaves these groups unset, as on a new company.
            Program.oGlobal.GrpWorker = 0;
            Program.oGlobal.GrpSupplierExpense = 0;
            Program.oGlobal.GrpTransport = 0;
            // Details go first because the subquery finds them through the master rows that the
            // next statement deletes.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Emp %' or AM_GrpNo between @p0 and @p1)", Head, Agents);
            // This deletes any account whose id falls in 984000..984010, not only the five
            // inserted below, as well as accounts named like the test rows or filed under these
            // groups.
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Emp %' or AM_GrpNo between @p0 and @p1 or AM_AccId between @p0 and @p2", Head, Agents, Agent);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST EMP LIABILITIES', 'L', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Staff', 'L', @p0, 'G', 2, 'F', 'F'), (@p2, 'Test Sundry Creditors', 'L', @p0, 'G', 2, 'F', 'F'), " +
                "(@p3, 'Test Emp Agents', 'L', @p0, 'G', 2, 'F', 'F'), (@p4, 'Test Emp Agent Desai', 'L', @p3, 'A', 3, 'F', 'F')", Head, Staff, Creditors, Agents, Agent);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Agent);
            // The account with id 0 is inserted only when missing, so reruns never duplicate it.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>The screen a menu item's row names, made as the main window makes it.</summary>
        static Form Menu_Screen(string item)
        {
            // Only visible menu rows count. When no row matches, the name is empty, and the lookup
            // below throws for the bare namespace.
            string name = Convert.ToString(TestDb.Scalar("select M_Form from m_menumaster where M_Name = @p0 and M_Visible = 'T'", item));
            // With throwOnError set to true, a form name missing from the Account namespace throws
            // here rather than returning null.
            Form form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetType("ABM_6.Forms.Account." + name, true));
            form.Show();
            // Pumping messages lets the form's load and show handlers run before the test reads
            // it.
            Application.DoEvents();
            return form;
        }

        static T Get<T>(Form form, string name) where T : class
        {
            // DeclaredOnly needs the loop up the base types, since private fields of a base class
            // such as frmAccountList are not returned through a derived type.
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
                // The cast throws when the field exists but holds another type, and the method
                // returns null only when no class in the chain declares the name.
                if (f != null) return (T)f.GetValue(form);
            }
            return null;
        }

        [Fact]
        public void Employee_is_saved_in_the_employee_group_and_listed_and_edited_from_the_employee_list()
        {
            Form entry = Menu_Screen("employeeNewToolStripMenuItem");
            try
            {
                string opened = FormsDriver.Said();
                // Passing the text as the message makes a failure show whatever the screen said as
                // it opened.
                Assert.True(opened == "", opened);
                FormsDriver.Get<TextBox>(entry, "txtAccountName").Text = "Test Emp Anil";
                FormsDriver.Get<TextBox>(entry, "txtCity").Text = "Surat";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { entry.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Emp Anil'"));
            Assert.Equal(Staff, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));

            Form list = Menu_Screen("employeeListToolStripMenuItem");
            try
            {
                // This discards any messages the list showed as it opened.
                FormsDriver.Said();
                DataGridView grid = Get<DataGridView>(list, "dataGridView1");
                // Single fails if the account is missing or listed twice; the constructor's
                // cleanup keeps earlier runs' copies out.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["AM_AccName"].Value) == "Test Emp Anil");
                grid.CurrentCell = row.Cells["AM_AccName"];
                // The list's own edit handler opens the entry for the current cell's row.
                typeof(frmAccountList).GetMethod("btnEdit_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { list, EventArgs.Empty });
                frmEmployeeNew edit = Application.OpenForms.OfType<frmEmployeeNew>().Single();
                Assert.Equal("Surat", FormsDriver.Get<TextBox>(edit, "txtCity").Text);
                FormsDriver.Get<TextBox>(edit, "txtCity").Text = "Vapi";
                FormsDriver.Click(edit, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
                // The entry may already have closed itself after saving, so it is closed only if
                // still alive.
                if (!edit.IsDisposed) edit.Close();
            }
            finally { list.Close(); }
            Assert.Equal("Vapi", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            // Editing must keep the account in the employee group.
            Assert.Equal(Staff, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
        }

        [Fact]
        public void Supplier_is_saved_with_its_agent_and_listed_in_the_supplier_list()
        {
            Form entry = Menu_Screen("mnuMasterSupplierNew");
            try
            {
                string opened = FormsDriver.Said();
                Assert.True(opened == "", opened);
                FormsDriver.Get<TextBox>(entry, "txtAccountName").Text = "Test Emp Patel Fabrics";
                FormsDriver.Get<TextBox>(entry, "txtCity").Text = "Surat";
                ObbeNix.ObbeNix agent = FormsDriver.Get<ObbeNix.ObbeNix>(entry, "alstSupplierAgent");
                agent.SelText = "Test Emp Agent Desai";
                // Both the shown text and the id are set, and the cast fits because 984010 is
                // within int range.
                agent.SelId = (int)Agent;
                FormsDriver.Click(entry, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Record Saved Successfully", said);
                // "Err ~" marks an error message shown alongside the success message.
                Assert.DoesNotContain("Err ~", said);
            }
            finally { entry.Close(); }
            // The expected value is the text "984002|984010", the group and the first agent id
            // joined as the query's concat joins them.
            Assert.Equal(Creditors + "|" + Agent, TestDb.Scalar("select concat(AM_GrpNo, '|', AD_AgentId1) from account_master, account_detail where AM_AccId = AD_AccId and AM_AccName = 'Test Emp Patel Fabrics'"));

            Form list = Menu_Screen("mnuMasterSupplierList");
            try
            {
                // This runs the list's Activated handler directly, and the next check requires
                // that it showed no message.
                FormsDriver.Click(list, "frmSupplierWELNEFENList_Activated");
                string opened = FormsDriver.Said();
                Assert.True(opened == "", opened);
                DataGridView grid = Get<DataGridView>(list, "dataGridView1");
                Assert.Contains("Test Emp Patel Fabrics", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["AM_AccName"].Value)));
            }
            finally { list.Close(); }
        }
    }
}
