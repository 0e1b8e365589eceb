using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The main window's screens under Mono as on .NET: an entry opened from a maximised list comes
    /// to the front with the focus (and the list is back, maximised, when it closes), and the main
    /// window activated again (a message box closing) raises no Leave on the focused control, so
    /// Account New's under group warns once, not without end; the list is activated again as the
    /// entry closes, and reloads.
    /// </summary>
    public class MainWindowChildFocusTests : IDisposable
    {
        static MainWindowChildFocusTests() { MessageBoxes.CloseAll(); }

        readonly mdi1ABM6 mdi;

        public MainWindowChildFocusTests()
        {
            FormsDriver.Open_Company();
            mdi = new mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            FormsDriver.Said();
        }

        public void Dispose()
        {
            foreach (Form f in mdi.MdiChildren) f.Close();
            mdi.Dispose();
        }

        Form Front()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
            MdiClient client = mdi.Controls.OfType<MdiClient>().Single();
            Assert.Same(client.Controls[0], mdi.ActiveMdiChild);
            return mdi.ActiveMdiChild;
        }

        [Fact]
        public void An_entry_opened_from_a_maximised_list_comes_to_the_front()
        {
            FormsDriver.Click(mdi, "mnuMasterAccountList_Click");
            Form list = Front();
            list.WindowState = FormWindowState.Maximized;
            foreach (string open in new[] { "btnNew_Click", "btnEdit_Click" })
            {
                FormsDriver.Click(list, open);
                Form entry = Front();
                Assert.Equal("frmAccountNew", entry.Name);
                Assert.Equal(FormWindowState.Maximized, entry.WindowState);
                entry.Close();
                Assert.Same(list, Front());
                Assert.Equal(FormWindowState.Maximized, list.WindowState);
            }
        }

        /// <summary>The lists reload on their Activated, which comes once as the entry opened from
        /// the list closes: the list shows the edit at once, without Filter.</summary>
        [Fact]
        public void A_list_shows_the_edit_of_its_entry_as_the_entry_closes()
        {
            FormsDriver.Click(mdi, "mnuMasterAccountList_Click");
            Form list = Front();
            DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            grid.CurrentCell = grid["AM_AccName", 0];
            long id = Convert.ToInt64(grid["AM_AccId", 0].Value);
            string alias = Convert.ToString(grid["AM_AccAlias", 0].Value);
            FormsDriver.Click(list, "btnEdit_Click");
            Form entry = Front();
            int activated = 0;
            list.Activated += delegate { activated++; };
            try
            {
                FormsDriver.Get<TextBox>(entry, "txtDisplayName").Text = "Renamed In Its Entry";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
                Assert.Same(list, Front());
                Assert.Equal(1, activated);
                Assert.Equal("Renamed In Its Entry", grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["AM_AccId"].Value) == id).Cells["AM_AccAlias"].Value);
            }
            finally { TestDb.Exec("update account_master set AM_AccAlias = @p0 where AM_AccId = @p1", alias, id); }
        }

        /// <summary>The entry's theme lays its work area out on its Load from the screen's size:
        /// one opened from a maximised list is maximised by then, as on .NET.</summary>
        [Fact]
        public void An_entry_opened_from_a_maximised_list_lays_out_its_work_area_at_full_size()
        {
            FormsDriver.Click(mdi, "mnuProcess3Out_Click");
            Form list = Front();
            FormsDriver.Click(list, "btnNew_Click");
            Form entry = Front();
            Assert.Equal("frmJobworkStitchOutNew", entry.Name);
            Control work = FormsDriver.Get<Control>(entry, "gbWork");
            Assert.Equal((entry.Width - 1024) / 2, work.Left);
        }

        [Fact]
        public void Account_New_warns_of_its_under_group_once()
        {
            FormsDriver.Click(mdi, "mnuMasterAccountNew_Click");
            Form entry = Front();
            ComboBox group = FormsDriver.Get<ComboBox>(entry, "cmbUnderGrp");
            TextBox name = FormsDriver.Get<TextBox>(entry, "txtAccName");

            // Left with no group chosen: the save asks for it, the leave says nothing.
            group.Focus();
            name.Focus();
            Application.DoEvents();
            Assert.Equal("", FormsDriver.Said());

            // The customers' group warns as the box is left, and not again when the main window is
            // activated anew (as a message box closing does) while the box keeps the focus.
            group.SelectedIndex = group.Items.Cast<Weldano.AmisysItem>().ToList().FindIndex(i => i.Text == "Sundry Debtors");
            long customers = Program.oGlobal.GrpCustomer;
            Program.oGlobal.GrpCustomer = ((Weldano.AmisysItem)group.SelectedItem).Value;
            try
            {
                group.Focus();
                Message activate = Message.Create(mdi.Handle, 0x0006, (IntPtr)1, IntPtr.Zero);
                typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, new object[] { activate });
                Application.DoEvents();
                Assert.Equal("", FormsDriver.Said());
                name.Focus();
                Application.DoEvents();
                Assert.Contains("You Can Not Save Record In This Under Group", FormsDriver.Said());
            }
            finally { Program.oGlobal.GrpCustomer = customers; }
        }
    }
}
