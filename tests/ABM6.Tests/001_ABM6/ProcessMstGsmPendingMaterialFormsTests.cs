/*
 * Drives process entry screens and their pending-material dialogs against a test database, one
 * scenario per test. The constructor seeds a worker, two process accounts with details, item group
 * rows, two items and a unit. Each test then inserts its own jobs and stock references straight
 * into the tables, fills the numeric columns its inserts left out with 0 through Zero_Numbers, and
 * works the forms by control and method names through FormsDriver. Answer arms a timer before the
 * click that opens a modal dialog, so the dialog is filled and saved while that click is still
 * running. The global process accounts are saved in the constructor and restored in Dispose, which
 * also deletes every seeded row in the test's id ranges.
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
    /// Process screens no test named, each doing its job once: the MST process 1 in entry
    /// (frmProcess1MSTInNew, the SOLMEREX in list's Edit) with its pending material dialog
    /// (frmPendinMaterialJobwise); the job in / job out pending dialogs (frmPendingMaterialJobIn,
    /// frmJonInManufacturing, frmPendingMaterialJobOut, frmPendinMaterialSOLMEREX); the MILEVIA
    /// invoice's roll dialog (frmPendinRollMILEVIA); the BELSAREX costing (frmJobworkCostingBELSAREX)
    /// and job out (frmJobworkOutNewForBELSAREX) with its dialog (frmPendinMaterialBELSAREX); the
    /// GSM process 1 out and in (frmProcess1GSMNew, frmProcess1GSMInNew); the jobwork in entries
    /// (frmJobworkInNewForQuadalio, frmJobworkProcess1InNewVELLAVAN, frmJobworkInNewForGARREREL,
    /// frmJobworkInImageGARRERELNew). Worker 890001, process accounts 890003 (in, prefix JI) and
    /// 890004 (out, prefix JO), item groups 890020 / 890023 with grey 890021 and suit 890022, unit
    /// 890030; jobs and stock references 890101-890912.
    /// </summary>
    public class ProcessMstGsmPendingMaterialFormsTests : IDisposable
    {
        /// <summary>
        /// JobOut and JobIn serve the MST test. Other tests use literal ids in the 890xxx range,
        /// which Dispose's stock_reference range and worker filter cover.
        /// </summary>
        const long Worker = 890001, ProcAcc = 890003, OutAcc = 890004, Grp = 890020, Grey = 890021, Suit = 890022, Unit = 890030, JobOut = 890101, JobIn = 890102;
        /// <summary>
        /// A fixed day makes the expected dates exact and the same on every run.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 10);
        /// <summary>
        /// These hold the global process accounts as they were before any test changed them.
        /// </summary>
        readonly long savedProcess1InAcc, savedProcess1OutAcc;

        static ProcessMstGsmPendingMaterialFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        public ProcessMstGsmPendingMaterialFormsTests()
        {
            FormsDriver.Open_Company();
            // The accounts must be saved before Dispose is called. Dispose writes these fields
            // back, and before this point they would still be 0, which would overwrite the
            // globals.
            savedProcess1InAcc = Program.oGlobal.Process1InAcc;
            savedProcess1OutAcc = Program.oGlobal.Process1OutAcc;
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S13 Worker', 0, 'A', '', 'F'), (@p1, 'Test S13 Process', 0, 'A', '', 'F'), (@p2, 'Test S13 Process Out', 0, 'A', '', 'F')", Worker, ProcAcc, OutAcc);
            // AD_CtPerson1 holds JI and JO for the two process accounts, and picking the out
            // account later shows JO in txtPrefix.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values (@p0, 'Surat', '', 'F', 'F', 'F', 'F', 'F'), (@p1, 'Surat', 'JI', 'F', 'F', 'F', 'F', 'F'), (@p2, 'Surat', 'JO', 'F', 'F', 'F', 'F', 'F')", Worker, ProcAcc, OutAcc);
            // Zero_Numbers turns the numeric columns the inserts left null into 0 for these ids
            // only.
            Zero_Numbers("account_master", "AM_AccId between 890001 and 890004");
            Zero_Numbers("account_detail", "AD_AccId between 890001 and 890004");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test S13 Fabrics', 0, 'G', 'F'), (890023, 'Test S13 Trims', 0, 'G', 'F'), (@p1, 'Test S13 Grey', @p0, 'I', 'F'), (@p2, 'Test S13 Suit', @p0, 'I', 'F')", Grp, Grey, Suit);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit, UM_UnitCode) values (@p0, 'Mtr', 'Mtr')", Unit);
            // Account 0 is inserted only when it is missing, and Dispose never deletes it, so it
            // stays for later runs. The jobs inserted below use 0 as IM_SuppId.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        public void Dispose()
        {
            // && binds tighter than ||, so the jobwise dialog is closed whatever its namespace.
            // Dialogs that match neither test are closed by their own tests' finally blocks.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Forms.Process" && (f.GetType().Name.Contains("MST") || f.GetType().Name.Contains("GSM") || f.GetType().Name.Contains("Jobwork")) || f is frmPendinMaterialJobwise).ToList())
                f.Close();
            Program.oGlobal.Process1InAcc = savedProcess1InAcc;
            Program.oGlobal.Process1OutAcc = savedProcess1OutAcc;
            // The jobwork in entries write this layout key as they activate.
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "JobworkInNew", "C32_Name");
            // Stock references are deleted by id range or by account. This catches both the rows
            // the tests insert directly and the rows the forms save under the worker or process
            // account.
            TestDb.Exec("delete from stock_reference where SR_Id between 890000 and 899999 or SR_AccId in (@p0, @p1)", Worker, ProcAcc);
            // As in the seeding, rows found through jobwork_master go first, because the
            // subqueries need the master rows to still be there.
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            // One range covers all three accounts, 890001, 890003 and 890004.
            TestDb.Exec("delete from account_master where AM_AccId between 890001 and 890004");
            TestDb.Exec("delete from account_detail where AD_AccId between 890001 and 890004");
            TestDb.Exec("delete from items where IM_ItemId between 890020 and 890023");
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
        }

        /// <summary>The numeric columns a row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            var cols = new System.Collections.Generic.List<string>();
            // The reader is disposed before the update runs, so the connection is closed again
            // when Exec runs its own command.
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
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

        /// <summary>Answers the next dialog T the code shows with act, once it is visible.</summary>
        static void Answer<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                timer.Stop(); timer.Dispose();
                act(dlg);
            };
            timer.Start();
        }

        /// <summary>A job out (prefix JO) whose stock references hold the material sent out.</summary>
        static void Job_Out(long id, long item, double mtrs)
        {
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_Cleared) values (@p0, 1, 1, 'O', 'JO', 'P1', 31, '31', @p1, @p2, @p3, 0, @p4, 'F')", id, Day, Program.MyCmp2.CurrentYear, Worker, ProcAcc);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_SalesAccId, SR_UnitId, SR_Mtrs, SR_Qty, SR_Rate, SR_Date, SR_InvNo, SR_RefNo, SR_Clear, SR_JobType, SR_Level, SR_RefId, SR_RefType, SR_ProcessType) " +
                "values (@p0, 'JO', 1, @p1, @p2, @p3, @p4, @p5, @p5, 8, @p6, '31', '', 'F', '', 0, 0, '', 'Top')", id, item, Worker, ProcAcc, Unit, mtrs, Day);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_UnitId, IT_Mtrs, IT_Rate, IT_SubTotal) values (@p0, 1, @p1, @p2, @p3, 8, @p3 * 8)", id, item, Unit, mtrs);
            Zero_Numbers("jobwork_master", "IM_Id = " + id);
            Zero_Numbers("jobwork_transaction", "IT_Id = " + id);
            Zero_Numbers("stock_reference", "SR_Id = " + id);
        }

        [Fact]
        public void Mst_in_entry_edited_from_the_list_takes_cut_material_of_its_job_out_and_clears_it()
        {
            // Changed only for this test, then restored from the saved value by Dispose.
            Program.oGlobal.Process1InAcc = ProcAcc;
            Job_Out(JobOut, Grey, 100);
            // The in entry points to the job out through IM_RefId, and its IM_ChallanNo '31'
            // matches the out's invoice number. IM_AgentId holds the suit item and IM_Note3 holds
            // Top.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_AgentId, IM_RefId, IM_ChallanNo, IM_Note3, IM_Cleared) " +
                "values (@p0, 1, 1, 'I', 'JI', 'P1', 5, '5', @p1, @p2, @p3, 0, @p4, @p5, @p6, '31', 'Top', 'F')", JobIn, Day, Program.MyCmp2.CurrentYear, Worker, ProcAcc, Suit, JobOut);
            Zero_Numbers("jobwork_master", "IM_Id = " + JobIn);
            var list = new frmProcess1SOLMEREXInList();
            frmProcess1MSTInNew entry = null;
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmProcess1SOLMEREXInList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = Day.AddDays(-1);
                period.ToDate = Day.AddDays(1);
                list.Fill_InvoiceGridView();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The first visible cell is taken because DataGridView refuses to make a hidden
                // cell current.
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == JobIn.ToString()).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The list's Edit, in the order .NET runs it: Show activates the MDI child (its
                // layout) before the list fills it.
                entry = new frmProcess1MSTInNew { SaveFlag = "Edit", Flag = "N", ItemId = JobIn, EditId = JobIn, ProcessId = ProcAcc };
                entry.Show();
                FormsDriver.Click(entry, "frmProcess1MSTInNew_Activated");
                // The id is read from the selected row, the way the list's Edit passes it.
                entry.Fill_ControlsWithData(Convert.ToInt64(dg.CurrentRow.Cells["IM_Id"].Value));
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("Test S13 Worker", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstWorker").SelText);

                // Add: the pending material of the job out, 40 pieces cut 2.5 = its 100 metres.
                Pick(entry, "alstItem", Suit, "Test S13 Suit");
                FormsDriver.Get<TextBox>(entry, "txtPcsIn").Text = "40";
                FormsDriver.Get<TextBox>(entry, "txtrate").Text = "12.5";
                string pending = null;
                // Armed before the Add click below, which is the click that opens the pending
                // dialog.
                Answer<frmPendinMaterialJobwise>(dlg =>
                {
                    var grid = FormsDriver.Get<DataGridView>(dlg, "dataGridView1");
                    // The values are captured here and checked only after the click returns,
                    // outside the timer's tick.
                    pending = grid["ItemName", 0].Value + "|" + grid["Pending", 0].Value;
                    // A cut of 2.5 on 40 pieces is 100 metres, all that the job out left pending.
                    grid["Cut", 0].Value = "2.5";
                    FormsDriver.Click(dlg, "btnSave_Click");
                });
                FormsDriver.Click(entry, "btnAdd_Click");
                Assert.Equal("Test S13 Grey|100", pending);
                // Set_DataObject builds ObjInvoice from the controls. The flags are then set on
                // it, and the stock reference list the entry gathered is passed to the save with
                // it.
                entry.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(entry, "ObjInvoice");
                // Saved as the save button does for an edit once the licence check has passed.
                inv.SaveFlag = "Edit";
                inv.WhereCondition = "IM_Id=" + JobIn;
                long id = FormsDriver.Get<JobworkDL>(entry, "ObjJobworkDL").SaveToJobInP1_MST(inv, FormsDriver.Get<System.Collections.Generic.List<ABM6_Voucher.Defination.Stockreference>>(entry, "lststockreference"));
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally
            {
                if (entry != null) entry.Close();
                list.Close();
            }
            // concat shows the decimal columns with three places, so the expected text is 40.000,
            // 12.500 and 500.000.
            Assert.Equal(Suit + "|40.000|12.500|500.000", TestDb.Scalar("select concat(IT_ItemId, '|', IT_Pcs, '|', IT_Rate, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0", JobIn));
            // The new JI reference names the JO it took from, and all 100 metres of it.
            Assert.Equal(Grey + "|" + JobOut + "|JO|100.000", TestDb.Scalar("select concat(SR_ItemId, '|', SR_RefId, '|', SR_RefType, '|', SR_Mtrs) from stock_reference where SR_Id = @p0 and SR_Type = 'JI'", JobIn));
            // All 100 metres sent out are used: the job out's material is cleared.
            Assert.Equal("T", TestDb.Scalar("select SR_Clear from stock_reference where SR_Id = @p0 and SR_Type = 'JO'", JobOut));
        }

        [Fact]
        public void Job_in_pending_dialogs_list_what_the_job_out_left_and_hand_back_what_is_taken()
        {
            // Job out 890201 sent 100 metres of grey (cut 2); in entry 890202 took 30 of them.
            Job_Out(890201, Grey, 100);
            // A cut of 2 is stored on the out reference, and the job in dialog later hands that
            // cut back on its line.
            TestDb.Exec("update stock_reference set SR_Cut = 2 where SR_Id = 890201");
            // Thirty metres already taken by a JI line leave 100 − 30 = 70 pending.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_Serialno, SR_ItemId, SR_AccId, SR_UnitId, SR_Mtrs, SR_Qty, SR_RefId, SR_RefType, SR_ProcessType, SR_JobType, SR_Level) " +
                "values (890202, 'JI', 1, '1', @p0, @p1, @p2, 30, 30, 890201, 'JO', 'Top', '', 0)", Grey, Worker, Unit);
            Zero_Numbers("stock_reference", "SR_Id = 890202");

            // Job in (per line of the out): 20 pieces of the line's cut 2 are 40 of its 70 pending metres.
            var jobIn = new frmPendingMaterialJobIn { SelectedId = "890201", EditId = "0" };
            try
            {
                jobIn.Show();
                var grid = FormsDriver.Get<DataGridView>(jobIn, "dataGridView1");
                Assert.Equal(70d, Convert.ToDouble(grid["Pending", 0].Value));
                // Grid_Calculation is called explicitly after the value is set in code. Twenty
                // pieces at cut 2 become 40 in both InvQty and Mtrs.
                grid["Qty", 0].Value = "20";
                jobIn.Grid_Calculation();
                FormsDriver.Click(jobIn, "btnSave_Click");
                var line = jobIn.ObjlstInvoiceTran.Single();
                Assert.Equal(Grey + "|20|2|40|40|Top", line.ItemId__IT_ItemId + "|" + line.Pcs__IT_Pcs + "|" + line.Cut__IT_Cut + "|" + line.InvQty__IT_InvQty + "|" + line.Mtrs__IT_Mtrs + "|" + line.Desc4__IT_Desc4);
            }
            finally { jobIn.Close(); }

            // Manufacturing job in (per item and process): 25 pieces of cut 1.
            var manufacturing = new frmJonInManufacturing { SelectedId = "890201", EditId = "0", dblPcs = "25" };
            try
            {
                manufacturing.Show();
                var grid = FormsDriver.Get<DataGridView>(manufacturing, "dataGridView1");
                // Pending is still 70, so saving the first dialog did not change the stored
                // references; the dialog only filled its ObjlstInvoiceTran.
                Assert.Equal(70d, Convert.ToDouble(grid["Pending", 0].Value));
                FormsDriver.Click(manufacturing, "btnSave_Click");
                var line = manufacturing.ObjlstInvoiceTran.Single();
                Assert.Equal(Grey + "|25|25", line.ItemId__IT_ItemId + "|" + line.InvQty__IT_InvQty + "|" + line.Mtrs__IT_Mtrs);
            }
            finally { manufacturing.Close(); }

            // Job out: a received (job type I) line of 120, 45 of it sent out before, 30 sent now.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_SalesAccId, SR_UnitId, SR_Qty, SR_Rate, SR_Date, SR_InvNo, SR_RefNo, SR_Clear, SR_JobType, SR_Level) " +
                "values (890301, 'P', 1, @p0, @p1, @p2, @p3, 120, 9, @p4, '41', '', 'F', 'I', 0)", Grey, Worker, ProcAcc, Unit, Day);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_Serialno, SR_ItemId, SR_AccId, SR_Mtrs, SR_RefId, SR_RefType, SR_JobType, SR_Level) values (890302, 'JO', '1', @p0, @p1, 45, 890301, 'P', 'O', 0)", Grey, Worker);
            Zero_Numbers("stock_reference", "SR_Id in (890301, 890302)");
            var jobOut = new frmPendingMaterialJobOut { ItemId = Grey };
            try
            {
                jobOut.Show();
                var grid = FormsDriver.Get<DataGridView>(jobOut, "dataGridView1");
                // The trailing row is excluded from the search, and the row is found by SR_Id
                // because other grey stock can be listed too.
                int row = Enumerable.Range(0, grid.Rows.Count - 1).Single(i => Convert.ToString(grid["SR_Id", i].Value) == "890301");
                Assert.Equal(75d, Convert.ToDouble(grid["Pending", row].Value));
                grid["OutMtrs", row].Value = "30";
                FormsDriver.Click(jobOut, "btnSave_Click");
                var line = jobOut.ObjlstInvoiceTran.Single();
                // The line hands back the purchase id with type P, the 75 pending as metres, the
                // 30 sent now as InvQty, and the worker's name.
                Assert.Equal("890301|P|75|30|Test S13 Worker", line.Id__IT_Id + "|" + line.RefType__IT_RefType + "|" + line.Mtrs__IT_Mtrs + "|" + line.InvQty__IT_InvQty + "|" + line.RMName);
            }
            finally { jobOut.Close(); }
            // One check covers the messages of all three dialogs opened above.
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Manufacturing_job_in_refuses_a_cut_above_the_pending_metres()
        {
            Job_Out(890211, Grey, 100);
            // 25 pieces of cut 5 are 125 metres, above the 100 pending: the row goes back to 0.
            var manufacturing = new frmJonInManufacturing { SelectedId = "890211", EditId = "0", dblPcs = "25" };
            try
            {
                manufacturing.Show();
                var grid = FormsDriver.Get<DataGridView>(manufacturing, "dataGridView1");
                // Twenty-five pieces at cut 5 would be 125 metres, against the 100 pending.
                grid["Cut", 0].Value = "5";
                FormsDriver.Click(manufacturing, "btnSave_Click");
                // Both the total row's metres and the row's own Total go back to 0.
                Assert.Equal("0|0", Convert.ToDouble(grid["Mtrs", grid.Rows.Count - 1].Value) + "|" + Convert.ToDouble(grid["Total", 0].Value));
                Assert.Empty(manufacturing.ObjlstInvoiceTran);
                Assert.Contains("Add New Cut And Mtrs", FormsDriver.Said());
            }
            finally { manufacturing.Close(); }
        }

        [Fact]
        public void Jobwise_pending_material_reopened_for_its_line_shows_the_cut_the_entry_hands_back()
        {
            Job_Out(890221, Grey, 100);
            // As frmProcess1MSTInNew.Set_Existing_Value hands its material line back: the cut in S.
            var taken = new JobworkTransaction { ItemId__IT_ItemId = Grey, Flag__IT_Flag = 1, S__IT_S = 2.5, Mtrs__IT_Mtrs = 100 };
            // Flag "E" with SrNo "1" reopens the dialog for the entry's first line, and the taken
            // list is set before Show so the load can read it.
            var dlg = new frmPendinMaterialJobwise { SelectedId = "890221", EditId = "0", Flag = "E", SrNo = "1", dblPcs = "40" };
            dlg.tempObjlstInvoiceTran = new System.Collections.Generic.List<JobworkTransaction> { taken };
            try
            {
                dlg.Show();
                var grid = FormsDriver.Get<DataGridView>(dlg, "dataGridView1");
                // The cut that was held in S now shows in the Cut column, next to the line's 100
                // metres.
                Assert.Equal("2.5|100", Convert.ToDouble(grid["Cut", 0].Value) + "|" + Convert.ToDouble(grid["Mtrs", 0].Value));
            }
            finally { dlg.Close(); }
        }

        [Fact]
        public void Solmerex_pending_material_hands_back_only_the_purchase_line_given_a_quantity()
        {
            // Two purchased lines of grey (120 and 50 metres); 45 of the first went out on job out 890503.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_Qty, SR_Rate, SR_Date, SR_InvNo, SR_RefNo, SR_Clear) values " +
                "(890501, 'P', 1, @p0, @p1, 120, 120, 9, @p2, '51', 'R51', 'F'), (890502, 'P', 1, @p0, @p1, 50, 50, 9, @p2, '52', 'R52', 'F')", Grey, Worker, Day);
            // The JO references the first purchase, so that purchase has 120 − 45 = 75 pending
            // while the second keeps all its 50.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_RefNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_RefId, SR_RefType, SR_Clear) values (890503, 'JO', 1, '1', @p0, @p1, 45, 890501, 'P', 'F')", Grey, Worker);
            Zero_Numbers("stock_reference", "SR_Id between 890501 and 890503");
            // The dialog's columns are read by index: 12 holds the stock reference id, 23 the
            // pending amount and 24 the quantity taken. Reordering its columns breaks these
            // lookups.
            Func<DataGridView, int> first = g => Enumerable.Range(0, g.Rows.Count - 1).Single(i => Convert.ToString(g[12, i].Value) == "890501");

            // 30 of the first line's 75 pending are taken; the other line is left.
            var solmerex = new frmPendinMaterialSOLMEREX { ItemId = Grey, ItemName = "Test S13 Grey" };
            try
            {
                solmerex.Show();
                var grid = FormsDriver.Get<DataGridView>(solmerex, "dataGridView1");
                int row = first(grid);
                Assert.Equal(75d, Convert.ToDouble(grid[23, row].Value));
                grid[24, row].Value = "30";
                FormsDriver.Click(solmerex, "btnSave_Click");
                var line = solmerex.ObjlstInvoiceTran.Single();
                // Single shows that the 50-metre line, given no quantity, is not handed back.
                Assert.Equal("890501|Test S13 Grey|75|30", line.Id__IT_Id + "|" + line.ItemName1 + "|" + line.Mtrs__IT_Mtrs + "|" + line.InvQty__IT_InvQty);
            }
            finally { solmerex.Close(); }
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Milevia_invoice_takes_a_dyed_roll_picked_in_its_pending_roll_dialog()
        {
            // Two dyed rolls of the suit came back on job outs; the second is cleared already.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_RefNo, SR_Remarks, SR_Clear) values " +
                "(890601, 'JO', 1, @p0, @p1, 42.5, 'L7', 'Roll A7', 'F'), (890602, 'JO', 1, @p0, @p1, 30, 'L8', 'Roll A8', 'T')", Suit, Worker);
            Zero_Numbers("stock_reference", "SR_Id in (890601, 890602)");
            var form = new ABM_6.Forms.Invoice.frmInvoiceMILEVIANew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmInvoiceMILEVIANew_Activated");
                FormsDriver.Said();
                Pick(form, "alstItem", Suit, "Test S13 Suit");
                // With this box ticked the Add click opens the pending roll dialog, so Answer is
                // armed before that click.
                FormsDriver.Get<CheckBox>(form, "chkDirectDyeingsale").Checked = true;
                int listed = -1;
                Answer<frmPendinRollMILEVIA>(dlg =>
                {
                    var grid = FormsDriver.Get<DataGridView>(dlg, "dataGridView1");
                    // The trailing row is not counted, so 1 means only the open roll is listed.
                    listed = grid.Rows.Count - 1;
                    grid[0, 0].Value = true;
                    FormsDriver.Click(dlg, "btnSave_Click");
                });
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal(1, listed);
                var lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Column 9 of the invoice lines holds the stock reference id of the roll taken.
                int row = Enumerable.Range(0, lines.Rows.Count).Single(i => Convert.ToString(lines[9, i].Value) == "890601");
                Assert.Equal(Suit + "|Test S13 Suit|Roll A7|42.5|I", lines[4, row].Value + "|" + lines[5, row].Value + "|" + lines[24, row].Value + "|" + lines[29, row].Value + "|" + lines[10, row].Value);
                // The form keeps the chosen reference ids in its PurchaseIds text.
                Assert.Equal("890601", FormsDriver.Get<string>(form, "PurchaseIds"));
            }
            finally { form.Close(); }
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Belsarex_costing_adds_the_worker_and_material_charges_of_an_orders_jobs()
        {
            // Jobout is not saved by the constructor, so this test saves it and restores it in its
            // own finally.
            long savedJobout = Program.oGlobal.Jobout;
            Program.oGlobal.Jobout = ProcAcc;
            // Order 890700: the suit stitched on job 890701 (20 pieces, 400 worker charges), with 2.5
            // metres of grey at 8 (160) and an extra 50 of material.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_HasteId, IM_OrderId, IM_BillAmt, IM_Chrg1Amt, IM_Chrg5Amt) " +
                "values (890701, 1, 1, 'O', 'JO', 'JO', 71, '71', @p0, @p1, @p2, 0, @p3, @p4, 890700, 400, 20, 20)", Day, Program.MyCmp2.CurrentYear, Worker, ProcAcc, Suit);
            // The M line's subtotal of 160 is the material charge, and the E line's 50 is the
            // extra material.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMExtra1, IT_Cut, IT_Mtrs, IT_Rate, IT_SubTotal) values " +
                "(890701, 1, @p0, 'M', 2.5, 50, 8, 160), (890701, 2, @p0, 'E', 0, 5, 10, 50)", Grey);
            Zero_Numbers("jobwork_master", "IM_Id = 890701");
            Zero_Numbers("jobwork_transaction", "IT_Id = 890701");
            // GvId gives the order whose jobs are costed.
            var form = new frmJobworkCostingBELSAREX { GvId = 890700 };
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkCostingBELSAREX_Activated");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Rows with a label in column 3 are collected as label=amount, with the amount
                // taken from column 21.
                var rows = Enumerable.Range(0, grid.Rows.Count).Where(i => grid[3, i].Value != null)
                    .Select(i => grid[3, i].Value + "=" + Convert.ToDouble(grid[21, i].Value)).ToList();
                Assert.Equal("Stitched", Convert.ToString(grid[2, 0].Value));
                // 400 + 160 = 560, the extra 50 adds up to 610, and 610 / 20 pieces = 30.5 a
                // piece.
                Assert.Equal(new[] { "Worker Charges=400", "Material Charges=160", "Total Charges=560", "Extra Material Charges=50", "Total Charges=50", "Total Charges=610", "Required Pcs=20", "Total Cost Per Pcs.=30.5" }, rows.ToArray());
            }
            finally
            {
                form.Close();
                Program.oGlobal.Jobout = savedJobout;
            }
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Gsm_process1_job_out_is_saved_and_its_job_in_receives_part_of_its_pieces()
        {
            Program.oGlobal.Process1OutAcc = OutAcc;
            Program.oGlobal.Process1InAcc = ProcAcc;
            long outId;
            var form = new frmProcess1GSMNew();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmProcess1GSMNew_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), OutAcc);
                // The JO prefix comes from the out account's AD_CtPerson1, seeded in the
                // constructor.
                Assert.Equal("JO", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                Pick(form, "alstWorker", Worker, "Test S13 Worker");
                Pick(form, "alstGrpItem", Suit, "Test S13 Suit");
                // 40 suits at 5 a piece: 200; each takes 2.5 metres of grey.
                FormsDriver.Get<TextBox>(form, "txtMRate").Text = "5";
                FormsDriver.Get<TextBox>(form, "txtMPcs").Text = "40";
                Pick(form, "alstItem", Grey, "Test S13 Grey");
                // Forty pieces at rate 8 give the line's 320 subtotal, and the 2.5 cut is stored
                // as IT_Cut.
                FormsDriver.Get<TextBox>(form, "txtCut").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "40";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "8";
                FormsDriver.Click(form, "btnAdd_Click");
                // Saved as the save button does once the licence check has passed.
                Assert.False(form.Set_DataObject(), FormsDriver.Said());
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                outId = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").SaveProcess1_GSM(inv);
                Assert.True(outId > 0, FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal("JO|P1|" + Suit + "|200.000|40.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_Suffix, '|', IM_HasteId, '|', IM_BillAmt, '|', IM_CommAmt) from jobwork_master where IM_Id = @p0", outId));
            Assert.Equal(Grey + "|40.000|2.500|320.000", TestDb.Scalar("select concat(IT_ItemId, '|', IT_Pcs, '|', IT_Cut, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0", outId));

            // Job in, as the process 1 list's Job In opens it on the job: 30 of the 40 come back.
            var inForm = new frmProcess1GSMInNew { SaveFlag = "New", Flag = "N", SelectedId = outId, DirectFlag = "T" };
            try
            {
                inForm.Show();
                FormsDriver.Click(inForm, "frmProcess1GSMInNew_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(inForm, "cmbsales"), ProcAcc);
                inForm.Fill_DirectData_FromJobworkOut(outId);
                { string heard = FormsDriver.Said(); Assert.True(heard == "", heard); }
                Assert.Equal("Test S13 Suit", FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(inForm, "alstGrpItem").SelText);
                var lines = FormsDriver.Get<DataGridView>(inForm, "dgItemDetail");
                // Column 13 shows the out's 40 pieces, and column 14 takes the pieces received
                // now.
                Assert.Equal(40d, Convert.ToDouble(lines[13, 0].Value));
                lines[14, 0].Value = "30";
                inForm.Grid_Calculation();
                inForm.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(inForm, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                long inId = FormsDriver.Get<JobworkDL>(inForm, "ObjJobworkDL").SaveToJobInP1_GSM(inv);
                Assert.True(inId > 0, FormsDriver.Said());
                // The in entry points back to the out through IM_RefId, takes the suit at the
                // out's rate of 5, and records 30 pieces.
                Assert.Equal("JI|" + outId + "|" + Suit + "|30.000|5.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_RefId, '|', IT_ItemId, '|', IT_Pcs, '|', IT_Rate) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = @p0", inId));
            }
            finally { inForm.Close(); }
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Quadalio_jobwork_in_edited_from_its_list_takes_more_pieces_of_its_job_out()
        {
            Program.oGlobal.Process1InAcc = ProcAcc;
            // Job out 890801: 50 pieces of grey; in entry 890802 received 20 suits of it at 5.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_RefId, IM_From, IM_BaleNo, IM_ChallanNo, IM_ChallanDate) values " +
                "(890801, 1, 1, 'O', 'JO', 'P1', 81, '81', @p0, @p1, @p2, 0, @p3, 0, '', '', '', @p0), (890802, 2, 1, 'I', 'JI', 'P1', 82, '82', @p0, @p1, @p2, 0, @p4, 890801, 'JO', '81', '81', @p0)", Day, Program.MyCmp2.CurrentYear, Worker, OutAcc, ProcAcc);
            // The out line sent 50 pieces of grey. The in line received 20 suits made from it
            // (IT_RMItemId grey) at 5, a subtotal of 100.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_RcvdPcs, IT_TotalPCS, IT_Rate, IT_SubTotal, IT_RefId, IT_RefSrNo) values " +
                "(890801, 1, @p0, 0, 50, 0, 0, 0, 0, 0, 0), (890802, 1, @p1, @p0, 50, 20, 20, 5, 100, 890801, 1)", Grey, Suit);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_Date, SR_InvNo) values (890801, 'JO', 1, @p0, @p1, 100, @p2, '81')", Grey, Worker, Day);
            Zero_Numbers("jobwork_master", "IM_Id in (890801, 890802)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (890801, 890802)");
            Zero_Numbers("stock_reference", "SR_Id = 890801");
            // The list's Edit, in the order .NET runs it: activation (layout), then the fill.
            var form = new frmJobworkInNewForQuadalio { SaveFlag = "Edit", Flag = "N", ItemId = 890802, EditId = 890802 };
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInNewForQuadalio_Activated");
                FormsDriver.Said();
                form.Fill_ControlsWithData(890802);
                { string heard = FormsDriver.Said(); Assert.True(heard == "", heard); }
                // Pending is 50 − 20 = 30.
                Assert.Equal("30", FormsDriver.Get<TextBox>(form, "txtTotalPendingPcs").Text);
                // The line opened (double-click) and 25 received instead of 20.
                var lines = FormsDriver.Get<DataGridView>(form, "DataGridView2");
                lines.CurrentCell = lines[0, 0];
                FormsDriver.Click(form, "DataGridView2_DoubleClick");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbgrp"), Grp);
                // More than the 50 the out left (30 + these 20) is refused.
                FormsDriver.Get<TextBox>(form, "txtPcsIn").Text = "51";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Contains("greater then Pending", FormsDriver.Said());
                // Twenty-five pieces at 5 give 125, and RcvdPcs and TotalPCS both become 25.
                FormsDriver.Get<TextBox>(form, "txtPcsIn").Text = "25";
                FormsDriver.Click(form, "btnAdd_Click");
                form.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                // Saved as the save button does for an edit once the licence check has passed.
                inv.SaveFlag = "Edit";
                // The where text uses the id the built object carries, not a literal.
                inv.WhereCondition = "IM_Id=" + inv.Id__IM_Id;
                long id = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").SaveToJobInP1(inv);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal(Suit + "|25.000|25.000|125.000|890801", TestDb.Scalar("select concat(IT_ItemId, '|', IT_RcvdPcs, '|', IT_TotalPCS, '|', IT_SubTotal, '|', IT_RefId) from jobwork_transaction where IT_Id = 890802"));
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Quadalio_jobwork_in_keeps_its_entries_when_activated_again()
        {
            var form = new frmJobworkInNewForQuadalio();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInNewForQuadalio_Activated");
                FormsDriver.Said();
                Pick(form, "alstWorker", Worker, "Test S13 Worker");
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "Lot 7";
                // The user comes back from another window.
                FormsDriver.Click(form, "frmJobworkInNewForQuadalio_Activated");
                Assert.Equal("Test S13 Worker|Lot 7", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelText + "|" + FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Quadalio_jobwork_in_keeps_its_dates_on_a_month_first_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var form = new frmJobworkInNewForQuadalio();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInNewForQuadalio_Activated");
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "1";
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                FormsDriver.Get<DateTimePicker>(form, "dtpjobworkOut").Value = Day;
                // The culture is switched after the pickers are set and before the entry is built,
                // so the build runs under a month-first culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                form.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                // Both sides are turned into text under the same culture, so only the date values
                // themselves are compared.
                Assert.Equal(Day + "|" + Day, inv.Date__IM_Date + "|" + inv.ChallanDate__IM_ChallanDate);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                FormsDriver.Said();
                form.Close();
            }
        }

        [Fact]
        public void Quadalio_jobwork_in_counts_its_pieces_once_when_built_again()
        {
            var form = new frmJobworkInNewForQuadalio();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInNewForQuadalio_Activated");
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "1";
                FormsDriver.Get<TextBox>(form, "txtMasterTotal").Text = "4";
                var grid = FormsDriver.Get<DataGridView>(form, "DataGridView2");
                // One row is inserted at 0, and every cell is blanked first so that no cell is
                // null when the entry is built.
                grid.Rows.Insert(0, 1);
                foreach (DataGridViewCell cell in grid.Rows[0].Cells) cell.Value = "";
                // Column 33 holds the line's 4 pieces, matching the master total of 4.
                grid[0, 0].Value = 1; grid[1, 0].Value = 0; grid[10, 0].Value = "I"; grid[23, 0].Value = Grey; grid[33, 0].Value = 4;
                // A save stopped by one of its checks builds the entry again on the next try.
                form.Set_DataObject();
                // After two builds InvQty is still 4 and not 8, so a rebuild does not add the
                // pieces onto the count from the first build.
                form.Set_DataObject();
                Assert.Equal(4.0, Convert.ToDouble(FormsDriver.Get<Jobwork>(form, "ObjInvoice").InvQty));
            }
            finally
            {
                FormsDriver.Said();
                form.Close();
            }
        }

        [Fact]
        public void Vellavan_jobwork_in_keeps_its_entries_when_activated_again()
        {
            var form = new frmJobworkProcess1InNewVELLAVAN();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkProcess1InNewVELLAVAN_Activated");
                FormsDriver.Said();
                Pick(form, "alstWorker", Worker, "Test S13 Worker");
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "Lot 7";
                // The user comes back from a message box or another window.
                FormsDriver.Click(form, "frmJobworkProcess1InNewVELLAVAN_Activated");
                Assert.Equal("Test S13 Worker|Lot 7", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelText + "|" + FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Vellavan_jobwork_in_keeps_its_dates_on_a_month_first_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var form = new frmJobworkProcess1InNewVELLAVAN();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkProcess1InNewVELLAVAN_Activated");
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "1";
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                FormsDriver.Get<DateTimePicker>(form, "dtpjobworkOut").Value = Day;
                // The culture is switched after the pickers are set and before the entry is built,
                // so the build runs under a month-first culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                form.Set_DataObject();
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                Assert.Equal(Day + "|" + Day, inv.Date__IM_Date + "|" + inv.ChallanDate__IM_ChallanDate);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                FormsDriver.Said();
                form.Close();
            }
        }

        /// <summary>A process 1 jobwork in entry started on job out outId, as its list's Job In starts one:
        /// pcs received of item at rate 5, saved as the save button does once the licence check has passed.</summary>
        static long Job_In_From_Out(Form form, string activated, long outId, string pcs, Func<string> pending)
        {
            FormsDriver.Set(form, "SelectedId", outId);
            FormsDriver.Set(form, "DirectFlag", "T");
            try
            {
                form.Show();
                FormsDriver.Click(form, activated);
                // Messages from activation are read and ignored, so the empty check after the fill
                // sees only what the fill says.
                FormsDriver.Said();
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), ProcAcc);
                FormsDriver.Call(form, "Fill_DirectData_FromJobworkOut", outId);
                { string heard = FormsDriver.Said(); Assert.True(heard == "", heard); }
                // The pending check runs after the fill and before a line is added, so it sees all
                // that the out left. Its return value is not used.
                pending();
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                Pick(form, "alstItem", Suit, "Test S13 Suit");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbgrp"), Grp);
                FormsDriver.Get<TextBox>(form, "txtPcsIn").Text = pcs;
                FormsDriver.Get<TextBox>(form, "txtrate").Text = "5";
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Call(form, "Set_DataObject");
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                long id = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").SaveToJobInP1(inv);
                Assert.True(id > 0, FormsDriver.Said());
                return id;
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Vellavan_and_garrerel_jobwork_in_entries_receive_the_pending_pieces_of_a_job_out()
        {
            Program.oGlobal.Process1InAcc = ProcAcc;
            // Job outs 890901 and 890902: 50 pieces of grey cut 2 (100 metres) each.
            foreach (long outId in new long[] { 890901, 890902 })
            {
                // IM_InvNo is computed in SQL, so 890901 − 890810 gives 91 and 890902 gives 92.
                TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_Note3) values (@p4, 1, 1, 'O', 'JO', 'P1', @p4 - 890810, @p4 - 890810, @p0, @p1, @p2, 0, @p3, '')", Day, Program.MyCmp2.CurrentYear, Worker, OutAcc, outId);
                TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Cut, IT_Mtrs) values (@p1, 1, @p0, 50, 2, 100)", Grey, outId);
                TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_Date, SR_InvNo) values (@p3, 'JO', 1, @p0, @p1, 100, @p2, '91')", Grey, Worker, Day, outId);
            }
            Zero_Numbers("jobwork_master", "IM_Id in (890901, 890902)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (890901, 890902)");
            Zero_Numbers("stock_reference", "SR_Id in (890901, 890902)");

            var vellavan = new frmJobworkProcess1InNewVELLAVAN();
            // Thirty of the 50 pieces at 5 give the 150 subtotal checked below.
            long first = Job_In_From_Out(vellavan, "frmJobworkProcess1InNewVELLAVAN_Activated", 890901, "30",
                () => { Assert.Equal("50", FormsDriver.Get<TextBox>(vellavan, "txtTotalPendingPcs").Text); return null; });
            var garrerel = new frmJobworkInNewForGARREREL();
            // The second entry has its own job out, so it also starts from all 50 pending, and 20
            // at 5 give 100.
            long second = Job_In_From_Out(garrerel, "frmJobworkInNewForGARREREL_Activated", 890902, "20",
                () => { Assert.Equal("50", FormsDriver.Get<TextBox>(garrerel, "txtTotalPendingPcs").Text); return null; });
            Assert.Equal(Suit + "|30.000|150.000|890901", TestDb.Scalar("select concat(IT_ItemId, '|', IT_RcvdPcs, '|', IT_SubTotal, '|', IT_RefId) from jobwork_transaction where IT_Id = @p0", first));
            Assert.Equal(Suit + "|20.000|100.000|890902", TestDb.Scalar("select concat(IT_ItemId, '|', IT_RcvdPcs, '|', IT_SubTotal, '|', IT_RefId) from jobwork_transaction where IT_Id = @p0", second));
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Belsarex_job_out_takes_its_material_from_the_pending_purchase_picked_in_its_dialog()
        {
            long savedJobout = Program.oGlobal.Jobout;
            Program.oGlobal.Jobout = OutAcc;
            // A purchased line of 120 metres of grey.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_Qty, SR_Rate, SR_Date, SR_InvNo, SR_RefNo, SR_Clear) values (890511, 'P', 1, @p0, @p1, 120, 120, 9, @p2, '51', 'R51', 'F')", Grey, Worker, Day);
            Zero_Numbers("stock_reference", "SR_Id = 890511");
            var form = new frmJobworkOutNewForBELSAREX();
            long id;
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), OutAcc);
                Assert.Equal("JO", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                Pick(form, "alstWorker", Worker, "Test S13 Worker");
                Pick(form, "alstItem", Suit, "Test S13 Suit");
                // Twenty pieces at 15 give the 300 bill, and the 20 pieces are stored as
                // IM_Chrg1Amt.
                FormsDriver.Get<TextBox>(form, "txtrequiredPcs").Text = "20";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "15";
                Pick(form, "alstGrpItem", Grey, "Test S13 Grey");
                Answer<frmPendinMaterialBELSAREX>(dlg =>
                {
                    var grid = FormsDriver.Get<DataGridView>(dlg, "dataGridView1");
                    // The purchase row is found by its id in column 12, and its tick box is the
                    // last column.
                    int row = Enumerable.Range(0, grid.Rows.Count - 1).Single(i => Convert.ToString(grid[12, i].Value) == "890511");
                    grid[grid.Columns.Count - 1, row].Value = true;
                    FormsDriver.Click(dlg, "btnSave_Click");
                });
                FormsDriver.Click(form, "btnAdd_Click");
                var lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The line takes the whole purchase: column 1 holds its id, column 9 the grey's
                // name and column 20 its 120 metres.
                Assert.Equal("890511|Test S13 Grey|120", lines[1, 0].Value + "|" + lines[9, 0].Value + "|" + Convert.ToDouble(lines[20, 0].Value));
                // Saved as the save button does once the licence check has passed.
                Assert.False(form.Set_DataObject(), FormsDriver.Said());
                // The form builds a list of entries, and only the first one is flagged and saved
                // here.
                var list = FormsDriver.Get<System.Collections.Generic.List<ABM6_Invoice.BaseInvoice>>(form, "ObjInvoiceList");
                list[0].SaveFlag = "New";
                list[0].WhereCondition = "";
                id = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").SaveProcess1_BELSAREX(list);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally
            {
                form.Close();
                Program.oGlobal.Jobout = savedJobout;
            }
            // The saved job is found by worker and out account, because the test inserts no other
            // job with that pair.
            Assert.Equal("JO|" + Suit + "|20.000|300.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_HasteId, '|', IM_Chrg1Amt, '|', IM_BillAmt) from jobwork_master where IM_CustId = @p0 and IM_SalesAccId = @p1", Worker, OutAcc));
            Assert.Equal(Grey + "|890511|P|120.000", TestDb.Scalar("select concat(IT_ItemId, '|', IT_RefId, '|', IT_RefType, '|', IT_Mtrs) from jobwork_transaction where IT_Id = (select IM_Id from jobwork_master where IM_CustId = @p0 and IM_SalesAccId = @p1)", Worker, OutAcc));
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        [Fact]
        public void Belsarex_job_out_keeps_its_entries_when_activated_again()
        {
            var form = new frmJobworkOutNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                Pick(form, "alstWorker", Worker, "Test S13 Worker");
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "15";
                // The user comes back from another window.
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                Assert.Equal("Test S13 Worker|15", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelText + "|" + FormsDriver.Get<TextBox>(form, "txtRate").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Belsarex_job_out_colour_deleted_leaves_the_required_pieces()
        {
            var form = new frmJobworkOutNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                foreach (var colour in new[] { "Red|5", "Blue|3" })
                {
                    FormsDriver.Get<TextBox>(form, "txtColour").Text = colour.Split('|')[0];
                    FormsDriver.Get<TextBox>(form, "txtColorPcs").Text = colour.Split('|')[1];
                    // Each call adds the typed colour as a row, and the required pieces become the
                    // sum, 5 + 3 = 8.
                    form.SetAddItemNew();
                }
                Assert.Equal("8", FormsDriver.Get<TextBox>(form, "txtrequiredPcs").Text);
                // The user deletes the red row: the grid asks, then removes it.
                var dg1 = FormsDriver.Get<DataGridView>(form, "dg1");
                DataGridViewRow red = dg1.Rows[0];
                // The deleting handler is called directly, then the row is removed, as the grid
                // does when the handler does not cancel. DoEvents lets the follow-up work run.
                FormsDriver.Call(form, "dg1_UserDeletingRow", dg1, new DataGridViewRowCancelEventArgs(red));
                dg1.Rows.Remove(red);
                Application.DoEvents();
                // Only Blue's 3 pieces remain, and the row left is numbered 1 again.
                Assert.Equal("3|1|Blue", FormsDriver.Get<TextBox>(form, "txtrequiredPcs").Text + "|" + dg1[0, 0].Value + "|" + dg1[3, 0].Value);
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Belsarex_job_out_others_process_keeps_its_dates_on_a_month_first_culture()
        {
            // This test saves Process5OutAcc itself and restores it in its own finally.
            long saved5 = Program.oGlobal.Process5OutAcc;
            Program.oGlobal.Process5OutAcc = OutAcc;
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var form = new frmJobworkOutNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales6"), OutAcc);
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "1";
                foreach (string picker in new[] { "dtpDate6", "dtpLrDate6", "dtpJobIn6" })
                    FormsDriver.Get<DateTimePicker>(form, picker).Value = Day;
                // The three pickers of the others-process section must come back unchanged in
                // ObjInvoice6 under the month-first culture.
                Assert.False(form.Set_DataObject6(), FormsDriver.Said());
                var job = FormsDriver.Get<Jobwork>(form, "ObjInvoice6");
                Assert.Equal(new[] { Day, Day, Day }, new[] { job.Date__IM_Date, job.LRDate__IM_LRDate, job.DeliverDate__IM_DeliverDate });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                form.Close();
                Program.oGlobal.Process5OutAcc = saved5;
            }
        }

        [Fact]
        public void Belsarex_job_out_from_two_challans_lists_every_line_in_order()
        {
            // Two challans are built: the first with grey and suit, the second with grey. Each
            // line's pieces equal its challan's number (n + 1).
            var challans = new[] { new long[] { Grey, Suit }, new long[] { Grey } }.Select((items, n) =>
            {
                var c = new ABM6_Challan.Defination.Challan { ChallanNo__IM_ChallanNo = (n + 1).ToString(), CustomerId__IM_CustId = (int)Worker, CustName = "Test S13 Worker", Prefix__IM_Prefix = "", InvoiceNumber__IM_InvoiceNo = "", Remarks1__IM_Remarks1 = "" };
                foreach (long item in items)
                    c.ItemDetail.Add(new ABM6_Challan.ChallanTransaction { ItemId__IT_ItemId = (int)item, ItemName = "Item " + item, Pcs__IT_Pcs = n + 1, Mtrs__IT_Mtrs = 2.5 });
                return c;
            }).ToList();
            var form = new frmJobworkOutNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                form.Fill_ControlsForInvoice(ref challans);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Rows 1 to 3 are read: the lines come in challan order, numbered 1 to 3, with
                // pieces 1, 1 and 2.
                Assert.Equal("1|" + Grey + "|1 2|" + Suit + "|1 3|" + Grey + "|2", string.Join(" ", Enumerable.Range(1, 3).Select(r => grid[0, r].Value + "|" + grid[4, r].Value + "|" + grid[28, r].Value)));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Belsarex_job_out_others_process_without_lr_date_loads_on_a_month_first_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var form = new frmJobworkOutNewForBELSAREX();
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkOutNewForBELSAREX_Activated");
                FormsDriver.Said();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                // ObjInvoice6 is set directly and its LR date is never given, so
                // Fill_ControlsWithData6 loads an entry without one.
                FormsDriver.Set(form, "ObjInvoice6", new Jobwork { Id__IM_Id = 890990, CustomerId__IM_CustId = (int)Worker, CustName = "Test S13 Worker", To__IM_To = "", Date__IM_Date = Day, Prefix__IM_Prefix = "JO", InvNo__IM_InvNo = 1, InvoiceNumber__IM_InvoiceNo = "1", Remarks1__IM_Remarks1 = "", LRNo__IM_LRNo = "", Chrg1Amt__IM_Chrg1Amt = 20, PaymentRemarks__IM_PaymentRemarks = "Urgent" });
                form.Fill_ControlsWithData6(890990);
                // Chrg1Amt 20 is shown as the required pieces, and PaymentRemarks is shown as the
                // job remarks.
                Assert.Equal("20|Urgent", FormsDriver.Get<TextBox>(form, "txtrequiredPcs6").Text + "|" + FormsDriver.Get<TextBox>(form, "txtJobRemarks6").Text);
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                form.Close();
            }
        }

        [Fact]
        public void Garrerel_image_jobwork_in_reopens_an_entry_and_saves_it_with_its_line_photo()
        {
            string savedImages = Program.oGlobal.ItemImagesPath;
            // The images path points at a temporary folder and ends in a slash. The finally puts
            // the saved path back.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6_s13_images") + "/";
            Program.oGlobal.ItemImagesPath = dir;
            Program.oGlobal.Process1InAcc = ProcAcc;
            // In entry 890812 received 20 suits at 5 of job out 890811's 50 pieces.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_RefId, IM_From, IM_BaleNo, IM_ChallanNo, IM_ChallanDate, IM_Note3) values " +
                "(890811, 1, 1, 'O', 'JO', 'P1', 85, '85', @p0, @p1, @p2, 0, @p3, 0, '', '', '', @p0, 'T'), (890812, 2, 1, 'I', 'JI', 'P1', 86, '86', @p0, @p1, @p2, 0, @p4, 890811, 'JO', '85', '85', @p0, 'T')", Day, Program.MyCmp2.CurrentYear, Worker, OutAcc, ProcAcc);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_RcvdPcs, IT_TotalPCS, IT_Mtrs, IT_Rate, IT_SubTotal, IT_RefId, IT_RefSrNo) values " +
                "(890811, 1, @p0, 0, 50, 0, 0, 0, 0, 0, 0, 0), (890812, 1, @p1, @p0, 50, 20, 20, 20, 5, 100, 890811, 1)", Grey, Suit);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_SRNo, SR_ItemId, SR_AccId, SR_Mtrs, SR_Date, SR_InvNo) values (890811, 'JO', 1, @p0, @p1, 100, @p2, '85')", Grey, Worker, Day);
            Zero_Numbers("jobwork_master", "IM_Id in (890811, 890812)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (890811, 890812)");
            Zero_Numbers("stock_reference", "SR_Id = 890811");
            var form = new frmJobworkInImageGARRERELNew { SaveFlag = "Edit", EditId = 890812 };
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmJobworkInImageGARRERELNew_Activated");
                FormsDriver.Said();
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), ProcAcc);
                form.Fill_ControlsWithData(890812);
                { string heard = FormsDriver.Said(); Assert.True(heard == "", heard); }
                var lines = FormsDriver.Get<DataGridView>(form, "DataGridView2");
                // Column 23 holds the suit and column 28 the 20 received pieces, read back from
                // the stored line.
                Assert.Equal(Suit + "|20", lines[23, 0].Value + "|" + Convert.ToDouble(lines[28, 0].Value));
                // No photo taken yet: the line shows the no-preview picture, which is saved as its photo.
                Assert.IsAssignableFrom<System.Drawing.Image>(lines[lines.Columns.Count - 1, 0].Value);
                Assert.False(form.Set_DataObject(), FormsDriver.Said());
                var inv = FormsDriver.Get<Jobwork>(form, "ObjInvoice");
                inv.SaveFlag = "Edit";
                inv.WhereCondition = "IM_Id=" + inv.Id__IM_Id;
                long id = FormsDriver.Get<JobworkDL>(form, "ObjJobworkDL").SaveToJobInP1withImage(inv);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally
            {
                form.Close();
                Program.oGlobal.ItemImagesPath = savedImages;
            }
            Assert.Equal(Suit + "|20.000|100.000|890811", TestDb.Scalar("select concat(IT_ItemId, '|', IT_RcvdPcs, '|', IT_SubTotal, '|', IT_RefId) from jobwork_transaction where IT_Id = 890812"));
            // The photo path is the images folder, then the company code, Process1In, the entry id
            // and the line number.
            string photo = dir + Program.oGlobal.CmpCode + "\\Process1In\\890812\\1.Jpeg";
            Assert.True(System.IO.File.Exists(photo), photo);
            // The file is deleted, so a later run's existence check cannot pass on this run's
            // photo.
            System.IO.File.Delete(photo);
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }
    }
}
