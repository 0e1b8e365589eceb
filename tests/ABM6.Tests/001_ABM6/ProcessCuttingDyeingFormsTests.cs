/*
 * Drives the cutting and dyeing jobwork screens and lists against the test database, then reads
 * jobwork_master, jobwork_transaction and stock_master to check what each save wrote and how the
 * list's status column follows it. Each test starts from the constructor, which clears leftovers
 * through Dispose and inserts the worker, process account, group and item the screens pick. Pick,
 * Row_Of and Receive reach private fields and handlers through reflection and FormsDriver, so the
 * steps a user takes are repeated in order by hand: show, activate, fill, select a row, click.
 * Rows inserted directly instead of saved on a screen go through Zero_Numbers so their numeric
 * columns are 0 rather than NULL.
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
    /// The cutting and dyeing jobwork the main window's "CUTING OUT LIST" and "DYEING OUT LIST" open:
    /// a cutting out challan saved on its screen is listed, and the list's JobIn opens the cutting in
    /// entry on it; a dyeing out challan is edited from its list and received on the dyeing in entry;
    /// each challan clears once all its metres are back; the SOLMEREX jobwork in list shows the in
    /// entries of its process account. Worker 988711, process account 988714 (prefix "JIS"), item
    /// 988731 in group 988730, dyeing challan 988751, in entries 988761 / 988762.
    /// </summary>
    public class ProcessCuttingDyeingFormsTests : IDisposable
    {
        /// <summary>
        /// The inserted jobwork rows carry Worker as IM_CustId, and that is the id every jobwork
        /// cleanup query in Dispose deletes by.
        /// </summary>
        const long Worker = 988711, ProcAcc = 988714, Grp = 988730, Item = 988731;

        /// <summary>
        /// Runs once, before the first instance of the class is made, not before each test.
        /// </summary>
        static ProcessCuttingDyeingFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        /// <summary>
        /// xUnit builds a new instance for each fact, so this runs before every test; Dispose first
        /// removes what an earlier failed run may have left, so the inserts below do not meet rows
        /// with the same ids.
        /// </summary>
        public ProcessCuttingDyeingFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S7 Cutter', 0, 'A', '', 'F'), (@p1, 'Test S7 Process', 0, 'A', '', 'F')", Worker, ProcAcc);
            // The process account's AD_CtPerson1 holds JIS, the prefix the Solmerex test's entry
            // 988761 carries and 988762 (prefix JIX) does not.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', ''), (@p1, 'Surat', 'JIS')", Worker, ProcAcc);
            // The cloth item's IM_GrpNo is Grp, so the item sits inside the test group inserted in
            // the same statement.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S7 Group', 0), (@p1, 'Test S7 Cloth', @p0)", Grp, Item);
            // The inserted challans use 0 as IM_SuppId and IM_SalesAccId; this gives id 0 an
            // account row when the database has none, and Dispose leaves it in place.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>The numeric columns a saved row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            // Collects the table's numeric column names from information_schema, limited to the
            // current database and the decimal, int, tinyint and double types.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            // Builds one update such as "set IM_BillAmt = ifnull(IM_BillAmt, 0), IM_Year =
            // ifnull(IM_Year, 0) where IM_Id = 988751"; values already set are kept and only NULLs
            // become 0.
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
        }

        /// <summary>
        /// Runs after every test and also at the start of each one. Stock and transaction rows are
        /// deleted before jobwork_master because their subqueries find the ids through the worker's
        /// master rows; once those are gone the subqueries match nothing.
        /// </summary>
        public void Dispose()
        {
            // ToList takes a copy of the matching forms first, since closing a form removes it
            // from Application.OpenForms while the loop would still be walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmjobworkCutingInNew || f is frmJobworkCutingOutList || f is frmjobworkDyeingInNew || f is frmjobworkDyeingOutNew || f is frmJobworkDyeingOutList || f is frmProcess1SOLMEREXInList).ToList())
                f.Close();
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Grp, Item);
        }

        /// <summary>
        /// Reads the named private instance field of the form by reflection and sets SelId and
        /// SelText on it, as a pick from the lookup list would; the id is cast to int, which the
        /// ids of these tests fit.
        /// </summary>
        static void Pick(Form form, string name, long id, string text)
        {
            object c = form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>The list's row of challan id, after the list is filled again.</summary>
        static DataGridViewRow Row_Of(frmJobworkCutingOutList list, long id)
        {
            // The list is filled again before every lookup, so the row's status reflects the
            // latest save. Cells[2] holds the challan id, and Single throws if the challan is
            // listed not once but zero or several times.
            FormsDriver.Call(list, "Fill_InvoiceGridView");
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            return dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == id.ToString());
        }

        /// <summary>Opens the cutting in entry from the list's row of challan id, enters metres on its line and saves it.</summary>
        static long Receive(frmJobworkCutingOutList list, long id, string pcs, string mtrs)
        {
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // Making a cell of the row current is what tells btnJobIn_Click which challan to
            // receive.
            dg.CurrentCell = Row_Of(list, id).Cells[3];
            FormsDriver.Click(list, "btnJobIn_Click");
            // Exactly one cutting in entry must be open; each earlier Receive closes its own entry
            // before returning.
            frmjobworkCutingInNew form = Application.OpenForms.OfType<frmjobworkCutingInNew>().Single();
            DataGridView lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
            // The entry opens with the challan's line as row 0, and only that line is filled in.
            lines["Pcs", 0].Value = pcs;
            lines["Mtrs", 0].Value = mtrs;
            // Saved as the save button does once the licence check has passed.
            long inId = (long)FormsDriver.Call(form, "Set_DataObject");
            // FormsDriver.Said is the failure message, so a failed save shows what the form
            // reported.
            Assert.True(inId > 0, FormsDriver.Said());
            form.Close();
            return inId;
        }

        [Fact]
        public void Cutting_in_from_the_cutting_out_list_is_saved_and_clears_the_challan_when_all_metres_are_back()
        {
            // A cutting out challan of 3 pieces and 75 metres at rate 2 for the test worker and
            // lot R9; btnAdd_Click moves the typed values into the line grid before Set_DataObject
            // saves it and returns the new id.
            var outForm = new frmjobworkCutingOutNew();
            outForm.Show();
            Application.DoEvents();
            Pick(outForm, "alstCustParty", Worker, "Test S7 Cutter");
            Pick(outForm, "alstItem", Item, "Test S7 Cloth");
            FormsDriver.Get<TextBox>(outForm, "txtLot").Text = "R9";
            FormsDriver.Get<TextBox>(outForm, "txtPcs").Text = "3";
            FormsDriver.Get<TextBox>(outForm, "txtMtrs").Text = "75";
            FormsDriver.Get<TextBox>(outForm, "txtRate").Text = "2";
            FormsDriver.Click(outForm, "btnAdd_Click");
            long outId = (long)FormsDriver.Call(outForm, "Set_DataObject");
            Assert.True(outId > 0, FormsDriver.Said());
            outForm.Close();

            var list = new frmJobworkCutingOutList();
            list.Show();
            Application.DoEvents();
            // The list's Activated handler is what fills it the first time.
            FormsDriver.Click(list, "frmJobworkCutingOutList_Activated");
            // Column 30 holds the challan's status: F with nothing back, P once partly received
            // and T once cleared, as the later asserts show.
            Assert.Equal("F", Convert.ToString(Row_Of(list, outId).Cells[30].Value));

            // 30 of the 75 metres come back as 20 pieces: the challan is partly received.
            long in1 = Receive(list, outId, "20", "30");
            // The in entry is prefixed JI-C, points back to the out challan in IM_RefId, carries
            // the lot R9 into IT_Extra4 and the 30 received metres in IT_RMMtrs.
            Assert.Equal("JI-C|" + outId + "|R9|30.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_RefId, '|', IT_Extra4, '|', IT_RMMtrs) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = @p0", in1));
            // The '+' stock row of the in entry holds the 20 pieces, not the 30 metres.
            Assert.Equal(20m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'JI-C' and S_QtySign = '+'", in1)));
            Assert.Equal("P", Convert.ToString(Row_Of(list, outId).Cells[30].Value));

            // The second entry shows the 30 metres already back; the other 45 clear the challan.
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            dg.CurrentCell = Row_Of(list, outId).Cells[3];
            FormsDriver.Click(list, "btnJobIn_Click");
            frmjobworkCutingInNew second = Application.OpenForms.OfType<frmjobworkCutingInNew>().Single();
            // The second entry's line shows the 30 metres that the first receipt brought back.
            Assert.Equal(30d, Convert.ToDouble(FormsDriver.Get<DataGridView>(second, "dataGridView1")["RcvdMtrs", 0].Value));
            second.Close();
            // 30 earlier plus 45 now makes all 75 metres sent, so the out challan's IM_Note3 turns
            // to T.
            Receive(list, outId, "25", "45");
            Assert.Equal("T", TestDb.Scalar("select IM_Note3 from jobwork_master where IM_Id = @p0", outId));
            Assert.Equal("T", Convert.ToString(Row_Of(list, outId).Cells[30].Value));
            list.Close();
        }

        [Fact]
        public void Dyeing_out_challan_is_edited_from_its_list_and_cleared_by_the_dyeing_in_entry()
        {
            // A dyeing out challan of 2 rolls, 100 metres (no screen of the build makes new ones).
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_HasteId, IM_RefId, IM_BillAmt, IM_Cleared) values " +
                "(988751, 1, 1, 'I', 'JO', 1, '1', @p0, @p1, @p2, 0, 0, @p3, 0, 0, 'F')", DateTime.Today, Program.MyCmp2.CurrentYear, Worker, Item);
            // The challan's single line sends 2 pieces and 100 metres of the test item, flagged
            // not cleared.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_Mtrs, IT_Cleared) values (988751, 1, @p0, @p0, 2, 100, 'F')", Item);
            Zero_Numbers("jobwork_master", "IM_Id = 988751");
            Zero_Numbers("jobwork_transaction", "IT_Id = 988751");

            var list = new frmJobworkDyeingOutList();
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmJobworkDyeingOutList_Activated");
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // Each call clears the list's kept GvId and intRow, fills the list again and returns
            // the challan's single row, so every lookup sees the latest save.
            Func<DataGridViewRow> row = () =>
            {
                list.GvId = 0;
                list.intRow = -1;
                FormsDriver.Call(list, "Fill_InvoiceGridView");
                return dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == "988751");
            };
            Assert.Equal("F", Convert.ToString(row().Cells[30].Value));

            // Edited to 120 metres at 1.5: its line, amount and '-' stock row go by them.
            dg.CurrentCell = row().Cells[3];
            // The edit screen opens on the challan of the current row; its line shows the item by
            // name.
            FormsDriver.Click(list, "btnEdit_Click");
            frmjobworkDyeingOutNew edit = Application.OpenForms.OfType<frmjobworkDyeingOutNew>().Single();
            DataGridView lines = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
            Assert.Equal("Test S7 Cloth", Convert.ToString(lines["ItemName", 0].Value));
            lines["Mtrs", 0].Value = "120";
            lines["Rate", 0].Value = "1.5";
            // Saving an edit returns the same id rather than a new one.
            Assert.Equal(988751L, (long)FormsDriver.Call(edit, "Set_DataObject"));
            edit.Close();
            // 120 metres at 1.5 gives the bill amount of 180; the '-' stock row below follows the
            // edited 120, not the inserted 100.
            Assert.Equal("120.000|180.000", TestDb.Scalar("select concat(IT_Mtrs, '|', IM_BillAmt) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = 988751"));
            Assert.Equal(120m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = 988751 and S_VoucherType = 'JO' and S_QtySign = '-'")));

            // 110 good and 10 damaged metres come back: the line and the challan are clear.
            dg.CurrentCell = row().Cells[3];
            FormsDriver.Click(list, "btnJobIn_Click");
            frmjobworkDyeingInNew form = Application.OpenForms.OfType<frmjobworkDyeingInNew>().Single();
            lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
            // The dyeing in entry shows the edited 120 metres as sent.
            Assert.Equal(120d, Convert.ToDouble(lines["SentMtrs", 0].Value));
            lines["Pcs", 0].Value = "2";
            lines["Mtrs", 0].Value = "110";
            // 110 good and 10 damaged metres add up to the 120 sent, which clears the line and the
            // challan.
            lines["Damaged", 0].Value = "10";
            long inId = (long)FormsDriver.Call(form, "Set_DataObject");
            Assert.True(inId > 0, FormsDriver.Said());
            form.Close();
            // IT_TotalPCS counts good and damaged together (120), while the '+' stock row below
            // holds only the 110 good metres.
            Assert.Equal("JI|988751|120.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_RefId, '|', IT_TotalPCS) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = @p0", inId));
            Assert.Equal(110m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'JI' and S_QtySign = '+'", inId)));
            Assert.Equal("T", TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = 988751"));
            DataGridViewRow cleared = row();
            Assert.Equal("T", Convert.ToString(cleared.Cells[30].Value));
            // Column 15 of the cleared row shows the 110 good metres received.
            Assert.Equal(110d, Convert.ToDouble(cleared.Cells[15].Value));
            list.Close();
        }

        [Fact]
        public void Dyeing_out_list_filtered_to_a_worker_without_challans_lists_none()
        {
            // The same single-line dyeing challan as in the previous test, inserted for the test
            // worker.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_HasteId, IM_RefId, IM_BillAmt, IM_Cleared) values " +
                "(988751, 1, 1, 'I', 'JO', 1, '1', @p0, @p1, @p2, 0, 0, @p3, 0, 0, 'F')", DateTime.Today, Program.MyCmp2.CurrentYear, Worker, Item);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_Mtrs, IT_Cleared) values (988751, 1, @p0, @p0, 2, 100, 'F')", Item);
            Zero_Numbers("jobwork_master", "IM_Id = 988751");
            Zero_Numbers("jobwork_transaction", "IT_Id = 988751");

            var list = new frmJobworkDyeingOutList();
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmJobworkDyeingOutList_Activated");
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            Func<bool> listed = () => dg.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value) == "988751");
            // Before any filter is set, the unfiltered list shows the challan.
            Assert.True(listed(), FormsDriver.Said());
            // The worker filter set to the process account, which has no challan.
            Pick(list, "alstFilter", ProcAcc, "Test S7 Process");
            // The filter only takes effect once the list is filled again.
            FormsDriver.Call(list, "Fill_InvoiceGridView");
            Assert.False(listed());
            list.Close();
        }

        [Fact]
        public void Solmerex_jobwork_in_list_shows_the_in_entries_of_its_process_account()
        {
            // The Solmerex in list reads its entries by Process1InAcc, so the global is pointed at
            // the test account; this class does not restore it.
            Program.oGlobal.Process1InAcc = ProcAcc;
            // The test accounts were inserted with only a few columns, so their other numeric
            // columns are set from NULL to 0 here.
            Zero_Numbers("account_master", "AM_AccId = " + ProcAcc);
            Zero_Numbers("account_detail", "AD_AccId = " + ProcAcc);
            // Two in entries under the same process account and worker, prefixed JIS and JIX; only
            // the one whose prefix matches the account's JIS is expected in the list.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_BillAmt, IM_Cleared) values " +
                "(988761, 1, 1, 'I', 'JIS', 'P1', 1, '1', @p0, @p1, @p2, 0, @p3, 0, 'F'), (988762, 2, 1, 'I', 'JIX', 'P1', 1, '1', @p0, @p1, @p2, 0, @p3, 0, 'F')", DateTime.Today, Program.MyCmp2.CurrentYear, Worker, ProcAcc);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_RcvdPcs, IT_TotalPcs) values (988761, 1, @p0, 6, 6, 6), (988762, 1, @p0, 4, 4, 4)", Item);
            Zero_Numbers("jobwork_master", "IM_Id in (988761, 988762)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (988761, 988762)");

            var list = new frmProcess1SOLMEREXInList();
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmProcess1SOLMEREXInList_Activated");
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // Collects the IM_Id of every listed row so both the wanted entry and the excluded one
            // can be checked.
            var ids = dg.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["IM_Id"].Value)).ToList();
            Assert.True(ids.Contains("988761"), FormsDriver.Said());
            Assert.DoesNotContain("988762", ids);
            DataGridViewRow row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == "988761");
            // The worker name comes from IM_CustId, and the received pieces from the 6 inserted in
            // IT_RcvdPcs.
            Assert.Equal("Test S7 Cutter", Convert.ToString(row.Cells["WorkerName"].Value));
            Assert.Equal(6d, Convert.ToDouble(row.Cells["RcvdPcs"].Value));
            list.Close();
        }
    }
}
