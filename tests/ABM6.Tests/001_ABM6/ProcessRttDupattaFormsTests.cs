/*
 * Drives the process 2 issue and process 3 print job, the unstitched in entry, and the dupatta in
 * and unstitched out lists against the test database. The constructor opens the company, runs
 * Dispose to clear leftovers, then inserts a customer, a grey and a print item, and a process 1
 * lot of 500 metres and 10 pieces. Tests add their own jobwork rows under the same customer, so
 * Dispose can find and delete them through jobwork_master by IM_CustId. Each window is shown and
 * its activation handler replayed before it is used, then its own fill or save methods are called
 * and grid cells or stored rows are checked.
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
    /// Process screens no test drove: the process 2 job issue (Process2 job issue, frmProcess2RTTNew)
    /// issuing metres of a pending process 1 lot, and the process 3 print report (frmProcess3RTTNew)
    /// the process 2 list opens on that job; the dupatta jobwork in list (Dupta In List,
    /// frmJobworkDupattaInListKMS) and its delete, which reopens the out challan. Customer (worker)
    /// 810001, item 810011, print item 810012, P1 lot 810101, dupatta out 810201 and in 810202; the
    /// unstitched jobwork out list (frmJobworkOutUnstichedListBELSAREX) of process account 810003
    /// (prefix JOU, group 810099), whose JobIn opens the unstitched in entry on challan 810301.
    /// </summary>
    public class ProcessRttDupattaFormsTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes by these ids and by the customer, so rows of other data sharing them
        /// would be removed too.
        /// </summary>
        const long Cust = 810001, Item = 810011, Print = 810012, Lot = 810101;
        /// <summary>
        /// The entry date used throughout; lists search one day either side of it.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 10);

        static ProcessRttDupattaFormsTests()
        {
            // Runs once, before the first instance of the class is built.
            MessageBoxes.CloseAll();
        }

        public ProcessRttDupattaFormsTests()
        {
            FormsDriver.Open_Company();
            // Leftover rows from a failed earlier run are removed before the inserts.
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S12 Customer', 0, 'A', '', 'F')", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', '')", Cust);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S12 Grey', 0), (@p1, 'Test S12 Print', 0)", Item, Print);
            // Account 0 is inserted only when missing and Dispose leaves it in place.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // The process 1 lot: 500 metres, 10 pieces, lot number 7.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Suffix, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_Cleared, IM_PackingCharges) values (@p0, 1, 1, 'P1', 7, '7', '', @p1, @p2, @p3, 0, 'F', 0)", Lot, Day, Program.MyCmp2.CurrentYear, Cust);
            // IM_InvNo 7 is the lot number the issue later shows in txtLrNo; this line holds the
            // 500 metres pending.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Mtrs, IT_Pcs, IT_FreeQty, IT_PTR) values (@p0, 1, @p1, 500, 10, 0, 0)", Lot, Item);
        }

        public void Dispose()
        {
            // Closes every form these tests may leave open, including windows opened by the lists.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmProcess2RTTNew || f is frmProcess2RTTList || f is frmProcess3RTTNew || f is frmJobworkDupattaInListKMS || f is frmJobworkOutUnstichedListBELSAREX || f is frmJobworkInUnstichedNewForBELSAREX).ToList())
                f.Close();
            // stock_master and jobwork_transaction rows are reached through jobwork_master, so the
            // masters are deleted last.
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Cust);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Cust);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Cust);
            // 810003 is the process account the unstitched test inserts.
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, 810003)", Cust);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, 810003)", Cust);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Item, Print);
        }

        /// <summary>The numeric columns a row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            // Lists the table's numeric columns in the current schema.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            // Sets each of them to 0 where NULL on the matching rows only.
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
        }

        static void Pick(Form form, string name, long id, string text)
        {
            // SelId and SelText are set through reflection so any picker type with both properties
            // works.
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        [Fact]
        public void Process2_issue_takes_metres_of_the_pending_lot_and_process3_reports_its_print()
        {
            var form = new frmProcess2RTTNew();
            long p2;
            try
            {
                form.Show();
                Application.DoEvents();
                // As the window's activation runs it: the number and the grid layout.
                FormsDriver.Click(form, "frmProcess2RTTNew_Activated");
                FormsDriver.Get<DateTimePicker>(form, "dtpEntryDate").Value = Day;
                // Picking the customer and the quality lists their pending lots.
                Pick(form, "alstCustParty", Cust, "Test S12 Customer");
                Pick(form, "alstItem", Item, "Test S12 Grey");
                var dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // All 500 metres of the lot are pending.
                Assert.Equal(500m, Convert.ToDecimal(dg["Pending", 0].Value));
                // More than the lot has pending is refused (reset to 0); 200 is taken.
                dg["Current", 0].Value = 600;
                // With 600 entered, the check resets the current value and the metres box reads 0.
                form.Grid_Calculation();
                Assert.Equal("0", FormsDriver.Get<TextBox>(form, "txtMtrs").Text);
                dg["Current", 0].Value = 200;
                form.Grid_Calculation();
                // With 200 taken the lot's number 7 fills txtLrNo.
                Assert.Equal("7", FormsDriver.Get<TextBox>(form, "txtLrNo").Text);
                // Saved as the save button does once the licence check has passed.
                p2 = form.Set_DataObject();
                Assert.True(p2 > 0, FormsDriver.Said());
            }
            finally
            {
                form.Close();
            }
            // One item: the suffix A is cleared; the lot is issued 200 and stays open.
            Assert.Equal("|200.000|" + Item, TestDb.Scalar("select concat(IM_Suffix, '|', IM_PackingCharges, '|', IM_HasteId) from jobwork_master where IM_Id = @p0 and IM_Prefix = 'P2'", p2));
            // The P2 line points back at the lot through IT_RefId and holds the 200 metres taken.
            Assert.Equal(Lot + "|200.000", TestDb.Scalar("select concat(IT_RefId, '|', IT_Mtrs) from jobwork_transaction where IT_Id = @p0", p2));
            // 500 − 200 leaves 300 pending, so the lot stays uncleared with 200 recorded as
            // issued.
            Assert.Equal("F|200.000", TestDb.Scalar("select concat(IM_Cleared, '|', IM_PackingCharges) from jobwork_master where IM_Id = @p0", Lot));

            // The process 2 list opens the print report on the job.
            var list = new frmProcess2RTTList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = Day.AddDays(-1);
                FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = Day.AddDays(1);
                FormsDriver.Click(list, "btnRefresh_Click");
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // A current cell must be visible, so the first visible cell of the job's row is
                // used.
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == p2.ToString()).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Opens the print job window on the selected process 2 job.
                FormsDriver.Click(list, "btnProcess3_Click");
                var p3 = Application.OpenForms.OfType<frmProcess3RTTNew>().Single();
                // Show activates the window before the list fills it: activation, then the fill.
                FormsDriver.Click(p3, "frmProcess3RTTNew_Activated");
                // Fill_DirectJob loads the process 2 job: its 200 metres become the pending
                // figure.
                p3.Fill_DirectJob();
                Assert.Equal("200", FormsDriver.Get<TextBox>(p3, "txtPendingMtrs").Text);
                Assert.Equal("Test S12 Customer", FormsDriver.Get<ObbeNix.ObbeNixGrid>(p3, "alstCustParty").SelText);
                Pick(p3, "alstItem", Print, "Test S12 Print");
                // 150 of the 200 pending metres are printed.
                FormsDriver.Get<TextBox>(p3, "txtPrintMtrs").Text = "150";
                FormsDriver.Click(p3, "btnAdd_Click");
                // Fills ObjInvoice from the screen, which is then saved as a new record.
                p3.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(p3, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                long id = FormsDriver.Get<JobworkDL>(p3, "ObjJobworkDL").Save_RTTP3(inv);
                Assert.True(id > 0, FormsDriver.Said());
                // The P3 master refers to the P2 job through IM_RefId and records the 150 metres.
                Assert.Equal(p2 + "|150.000", TestDb.Scalar("select concat(IM_RefId, '|', IM_PackingCharges) from jobwork_master where IM_Id = @p0 and IM_Prefix = 'P3'", id));
                // Its line holds the print item with the 150 metres in IT_InvQty.
                Assert.Equal(Print + "|150.000", TestDb.Scalar("select concat(IT_ItemId, '|', IT_InvQty) from jobwork_transaction where IT_Id = @p0", id));
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void Process3_report_keeps_its_entries_when_the_window_is_activated_again()
        {
            var p3 = new frmProcess3RTTNew();
            try
            {
                p3.Show();
                Application.DoEvents();
                FormsDriver.Click(p3, "frmProcess3RTTNew_Activated");
                Pick(p3, "alstCustParty", Cust, "Test S12 Customer");
                Pick(p3, "alstItem", Print, "Test S12 Print");
                FormsDriver.Get<TextBox>(p3, "txtPrintMtrs").Text = "150";
                FormsDriver.Click(p3, "btnAdd_Click");
                // Back from a message box or another window: the customer and the item row stay.
                FormsDriver.Click(p3, "frmProcess3RTTNew_Activated");
                // Column 9 of row 0 holds the printed metres of the added row.
                Assert.Equal("Test S12 Customer|150", FormsDriver.Get<ObbeNix.ObbeNixGrid>(p3, "alstCustParty").SelText + "|" + FormsDriver.Get<DataGridView>(p3, "dataGridView1")[9, 0].Value);
            }
            finally
            {
                p3.Close();
            }
        }

        [Fact]
        public void Unstitched_in_entry_keeps_its_entries_when_activated_again()
        {
            var form = new frmJobworkInUnstichedNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInUnstichedNewForBELSAREX_Activated");
                // Discards any message raised during activation.
                FormsDriver.Said();
                Pick(form, "alstWorker", Cust, "Test S12 Customer");
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "Lot 7";
                // Back from a message box or another window.
                FormsDriver.Click(form, "frmJobworkInUnstichedNewForBELSAREX_Activated");
                // Customer and remarks must be unchanged after the second activation.
                Assert.Equal("Test S12 Customer|Lot 7", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelText + "|" + FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Unstitched_in_entry_keeps_its_dates_on_a_month_first_culture()
        {
            // Kept so the finally block can restore it for later tests.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var form = new frmJobworkInUnstichedNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInUnstichedNewForBELSAREX_Activated");
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "1";
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                FormsDriver.Get<DateTimePicker>(form, "dtpjobworkOut").Value = Day;
                // A month-first culture is set just before Set_DataObject, so a date read
                // day-first as text would come back with day and month swapped.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                form.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                // Both the entry date and the challan date must equal the day set on the pickers.
                Assert.Equal(Day + "|" + Day, inv.Date__IM_Date + "|" + inv.ChallanDate__IM_ChallanDate);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                // Discards any message raised during the test.
                FormsDriver.Said();
                form.Close();
            }
        }

        [Fact]
        public void Dupatta_in_list_shows_the_entry_against_its_out_challan_and_its_delete_reopens_the_challan()
        {
            // The out challan (10 pieces, cleared by its receipt) and the entry received against it.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_ChallanNo, IM_Date, IM_CustId, IM_SuppId, IM_SalesAccId, IM_RefId, IM_Cleared, IM_Year) values " +
                "(810201, 'JO-D', 'P2', '31', 'CH-31', @p0, @p1, 0, @p1, 0, 'T', @p2), (810202, 'JIO-D', 'P2', '32', 'IN-32', @p0, @p1, 0, @p1, 810201, 'F', @p2)", Day, Cust, Program.MyCmp2.CurrentYear);
            // The out line is cleared with all 10 pieces received; the in line points back to it
            // through IT_RefId, as the in master does through IM_RefId.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_RcvdPcs, IT_TotalPCS, IT_RefId, IT_Cleared) values " +
                "(810201, 1, @p0, 0, 10, 10, 0, 0, 'T'), (810202, 1, @p0, 0, 10, 10, 10, 810201, 'F')", Item);
            Zero_Numbers("jobwork_master", "IM_Id in (810201, 810202)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (810201, 810202)");
            var list = new frmJobworkDupattaInListKMS();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = Day.AddDays(-1);
                FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = Day.AddDays(1);
                FormsDriver.Click(list, "btnRefresh_Click");
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Said supplies the list's last message as the failure text on an empty list.
                Assert.True(dg.Rows.Count > 0, FormsDriver.Said());
                var row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Id__IM_Id"].Value) == "810202");
                Assert.Equal("IN-32", Convert.ToString(row.Cells["ChallanNo__IM_ChallanNo"].Value));
                Assert.Equal("Test S12 Customer", Convert.ToString(row.Cells["CustName"].Value));
                // Deleted as the delete button does once asked: the challan is open again.
                FormsDriver.Get<JobworkDL>(list, "ObjJobworkDL").DeleteJobworkInForDupta(810202, Convert.ToString(row.Cells["Prefix__IM_Prefix"].Value));
            }
            finally
            {
                list.Close();
            }
            // The in entry is gone and the out challan's line is open again.
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from jobwork_master where IM_Id = 810202")));
            Assert.Equal("F", TestDb.Scalar("select IT_Cleared from jobwork_transaction where IT_Id = 810201"));
        }

        [Fact]
        public void Unstitched_out_list_finds_the_challan_of_its_process_account_and_job_in_opens_on_it()
        {
            long savedGrp = Program.oGlobal.GrpProcess;
            // The process account is inserted in group 810099, which is set here as the process
            // group; the old value is restored in finally.
            Program.oGlobal.GrpProcess = 810099;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (810003, 'Test S12 Unstitched', 810099, 'A', '', 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (810003, 'Surat', 'JOU')");
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_ChallanNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_HasteId, IM_Cleared, IM_Paid) values " +
                "(810301, 'JOU', 'JO', 41, '41', 'CH-41', @p0, @p1, @p2, 0, 810003, @p3, 'F', 'F')", Day, Program.MyCmp2.CurrentYear, Cust, Item);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs) values (810301, 1, @p0, 30, 30)", Item);
            Zero_Numbers("jobwork_master", "IM_Id = 810301");
            Zero_Numbers("jobwork_transaction", "IT_Id = 810301");
            var list = new frmJobworkOutUnstichedListBELSAREX();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmJobworkOutUnstichedListBELSAREX_Activated");
                // Choosing the process account limits the list to its challans.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(list, "cmbsales1"), 810003);
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // A date-wise period of one day either side of the challan date.
                p.Period = "DATEWISE";
                p.FromDate = Day.AddDays(-1);
                p.ToDate = Day.AddDays(1);
                list.Fill_InvoiceGridView();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Column 2 holds the job id, column 3 the prefix and number as JOU-41, column 9
                // the customer.
                var row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == "810301");
                Assert.Equal("JOU-41", Convert.ToString(row.Cells[3].Value));
                Assert.Equal("Test S12 Customer", Convert.ToString(row.Cells[9].Value));
                dg.CurrentCell = row.Cells[3];
                // Opens the unstitched in entry on the selected challan.
                FormsDriver.Click(list, "btnJobIn_Click");
                var entry = Application.OpenForms.OfType<frmJobworkInUnstichedNewForBELSAREX>().Single();
                Assert.Equal(810301, entry.SelectedId);
                // Show activates the window before the list fills it: activation, then the fill.
                FormsDriver.Click(entry, "frmJobworkInUnstichedNewForBELSAREX_Activated");
                FormsDriver.Said();
                // Fills the entry from the out challan 810301.
                entry.Fill_DirectData_FromJobworkOut(810301);
                Assert.Equal("Test S12 Customer", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstWorker").SelText);
                // The challan's line, all 30 metres still out.
                var lines = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                // Column 7 holds the item name and column 18 the metres still out, all 30 of them.
                Assert.Equal("Test S12 Grey|30", lines[7, 0].Value + "|" + Convert.ToDouble(lines[18, 0].Value));
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                list.Close();
                // Restored even when an assertion fails, so other tests see the original group.
                Program.oGlobal.GrpProcess = savedGrp;
            }
        }
    }
}
