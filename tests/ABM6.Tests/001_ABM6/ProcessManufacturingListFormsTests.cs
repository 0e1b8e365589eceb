/*
 * Drives the manufacturing jobwork list and two out-entry forms against a test database, one
 * scenario per test. The constructor seeds a worker account, a process account, their city details
 * and two items under fixed ids. Dispose closes any of the three form types still open and deletes
 * the seeded rows, along with every jobwork, stock and stock reference row saved for the worker.
 * Save_Out fills an out entry through its controls and saves it, and the list tests then look for
 * the returned id in the list's grid. Controls and handlers are reached by their names through
 * FormsDriver, and picker controls are set by reflection in Pick, so renaming them on a form
 * breaks these tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The manufacturing jobwork list (frmProcess2ManufacturingList) shows an out entry saved on its
    /// entry screen with what is pending, opens it for edit and deletes it, and the Add Process out entry (frmjobworkOutNewDALLALIA),
    /// opened as its callers open it, saves the next process of a job and takes its metres out of
    /// stock. Worker 989701, process account 989702, items 989711 (finished) / 989712 (part).
    /// </summary>
    public class ProcessManufacturingListFormsTests : IDisposable
    {
        /// <summary>
        /// Dispose removes saved jobs by the Worker id alone, so any entry a test saves for this
        /// worker is cleaned up, whatever its own id.
        /// </summary>
        const long Worker = 989701, ProcAcc = 989702, Finished = 989711, Part = 989712;

        static ProcessManufacturingListFormsTests()
        {
            // A static constructor runs once, before the first test instance of the class is made.
            MessageBoxes.CloseAll();
        }

        public ProcessManufacturingListFormsTests()
        {
            FormsDriver.Open_Company();
            // Cleanup runs before seeding, so forms and rows left by a run that stopped before its
            // own Dispose are gone before the same fixed ids are inserted again.
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S9 Dyer', 0, 'A', '', 'F'), (@p1, 'Test S9 Dyeing', 0, 'A', '', 'F')", Worker, ProcAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, 'Surat')", Worker, ProcAcc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S9 Kurta', 0), (@p1, 'Test S9 Cloth', 0)", Finished, Part);
        }

        public void Dispose()
        {
            // ToList takes a copy first, because closing a form removes it from
            // Application.OpenForms, and changing that collection while it is being enumerated
            // would throw.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmProcess2ManufacturingNew || f is frmProcess2ManufacturingList || f is frmjobworkOutNewDALLALIA).ToList())
                f.Close();
            // The stock and transaction rows are found through jobwork_master, so they must be
            // deleted before the master rows that the subqueries read.
            TestDb.Exec("delete from stock_reference where SR_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Finished, Part);
        }

        /// <summary>
        /// Pick sets SelId and SelText by reflection, so it works on any picker type that has those
        /// two properties. A control without them makes GetProperty return null and the call throw.
        /// SelId takes an int, so the id must fit in one.
        /// </summary>
        static void Pick(Form form, string name, long id, string text)
        {
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>
        /// Fills one line with the part item and clicks Add. The amounts are typed as text, as a
        /// user enters them. The Add Process test uses 8 pieces, 25 metres and rate 4, and its bill
        /// of 100.00 is 25 × 4, so the amount follows metres and not pieces.
        /// </summary>
        static void Line(Form form, string pcs, string mtrs, string rate)
        {
            Pick(form, "alstItem", Part, "Test S9 Cloth");
            FormsDriver.Get<TextBox>(form, "txtPcs").Text = pcs;
            FormsDriver.Get<TextBox>(form, "txtMtrs").Text = mtrs;
            FormsDriver.Get<TextBox>(form, "txtRate").Text = rate;
            FormsDriver.Click(form, "btnAdd_Click");
        }

        /// <summary>An out entry saved on frmProcess2ManufacturingNew as its save does behind the licence check.</summary>
        static long Save_Out()
        {
            // The form is created outside the try, so the finally can always close it, even when a
            // step inside throws.
            var outForm = new frmProcess2ManufacturingNew();
            long outId;
            try
            {
                outForm.Show();
                // Lets the window messages queued by Show be handled before any control is filled.
                Application.DoEvents();
                Pick(outForm, "alstCustParty", Worker, "Test S9 Dyer");
                Pick(outForm, "alstFinishItem", Finished, "Test S9 Kurta");
                ComboBox cmbProcess = FormsDriver.Get<ComboBox>(outForm, "cmbProcess");
                // Items.Add returns the index of the new item, so the process account is selected
                // without depending on what the form loaded into the list.
                cmbProcess.SelectedIndex = cmbProcess.Items.Add(new AmisysItem("Test S9 Dyeing", ProcAcc, "", 0));
                FormsDriver.Get<TextBox>(outForm, "txtLotNo").Text = "S9L";
                Line(outForm, "12", "30", "2");
                // Saved as the save button does once the licence check has passed.
                outId = (long)FormsDriver.Call(outForm, "Set_DataObject");
                Assert.True(outId > 0, FormsDriver.Said());
            }
            finally
            {
                // outId is assigned only inside the try, so the return below is reached only when
                // every step there passed.
                outForm.Close();
            }
            return outId;
        }

        [Fact]
        public void Manufacturing_list_shows_the_saved_out_entry_pending_opens_it_for_edit_and_deletes_it()
        {
            long outId = Save_Out();
            var list = new frmProcess2ManufacturingList();
            try
            {
                list.Show();
                Application.DoEvents();
                // The Activated handler is run explicitly rather than waiting for the window to be
                // activated during the test run.
                FormsDriver.Click(list, "frmProcess2ManufacturingList_Activated");
                // The text is read and ignored, so the empty check after the fill sees only what
                // Fill_InvoiceGridView says.
                FormsDriver.Said();
                FormsDriver.Get<ComboBox>(list, "cmbsales").SelectedIndex = 0;
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // A window from yesterday to tomorrow keeps the entry saved today inside the
                // period, whatever the time of day.
                period.FromDate = DateTime.Today.AddDays(-1);
                period.ToDate = DateTime.Today.AddDays(1);
                Pick(list, "alstcustomer", Worker, "Test S9 Dyer");
                FormsDriver.Call(list, "Fill_InvoiceGridView");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails when no row or more than one row matches. Rows with an empty IM_Id
                // are skipped, and both sides are compared as text because the cell's value type
                // is not fixed.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["IM_Id"].Value != null && Convert.ToString(r.Cells["IM_Id"].Value) == outId.ToString());
                Assert.Equal("S9L|Test S9 Kurta|Test S9 Dyeing", row.Cells["IM_CustRefNo"].Value + "|" + row.Cells["ItemName"].Value + "|" + row.Cells["SalesAccName"].Value);
                // Twelve pending is the 12 pieces of Save_Out's line, none of which has come back
                // yet.
                Assert.Equal(12d, Convert.ToDouble(row.Cells["Pending"].Value));
                // The last row carries its own Pending value. With the customer filter leaving
                // only this entry, that value must equal the single row's 12.
                Assert.Equal(12d, Convert.ToDouble(grid["Pending", grid.Rows.Count - 1].Value));

                // Edit opens the entry filled from the record; the delete the confirmation runs removes it.
                grid.CurrentCell = row.Cells["IM_Date"];
                FormsDriver.Click(list, "btnEdit_Click");
                // Single also checks that exactly one entry form opened.
                var edit = Application.OpenForms.OfType<frmProcess2ManufacturingNew>().Single();
                Assert.Equal("S9L", FormsDriver.Get<TextBox>(edit, "txtLotNo").Text);
                edit.Close();
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_master where IM_Id = @p0", outId)));
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void Manufacturing_list_opens_on_its_default_period_on_a_month_first_culture()
        {
            // The list's default period is read from these company INI keys: mode D and 7 days.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "Period", "D");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "PeriodDays", "7");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is changed for this thread only. The finally puts the saved culture
            // back, so later tests run under the original one.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            var list = new frmProcess2ManufacturingList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmProcess2ManufacturingList_Activated");
                // Seven days back, but not before the 1st of this month.
                DateTime today = DateTime.Today;
                // On the 20th the list is expected to start on the 13th. On the 5th, seven days
                // back would fall in last month, so AddDays(1 - 5) gives the 1st. On the 8th, both
                // branches give the 1st.
                Assert.Equal(today.Day > 7 ? today.AddDays(-7) : today.AddDays(1 - today.Day), FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod").FromDate.Date);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                // Any message left from activation is read off before the form closes.
                FormsDriver.Said();
                list.Close();
            }
        }

        /// <summary>
        /// Opened in the main window, the list fills as it is activated, before its grid's window is
        /// made; its Edit then opens the entry chosen (the rows keep what the list wrote into them).
        /// </summary>
        [Fact]
        public void List_opened_in_the_main_window_opens_its_entry_for_edit()
        {
            long outId = Save_Out();
            // A container form with IsMdiContainer set hosts the list as an MDI child, the way the
            // main window opens it.
            var mdi = new Form { IsMdiContainer = true };
            var list = new frmProcess2ManufacturingList { MdiParent = mdi };
            try
            {
                mdi.Show();
                // No Activated call is made here: the grid must be filled by the list's own
                // activation as an MDI child.
                list.Show();
                Application.DoEvents();
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Convert.ToString turns a null IM_Id into an empty string, so blank rows can
                // never match the saved id.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == outId.ToString()).Cells["IM_Date"];
                FormsDriver.Said();
                FormsDriver.Click(list, "btnEdit_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("S9L", FormsDriver.Get<TextBox>(Application.OpenForms.OfType<frmProcess2ManufacturingNew>().Single(), "txtLotNo").Text);
            }
            finally
            {
                list.Close();
                // The child list is closed before its container.
                mdi.Close();
            }
        }

        /// <summary>One click on a row's tick box ticks it (the list opens its tick column as the grid is entered).</summary>
        [Fact]
        public void Click_on_a_rows_tick_box_ticks_it()
        {
            Save_Out();
            var list = new frmProcess2ManufacturingList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmProcess2ManufacturingList_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Focus is moved to the search box first, so that the grid's Focus call is a real
                // change of focus and the grid is entered.
                FormsDriver.Get<TextBox>(list, "txtSerch").Focus();
                // As a click does: the grid takes the focus, then the mouse presses and lets go on the box.
                grid.Focus();
                // Column 0 is the tick column, and the row clicked is the current one.
                int row = grid.CurrentCellAddress.Y;
                // With cutOverflow false the full cell rectangle is returned, and its centre is
                // the point pressed.
                System.Drawing.Rectangle box = grid.GetCellDisplayRectangle(0, row, false);
                var at = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                // These handlers are protected members of Control, so they are reached by
                // reflection with NonPublic. Invoking the base virtual method still runs
                // DataGridView's overrides.
                foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    typeof(Control).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { at });
                // EditedFormattedValue reads what the cell shows while it is still being edited,
                // before the value is committed.
                Assert.True(Convert.ToBoolean(grid[0, row].EditedFormattedValue));
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void Add_process_out_entry_saves_the_jobs_next_process_and_takes_its_metres_out_of_stock()
        {
            // As the lists' Add Process opens it.
            var form = new frmjobworkOutNewDALLALIA();
            try
            {
                // SaveFlag and Flag are set to the values the callers of this form give it.
                form.SaveFlag = "New";
                form.Flag = "N";
                form.Show();
                Application.DoEvents();
                // The job number and the remarks come back as IM_OrderNo and IM_Remarks1 in the
                // check on the saved master.
                form.Fill_InvNo("J-0042", "Red dye");
                ComboBox cmbsales = FormsDriver.Get<ComboBox>(form, "cmbsales");
                // The third argument, "JO", is what the saved master holds as IM_Prefix.
                cmbsales.SelectedIndex = cmbsales.Items.Add(new AmisysItem("Test S9 Dyeing", ProcAcc, "JO", 0.0));
                Pick(form, "alstCustParty", Worker, "Test S9 Dyer");
                Line(form, "8", "25", "4");
                Assert.Equal("100.00", FormsDriver.Get<TextBox>(form, "txtBillAmt").Text);
                long id = (long)FormsDriver.Call(form, "Set_DataObject");
                Assert.True(id > 0, FormsDriver.Said());

                // IM_Suffix P1 is not set by the test, so it comes from the form itself.
                Assert.Equal("JO|P1|J-0042|Red dye|" + ProcAcc, TestDb.Scalar("select concat(IM_Prefix, '|', IM_Suffix, '|', IM_OrderNo, '|', IM_Remarks1, '|', IM_SalesAccId) from jobwork_master where IM_Id = @p0", id));
                Assert.Equal("25.000|100.000", TestDb.Scalar("select concat(IT_Mtrs, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Part));
                // A minus sign with the 25 metres records the line as stock going out, under
                // voucher type JO.
                Assert.Equal("-|25.000", TestDb.Scalar("select concat(S_QtySign, '|', S_Qty) from stock_master where S_Id = @p0 and S_VoucherType = 'JO'", id));
                Assert.Equal(25d, Convert.ToDouble(TestDb.Scalar("select SR_Mtrs from stock_reference where SR_Id = @p0 and SR_Type = 'JO'", id)));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
