/*
 * Seeds a process group with its job out account, a worker and a grey item, then drives the GSM
 * process 2 job out screen to save one job of 15 pieces cut 2.5. The saved job is then reopened
 * for edit, re-activated, and received through the process 2 manufacturing in screen. Save_Job
 * repeats the screen's steps in order: Activated, account pick, date, worker and item, add line,
 * Set_DataObject, then the data layer's save. The constructor saves GrpProcess before calling
 * Dispose, because Dispose writes the saved value back into GrpProcess.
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
    /// The GSM process 2 job out (frmProcess2GSMNew, the menu's Jobwork Process2 New) on the test
    /// database: process group 891000 with its account 891001 (prefix JO), worker 891002, grey
    /// item 891021 of item group 891020.
    /// </summary>
    public class JobworkProcess2GsmFormsTests : IDisposable
    {
        /// <summary>
        /// The account and item ids fall in the ranges that Dispose deletes with between.
        /// </summary>
        const long ProcGroup = 891000, ProcAcc = 891001, Worker = 891002, ItemGrp = 891020, Grey = 891021;
        /// <summary>
        /// Holds the process group in effect before the test, so Dispose can restore it.
        /// </summary>
        readonly long savedGrpProcess;

        public JobworkProcess2GsmFormsTests()
        {
            FormsDriver.Open_Company();
            // Must run before Dispose below, or Dispose would restore GrpProcess to the field's
            // default 0.
            savedGrpProcess = Program.oGlobal.GrpProcess;
            Dispose();
            Program.oGlobal.GrpProcess = ProcGroup;
            // The job out account sits under the process group, which the screen uses as
            // GrpProcess.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test P2 Process', 0, 'G', '', 'F'), (@p1, 'Test P2 Job Out', @p0, 'A', '', 'F'), (@p2, 'Test P2 Worker', 0, 'A', '', 'F')", ProcGroup, ProcAcc, Worker);
            // The job out account's detail carries "JO", the prefix Save_Job expects after picking
            // that account.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', 'JO'), (@p1, 'Surat', '')", ProcAcc, Worker);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test P2 Fabrics', 0, 'G', 'F'), (@p1, 'Test P2 Grey', @p0, 'I', 'F')", ItemGrp, Grey);
        }

        public void Dispose()
        {
            // Closes job out and manufacturing in screens left open by a failed test.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmProcess2GSMNew || f is frmProcess2ManufacturingInNew).ToList())
                f.Close();
            Program.oGlobal.GrpProcess = savedGrpProcess;
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Worker);
            // Lines are removed through their masters before the masters themselves.
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_detail where AD_AccId between 891000 and 891002");
            TestDb.Exec("delete from account_master where AM_AccId between 891000 and 891002");
            TestDb.Exec("delete from items where IM_ItemId between 891020 and 891021");
        }

        /// <summary>
        /// Sets a picker's selection through reflection on its SelId and SelText properties, with
        /// the id narrowed to int.
        /// </summary>
        static void Pick(Form form, string name, long id, string text)
        {
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>A job of Grey, cut 2.5 x 15 pcs, saved as the save button does once the licence check has passed.</summary>
        static long Save_Job()
        {
            var form = new frmProcess2GSMNew();
            try
            {
                form.Show();
                // The screen prepares itself in its Activated handler, which is invoked here
                // directly.
                FormsDriver.Click(form, "frmProcess2GSMNew_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), ProcAcc);
                Assert.Equal("JO", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 10);
                Pick(form, "alstWorker", Worker, "Test P2 Worker");
                Pick(form, "alstItem", Grey, "Test P2 Grey");
                FormsDriver.Get<TextBox>(form, "txtCut").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "15";
                // Discards earlier messages, so the check after Add sees only what the Add
                // produced.
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                string added = FormsDriver.Said();
                Assert.True(added == "", added);
                // Set_DataObject is expected to return false; any messages shown become the
                // failure text.
                Assert.False(form.Set_DataObject(), FormsDriver.Said());
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Jobwork>(form, "ObjInvoice");
                // SaveFlag "New" and an empty WhereCondition mark the object as a new record for
                // the save.
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                Assert.True(FormsDriver.Get<ABM6_Invoice.DataLayer.JobworkDL>(form, "ObjJobworkDL").SaveProcess2_GSM(inv) > 0, FormsDriver.Said());
            }
            finally { form.Close(); }
            // The worker has only this job, since Dispose removed the others.
            return Convert.ToInt64(TestDb.Scalar("select IM_Id from jobwork_master where IM_CustId = @p0", Worker));
        }

        [Fact]
        public void Process2_job_out_adds_its_line_saves_and_reopens()
        {
            long id = Save_Job();
            // The stored job carries suffix P2, the item, 15 pieces and cut 2.5, with the three
            // decimals the columns return.
            Assert.Equal("JO|P2|" + Grey + "|15.000|2.500", TestDb.Scalar("select concat(IM_Prefix, '|', IM_Suffix, '|', IT_ItemId, '|', IT_Pcs, '|', IT_Cut) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = @p0", id));

            var form = new frmProcess2GSMNew { SaveFlag = "Edit", EditId = id };
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmProcess2GSMNew_Activated");
                // Fill_ControlsWithData runs after Activated, so the edit values are loaded into a
                // prepared screen.
                form.Fill_ControlsWithData();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("Test P2 Grey", Convert.ToString(grid[5, 0].Value));
                // Column 29 holds the metres: 2.5 × 15 = 37.5.
                Assert.Equal(37.5, Convert.ToDouble(grid[29, 0].Value));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Process2_job_out_loaded_for_edit_keeps_its_line_when_the_screen_is_activated_again()
        {
            long id = Save_Job();
            var form = new frmProcess2GSMNew { SaveFlag = "Edit", EditId = id };
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmProcess2GSMNew_Activated");
                form.Fill_ControlsWithData();
                // As when a message box closes over the screen.
                FormsDriver.Click(form, "frmProcess2GSMNew_Activated");
                Assert.Equal("Test P2 Grey", Convert.ToString(FormsDriver.Get<DataGridView>(form, "dataGridView1")[5, 0].Value));
            }
            finally { form.Close(); }
        }

        /// <summary>The process 2 list's JobIn receives the job with its item and pieces, and the list counts it down.</summary>
        [Fact]
        public void Process2_job_out_is_received_with_its_item_and_pieces()
        {
            long id = Save_Job();
            var inForm = new frmProcess2ManufacturingInNew { SelectedId = id };
            try
            {
                inForm.Show();
                // Loads the job out's lines as pending receipts: all 15 pieces of the grey item.
                inForm.Fill_DirectData_FromJobworkOut(id);
                DataGridView lines = FormsDriver.Get<DataGridView>(inForm, "dataGridView1");
                Assert.Equal("Test P2 Grey|15", lines["ItemName", 0].Value + "|" + lines["Pending", 0].Value);
                // Saving the receipt must return a new id greater than 0.
                Assert.True((long)FormsDriver.Call(inForm, "Set_DataObject") > 0, FormsDriver.Said());
            }
            finally { inForm.Close(); }
            var dt = new System.Data.DataTable();
            new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal).ReadAll_JobList_Process1_Manufacturing(ref dt, new Weldano.InvoiceFilter { EditId = id, Note3 = "" });
            // After the 15 pieces are received, the job list shows 0 pending for this job.
            Assert.Equal(0d, Convert.ToDouble(dt.Rows[0]["Pending"]));
        }
    }
}
