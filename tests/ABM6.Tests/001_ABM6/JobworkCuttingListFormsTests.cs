/*
 * Seeds a worker, an item, one cutting out challan of 37.5 metres and a cutting in of 12.5 metres
 * that refers to it, then opens the cutting out list and checks the challan's row and the Total
 * row. A second test compares the list's worker filter group with the group of the cutting out
 * entry's worker picker. The constructor calls Dispose first, so rows with the same fixed ids left
 * by an earlier run are removed before the inserts. Dispose closes any open lists before it
 * deletes the seeded rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The cutting out list (frmJobworkCutingOutList, the menu's CUTING OUT LIST) on the test
    /// database: cutting challan 892101 (JO-C, dated today, as the list opens on this month) of
    /// worker 892001 sends 37.5 metres of item 892021 for 75.00; cutting in 892102 took 12.5 metres back.
    /// </summary>
    public class JobworkCuttingListFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids shared by the constructor, Dispose and the assertions; Challan and In are the
        /// two jobwork_master rows.
        /// </summary>
        const long Worker = 892001, Item = 892021, Challan = 892101, In = 892102;

        public JobworkCuttingListFormsTests()
        {
            FormsDriver.Open_Company();
            // Clears leftovers of these ids first, so the inserts below start from none of them.
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'Test Cut Worker', 0, 'A', 'F')", Worker);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test Cut Grey', 0, 'I', 'F')", Item);
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_From, IM_Note3, IM_Paid, IM_BillAmt) values " +
                "(@p0, 1, 1, 'O', 'JO-C', '', 1, '1', @p1, @p2, @p3, '', 'F', 'F', 75)", Challan, DateTime.Today, Program.MyCmp2.CurrentYear, Worker);
            // The challan's single line sends 37.5 metres of the item, with IT_Cut also 37.5 and
            // IT_RMMtrs 0.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_RMMtrs, IT_Cut, IT_Extra4) values (@p0, 1, @p1, 0, 37.5, 0, 37.5, 'L1')", Challan, Item);
            // Cutting in 892102 (JI-C, number 2) took back 12.5 metres of it.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_RefId) values " +
                "(@p0, 2, 1, 'I', 'JI-C', '', 2, '2', @p1, @p2, @p3, @p4)", In, DateTime.Today, Program.MyCmp2.CurrentYear, Worker, Challan);
            // IT_RefId ties this line back to the challan, and IT_Mtrs 12.5 is what the list
            // reports as received.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_Mtrs, IT_RMMtrs, IT_RefId, IT_Extra4) values (@p0, 1, @p1, @p1, 10, 12.5, 12.5, @p2, 'L1')", In, Item, Challan);
            // Collects every numeric column of jobwork_master from information_schema, so the
            // update below does not depend on a fixed column list.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = 'jobwork_master' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            // Builds "col = ifnull(col, 0), ..." over those columns for the two seeded rows, so
            // columns left null by the inserts read as 0 and set values stay as they are.
            TestDb.Exec("update jobwork_master set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where IM_Id in (@p0, @p1)", Challan, In);
        }

        public void Dispose()
        {
            // Closes open cutting out lists before their rows are deleted; this also closes the
            // list the filter test leaves open.
            foreach (Form f in Application.OpenForms.OfType<frmJobworkCutingOutList>().ToList())
                f.Close();
            // Deletes the lines before their masters, then the account and the item.
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (@p0, @p1)", Challan, In);
            TestDb.Exec("delete from jobwork_master where IM_Id in (@p0, @p1)", Challan, In);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Worker);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
        }

        [Fact]
        public void Cutting_out_list_shows_the_worker_the_item_the_metres_sent_and_received_the_amount_and_their_totals()
        {
            // inside the main window, as its menu opens it (it fills on its Activated)
            using (var mdi = new Form { IsMdiContainer = true })
            {
                // The parent window is shown first so the maximized child is activated inside it,
                // which is when the list fills.
                mdi.Show();
                var list = new frmJobworkCutingOutList { MdiParent = mdi, WindowState = FormWindowState.Maximized };
                list.Show();
                // Lets the pending Activated and paint messages run before the grid is read.
                Application.DoEvents();
                string said = FormsDriver.Said();
                // Said returns the text of any message shown; empty means the list filled without
                // one.
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails if the challan appears in no row or in more than one.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == Challan.ToString());
                Assert.Equal("Test Cut Worker", Convert.ToString(row.Cells["CustName"].Value));
                Assert.Equal("Test Cut Grey", Convert.ToString(row.Cells["HasteName"].Value));
                Assert.Equal(37.5, Convert.ToDouble(row.Cells["Mtrs"].Value));
                Assert.Equal(12.5, Convert.ToDouble(row.Cells["RMMtrs"].Value));
                // Balance is sent minus received: 37.5 - 12.5 = 25.
                Assert.Equal(25.0, Convert.ToDouble(row.Cells["BalMtrs"].Value));
                // JobInNo shows the invoice number "2" of the cutting in that refers to the
                // challan.
                Assert.Equal("2", Convert.ToString(row.Cells["JobInNo"].Value));
                Assert.Equal(75.0, Convert.ToDouble(row.Cells["IM_BillAmt"].Value));
                // The Total row sums the metres sent, received and left and the amount of the rows shown.
                DataGridViewRow total = grid.Rows[grid.Rows.Count - 1];
                // The last row is taken as the Total row, with its label in column index 3.
                Assert.Equal("Total", Convert.ToString(total.Cells[3].Value));
                // Other challans of this month may also be listed, so each total is compared with
                // the sum of the visible non-total rows rather than with the seeded numbers.
                foreach (string c in new[] { "Mtrs", "RMMtrs", "BalMtrs", "IM_BillAmt" })
                    Assert.Equal(grid.Rows.Cast<DataGridViewRow>().Where(r => r != total && r.Visible).Sum(r => Convert.ToDouble(r.Cells[c].Value)), Convert.ToDouble(total.Cells[c].Value));
            }
        }

        /// <summary>The list's worker filter offers the group the cutting out entry picks its worker from.</summary>
        [Fact]
        public void Cutting_out_list_filters_by_the_workers_the_cutting_out_entry_offers()
        {
            // Both groups are global settings, saved here and restored in finally.
            long oldProcess = Program.oGlobal.GrpProcess, oldWorker = Program.oGlobal.GrpWorker;
            // Giving the two groups different values makes a filter built on the process group
            // differ from one built on the worker group.
            Program.oGlobal.GrpProcess = 892031;
            Program.oGlobal.GrpWorker = 892032;
            var entry = new frmjobworkCutingOutNew();
            var list = new frmJobworkCutingOutList();
            try
            {
                entry.Show();
                list.Show();
                FormsDriver.Call(entry, "alstCustParty_ShowList");
                FormsDriver.Call(list, "alstFilter_ShowList");
                Assert.Equal(FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustParty").GrpNo, FormsDriver.Get<ObbeNix.ObbeNixGrid>(list, "alstFilter").GrpNo);
            }
            finally
            {
                // Only the entry is closed here; the list is closed by Dispose.
                entry.Close();
                Program.oGlobal.GrpProcess = oldProcess;
                Program.oGlobal.GrpWorker = oldWorker;
            }
        }
    }
}
