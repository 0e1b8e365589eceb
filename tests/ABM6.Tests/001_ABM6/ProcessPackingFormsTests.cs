/*
 * Drives the packing jobwork screens, the process 1 difference report and the lot costing sheet
 * against the test database. The constructor opens the company, runs Dispose to clear rows an
 * earlier run left under these ids, and points the global Process3OutAcc at the test packing
 * account. It then inserts the worker, the packing account and two items, and sets their unset
 * numeric columns to 0. Each test builds a form, shows it, replays its activation handler and
 * picks through FormsDriver, then calls the form's own save or fill methods and checks grid cells
 * or stored rows. Dispose closes any of these forms still open, restores the account setting and
 * deletes every row keyed by the test ids.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Process screens of the menu that had no test: the packing jobwork out entry (Job Out-Packing
    /// New, frmjobworkOutForPackingNew) saved on its screen, found by the verification list
    /// (frmjobworkOutForPackingListImages), whose Receive opens the packing in entry on it, and
    /// the difference report (frmProcess1QuavaliaReport) of the process 1 jobs against their
    /// receipts, and the lot costing sheet (frmCostingPrirotor) the manufacturing list opens. Worker 670001, packing account 670002 (prefix JO-P), items 670011 and 670012, item group 670013.
    /// </summary>
    public class ProcessPackingFormsTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes rows by these ids, so any other row that happens to use one of them is
        /// removed as well.
        /// </summary>
        const long Worker = 670001, PackAcc = 670002, Item = 670011, Item2 = 670012;
        /// <summary>
        /// The entry date of every packing form; the list test searches one day either side of it.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 10);
        /// <summary>
        /// The value Process3OutAcc held before the constructor replaced it, for Dispose to put
        /// back.
        /// </summary>
        long savedProcess3OutAcc;

        static ProcessPackingFormsTests()
        {
            // Runs once, before the first instance of the class is built.
            MessageBoxes.CloseAll();
        }

        public ProcessPackingFormsTests()
        {
            FormsDriver.Open_Company();
            // Leftover rows from a failed earlier run are removed first; without this the inserts
            // below could hit ids that already exist.
            Dispose();
            // The old setting is read before it is overwritten so Dispose can restore it.
            savedProcess3OutAcc = Program.oGlobal.Process3OutAcc;
            Program.oGlobal.Process3OutAcc = PackAcc;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S11 Packer', 0, 'A', '', 'F'), (@p1, 'Test S11 Packing', 0, 'A', '', 'F')", Worker, PackAcc);
            // Only the packing account's AD_CtPerson1 carries JO-P, which the first test expects
            // as the entry's prefix; the worker's is empty.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_TCSFlag) values (@p0, 'Surat', '', 'F', 'F', 'F', 'F', 'F', 'F'), (@p1, 'Surat', 'JO-P', 'F', 'F', 'F', 'F', 'F', 'F')", Worker, PackAcc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S11 Saree', 0), (@p1, 'Test S11 Dupatta', 0)", Item, Item2);
            // The no-supplier account (0) the job out's read joins.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // The inserts leave most numeric columns unset; Zero_Numbers turns those NULLs into 0
            // for just these rows, so reads that add or compare them get numbers.
            Zero_Numbers("account_master", "AM_AccId between 670001 and 670002");
            Zero_Numbers("account_detail", "AD_AccId between 670001 and 670002");
            Zero_Numbers("items", "IM_ItemId between 670011 and 670012");
        }

        /// <summary>The numeric columns a saved row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            // Collects the names of the table's decimal, int, tinyint and double columns, limited
            // by database() to the current schema.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            // Builds one statement such as "update t set A = ifnull(A, 0), B = ifnull(B, 0) where
            // ..."; values already set are kept and only NULLs become 0.
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
        }

        /// <summary>
        /// Child rows go before their masters: stock_master and jobwork_transaction rows are found
        /// through jobwork_master by customer id, so jobwork_master is deleted after them.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmjobworkOutForPackingNew || f is frmjobworkOutForPackingListImages || f is frmjobworkInPackingNewImages || f is frmProcess1QuavaliaReport || f is frmCostingPrirotor).ToList())
                f.Close();
            // The account is put back only while it still holds the test value.
            if (Program.oGlobal.Process3OutAcc == PackAcc)
                Program.oGlobal.Process3OutAcc = savedProcess3OutAcc;
            // Cleared along with the closed forms.
            Program.frmZJobworkOutPackingNew = null;
            // Every stock_reference row the costing tests insert carries the worker as SR_AccId;
            // the purchase row is also matched by its id.
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0 or SR_Id = 670201", Worker);
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, PackAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, PackAcc);
            // Item2 + 1 is the item group row the item-box test inserts.
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1, @p2)", Item, Item2, Item2 + 1);
        }

        /// <summary>
        /// Sets a picker's selection through reflection on its SelId and SelText properties, so it
        /// works on any control type that has both; SelId is set with an int, hence the narrowing
        /// of the long id.
        /// </summary>
        static void Pick(Form form, string name, long id, string text)
        {
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        static frmjobworkOutForPackingNew Open_Packing()
        {
            // Builds the entry up to where a line can be added: shown, activated, packing account
            // chosen, date set, worker and item picked.
            var form = new frmjobworkOutForPackingNew();
            form.Show();
            // Lets the messages queued by Show run before the activation handler is called
            // directly.
            Application.DoEvents();
            // As the window's activation runs it: the grid layout and the packing accounts.
            FormsDriver.Click(form, "frmjobworkOutForPackingNew_Activated");
            // The combo box is set to the packing account by its id.
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), PackAcc);
            FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
            Pick(form, "alstWorker", Worker, "Test S11 Packer");
            Pick(form, "alstItem", Item, "Test S11 Saree");
            return form;
        }

        [Fact]
        public void Packing_out_entry_is_saved_with_its_pieces_and_the_verification_list_receives_it()
        {
            var form = Open_Packing();
            long id;
            try
            {
                // The packing account's contact person is the prefix.
                Assert.Equal("JO-P", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                // 12 pieces at 2.5 give the subtotal of 30 checked in jobwork_transaction below.
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "12";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "2.5";
                FormsDriver.Click(form, "btnAdd_Click");
                // Saved as the save button does once the licence check has passed.
                FormsDriver.Call(form, "Set_DataObject");
                // Set_DataObject has filled ObjInvoice from the screen; the one added grid line
                // must give exactly one item detail.
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                Assert.Single(inv.InvoiceItemDetail);
                // Marked as a new record with an empty WhereCondition, as for a first save.
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                // The id returned is the new IM_Id; Said supplies the form's last message as the
                // failure text when it is not positive.
                id = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").Save_PackingOut(inv);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally
            {
                form.Close();
            }
            // The master carries the packing account's prefix JO-P with suffix P3, and IM_CustId
            // ties it to the worker.
            Assert.Equal("JO-P|P3", TestDb.Scalar("select concat(IM_Prefix, '|', IM_Suffix) from jobwork_master where IM_Id = @p0 and IM_CustId = @p1", id, Worker));
            // concat shows the stored decimals at the columns' scale: 12 pieces and 12 × 2.5 = 30.
            Assert.Equal("12.000|30.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));

            // The verification list finds it; Receive opens the packing in entry on it.
            var list = new frmjobworkOutForPackingListImages();
            try
            {
                list.Show();
                Application.DoEvents();
                // A window of one day either side of the entry date makes the refresh include it.
                FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = Day.AddDays(-1);
                FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = Day.AddDays(1);
                FormsDriver.Click(list, "btnRefresh_Click");
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails if the saved id is listed twice or not at all.
                var row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Id__IM_Id"].Value) == id.ToString());
                Assert.Equal("12", Convert.ToString(row.Cells["TotalQty"].Value));
                // The current cell chooses the row the Receive button acts on.
                dg.CurrentCell = row.Cells["InvoiceNumber__IM_InvoiceNo"];
                // btnNew_Click is the Receive button; it opens the packing in entry on the
                // selected job.
                FormsDriver.Click(list, "btnNew_Click");
                var entry = Application.OpenForms.OfType<frmjobworkInPackingNewImages>().Single();
                // The in entry must be set on the saved id and show its worker and prefix.
                Assert.Equal(id, entry.SelectedId);
                Assert.Equal("Test S11 Packer", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstWorker").SelText);
                Assert.Equal("JO-P", FormsDriver.Get<TextBox>(entry, "txtprefixji").Text);
            }
            finally
            {
                // The in entry is closed here as well so the next test starts with none open.
                foreach (Form f in Application.OpenForms.OfType<frmjobworkInPackingNewImages>().ToList())
                    f.Close();
                list.Close();
            }
        }

        [Fact]
        public void Packing_out_line_without_pieces_is_refused()
        {
            var form = Open_Packing();
            try
            {
                // An empty piece count must be refused.
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "";
                // Called once to discard any earlier message, so the next Said holds only the
                // add's.
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("Please enter PCS", FormsDriver.Said().Trim());
                var dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(0, dg.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[10].Value) == "I"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Packing_out_entry_from_two_challans_lists_every_line_in_order()
        {
            // Two challans: the first for the saree and the dupatta at 1 piece each, the second
            // for the saree at 2 pieces; n + 1 gives both the challan number and the pieces.
            var challans = new[] { new long[] { Item, Item2 }, new long[] { Item } }.Select((items, n) =>
            {
                var c = new ABM6_Challan.Defination.Challan { ChallanNo__IM_ChallanNo = (n + 1).ToString(), CustomerId__IM_CustId = (int)Worker, CustName = "Test S11 Packer", Prefix__IM_Prefix = "", InvoiceNumber__IM_InvoiceNo = "", Remarks1__IM_Remarks1 = "" };
                foreach (long item in items)
                    c.ItemDetail.Add(new ABM6_Challan.ChallanTransaction { ItemId__IT_ItemId = (int)item, ItemName = "Item " + item, Pcs__IT_Pcs = n + 1, Mtrs__IT_Mtrs = 2.5 });
                return c;
            }).ToList();
            var form = Open_Packing();
            try
            {
                FormsDriver.Said();
                // Fill_ControlsForInvoice takes the challan list by reference.
                form.Fill_ControlsForInvoice(ref challans);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Reads grid rows 1 to 3 at columns 0, 4 and 28; the expected "1|saree|1
                // 2|dupatta|1 3|saree|2" is serial, item id and pieces in challan order.
                Assert.Equal("1|" + Item + "|1 2|" + Item2 + "|1 3|" + Item + "|2", string.Join(" ", Enumerable.Range(1, 3).Select(r => grid[0, r].Value + "|" + grid[4, r].Value + "|" + grid[28, r].Value)));
                // Filling must raise no message.
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>The window's activation sets the screen up once: activated again (after a message box), it keeps the added line (it rebuilt the grid).</summary>
        [Fact]
        public void Packing_out_entry_keeps_its_lines_when_activated_again()
        {
            var form = Open_Packing();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "12";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "2.5";
                FormsDriver.Click(form, "btnAdd_Click");
                // A second activation must not rebuild the grid: the one item line and the picked
                // worker stay.
                FormsDriver.Click(form, "frmjobworkOutForPackingNew_Activated");
                var dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(1, dg.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[10].Value) == "I"));
                Assert.Equal("Test S11 Packer", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelText);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>The From Worker item box lists the items as a key typed in it opens its list (it had no company: an error box, nothing listed).</summary>
        [Fact]
        public void Packing_out_from_worker_item_box_lists_and_takes_an_item()
        {
            // The list joins each item's group.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag) values (@p0, 'Test S11 Group', 0, 'G')", Item2 + 1);
            TestDb.Exec("update items set IM_GrpNo = @p0, IM_Flag = 'I', IM_DeleteFlag = 'F' where IM_ItemId = @p1", Item2 + 1, Item2);
            var form = Open_Packing();
            try
            {
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem1");
                // The box must carry the open company Program.MyCmp2.
                Assert.Same(Program.MyCmp2, item.objCmp);
                // Queued for the next item list shown: it types the search text and saves, which
                // takes the dupatta.
                PickListDriver.WhenShown<ObbeNix.MyGridItemList>(f => { f.Controls["txtName"].Text = "Test S11 Dup"; f.Save(); });
                // OnKeyPress is protected, so it is invoked through reflection on the box's
                // txtName, as a typed key would be.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(item.Controls["txtName"], new object[] { new KeyPressEventArgs('t') });
                Assert.Equal("", FormsDriver.Said());
                // The box's selection must now be the dupatta.
                Assert.Equal(Item2, (long)item.SelId);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Difference_report_shows_each_items_pending_pieces_and_marks_a_fully_received_one_cleared()
        {
            // Process 1 jobs: 100 pieces of the saree and 50 of the dupatta; receipts of 60 and 50.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_HasteId, IM_CommAmt, IM_PackingCharges, IM_Cleared) values " +
                "(670101, 1, 1, 'JO', 'P1', 1, 'S11-1', '2024-06-10', '2024-2025', @p0, @p1, 100, 10, 'F'), (670102, 2, 1, 'JO', 'P1', 2, 'S11-2', '2024-06-10', '2024-2025', @p0, @p2, 50, 5, 'F'), " +
                "(670103, 3, 1, 'JI', 'P1', 1, 'S11-3', '2024-06-12', '2024-2025', @p0, 0, 0, 0, 'F')", Worker, Item, Item2);
            // The JI receipt 670103 has two lines pointing back to the JO jobs 670101 and 670102
            // through IT_RefId; on each JO master IM_HasteId holds the item and IM_CommAmt the
            // pieces issued.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_TotalPcs, IT_DamagedPcs, IT_RefId, IT_RefType) values " +
                "(670103, 1, @p0, 60, 60, 0, 670101, 'JO'), (670103, 2, @p1, 50, 50, 0, 670102, 'JO')", Item, Item2);
            Zero_Numbers("jobwork_master", "IM_Id between 670101 and 670103");
            Zero_Numbers("jobwork_transaction", "IT_Id = 670103");
            var report = new frmProcess1QuavaliaReport();
            try
            {
                report.Show();
                Application.DoEvents();
                // Activation sets the report up before the period and customer are given.
                FormsDriver.Click(report, "frmProcess1QuavaliaReport_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(report, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                Pick(report, "alstcustomer", Worker, "Test S11 Packer");
                // Filled directly once the period and customer are set.
                report.Fill_InvoiceGridView(true);
                var dg = FormsDriver.Get<DataGridView>(report, "dataGridView1");
                // Discards any message raised while filling.
                FormsDriver.Said();
                // Rows are found by IM_HasteId, the item each job was issued for; Single fails on
                // duplicates.
                Func<long, DataGridViewRow> row = item => dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_HasteId"].Value) == item.ToString());
                // Saree: 100 issued − 60 received = 40 pending, so it stays uncleared.
                Assert.Equal(40d, Convert.ToDouble(row(Item).Cells["Pending"].Value));
                Assert.Equal("F", Convert.ToString(row(Item).Cells["IM_Cleared"].Value));
                // Dupatta: 50 issued − 50 received = 0 pending, so it is marked cleared.
                Assert.Equal(0d, Convert.ToDouble(row(Item2).Cells["Pending"].Value));
                Assert.Equal("T", Convert.ToString(row(Item2).Cells["IM_Cleared"].Value));
            }
            finally
            {
                report.Close();
            }
        }

        [Fact]
        public void Costing_sheet_without_a_margin_updates_the_item_to_its_cost_per_piece()
        {
            // The lot chain: purchase 670201, job out 670202 referring to it and job in 670203
            // referring to the job out; both job rows carry lot S11-L1 in SR_RefNo.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_Mtrs, SR_Rate, SR_AccId, SR_SalesAccId, SR_Level, SR_Date, SR_InvNo, SR_RefNo, SR_RefId, SR_RefType, SR_Serialno) values " +
                "(670201, 'P', 1, @p1, 100, 50, @p0, @p2, 0, '2024-06-01', 'P1', '', 0, '', ''), " +
                "(670202, 'JO', 1, @p1, 100, 0, @p0, @p2, 1, '2024-06-02', 'J1', 'S11-L1', 670201, 'P', '1'), " +
                "(670203, 'JI', 1, @p3, 250, 4, @p0, @p2, 1, '2024-06-10', 'J2', 'S11-L1', 670202, 'JO', '1')", Worker, Item, PackAcc, Item2);
            Zero_Numbers("stock_reference", "SR_AccId = " + Worker);
            // Cost per piece: 100 metres × 50 = 5000, plus 250 pieces × 4 = 1000, gives 6000 over
            // 250 finished pieces = 24.
            var sheet = new frmCostingPrirotor { LotNo = "S11-L1" };
            try
            {
                sheet.Show();
                Application.DoEvents();
                // Its Update button, confirmed with no margin typed: the sales rate shown is the cost per piece, 24.
                Program.ObjItemDL.Update_Item_Rate_FromCostSheet((long)FormsDriver.Get<object>(sheet, "ItemId"), (double)FormsDriver.Get<object>(sheet, "SalesRate"));
                // The item written is the dupatta, the finished item of the job in row.
                Assert.Equal(24m, Convert.ToDecimal(TestDb.Scalar("select IM_SRate1 from items where IM_ItemId = @p0", Item2)));
            }
            finally
            {
                sheet.Close();
            }
        }

        [Fact]
        public void Costing_sheet_prices_a_lots_finished_piece_and_its_margin_gives_the_sales_rate()
        {
            // Lot S11-L1: 100 metres of a roll bought at 50 sent out, 250 pieces received at 4.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_Mtrs, SR_Rate, SR_AccId, SR_SalesAccId, SR_Level, SR_Date, SR_InvNo, SR_RefNo, SR_RefId, SR_RefType, SR_Serialno) values " +
                "(670201, 'P', 1, @p1, 100, 50, @p0, @p2, 0, '2024-06-01', 'P1', '', 0, '', ''), " +
                "(670202, 'JO', 1, @p1, 100, 0, @p0, @p2, 1, '2024-06-02', 'J1', 'S11-L1', 670201, 'P', '1'), " +
                "(670203, 'JI', 1, @p3, 250, 4, @p0, @p2, 1, '2024-06-10', 'J2', 'S11-L1', 670202, 'JO', '1')", Worker, Item, PackAcc, Item2);
            // Same fill of unset numbers as the other costing test.
            Zero_Numbers("stock_reference", "SR_AccId = " + Worker);
            var sheet = new frmCostingPrirotor { LotNo = "S11-L1" };
            try
            {
                sheet.Show();
                Application.DoEvents();
                var dg = FormsDriver.Get<DataGridView>(sheet, "dataGridView1");
                // Gets the SubTotal of the last row labelled with the given name.
                Func<string, object> amount = name => dg.Rows.Cast<DataGridViewRow>().Last(r => Convert.ToString(r.Cells["ItemName"].Value) == name).Cells["SubTotal"].Value;
                // Said supplies the sheet's last message as the failure text.
                Assert.True(Convert.ToDouble(amount("Total Cost Per Pcs.")) == 24d, FormsDriver.Said());
                // The 250 pieces of the job in row are the finished pieces.
                Assert.Equal(250d, Convert.ToDouble(amount("Finished Pcs for Test S11 Dupatta")));
                // A margin of 25 % on 24 gives a sales rate of 30, which Update writes to the item.
                dg["SR_Rate", dg.Rows.Count - 2].Value = "25";
                Assert.Equal(30d, Convert.ToDouble(amount("Sales Rate")));
                // As its Update button does once confirmed.
                Program.ObjItemDL.Update_Item_Rate_FromCostSheet((long)FormsDriver.Get<object>(sheet, "ItemId"), (double)FormsDriver.Get<object>(sheet, "SalesRate"));
                // The rate read back from the sheet, 30, is now the item's IM_SRate1.
                Assert.Equal(30m, Convert.ToDecimal(TestDb.Scalar("select IM_SRate1 from items where IM_ItemId = @p0", Item2)));
            }
            finally
            {
                sheet.Close();
            }
        }
    }
}
