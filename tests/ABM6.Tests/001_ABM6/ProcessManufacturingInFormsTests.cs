/*
 * Checks one out-and-in round trip of manufacturing jobwork: an out entry is saved on its screen,
 * read through the same data-layer call its list uses, then received in part on the in screen. The
 * out screen saves a finished item, a process account and a part line; the list read reports
 * pending pieces. The in screen is filled from the out entry, and a second read shows the received
 * and pending counts after 4 of 10 come back. Dispose both clears leftovers before a test and
 * cleans up after it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using ABM6_Invoice.DataLayer;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Manufacturing jobwork (frmProcess2ManufacturingList's entries): an out entry saved on
    /// frmProcess2ManufacturingNew is found by the list's read with its pieces pending, and
    /// frmProcess2ManufacturingInNew, filled from it as the list's JobIn does, receives part of them.
    /// Worker 988811, process account 988814, items 988831 (finished) / 988832 (part).
    /// </summary>
    public class ProcessManufacturingInFormsTests : IDisposable
    {
        const long Worker = 988811, ProcAcc = 988814, Finished = 988831, Part = 988832;

        static ProcessManufacturingInFormsTests()
        {
            // Runs once for the class, before any instance, so that message boxes still open from
            // earlier tests don't block the screens here.
            MessageBoxes.CloseAll();
        }

        public ProcessManufacturingInFormsTests()
        {
            FormsDriver.Open_Company();
            // Calling Dispose first removes rows left by a run that stopped partway, so the
            // inserts below don't hit existing ids.
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S7b Tailor', 0, 'A', '', 'F'), (@p1, 'Test S7b Stitching', 0, 'A', '', 'F')", Worker, ProcAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, 'Surat')", Worker, ProcAcc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S7b Suit', 0), (@p1, 'Test S7b Top', 0)", Finished, Part);
        }

        public void Dispose()
        {
            // ToList copies the matching forms first, because closing a form changes
            // Application.OpenForms while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmProcess2ManufacturingNew || f is frmProcess2ManufacturingInNew).ToList())
                f.Close();
            // Deletes run child rows first, since each subquery finds its ids through
            // jobwork_master, which is deleted last.
            TestDb.Exec("delete from stock_reference where SR_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, ProcAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Finished, Part);
        }

        static void Pick(Form form, string name, long id, string text)
        {
            object c = form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>The list's row of out entry id (JobworkDL.ReadAll_JobList_Process1_Manufacturing, as the list reloads one row).</summary>
        static DataRow Listed(long id)
        {
            // Setting EditId narrows the read to the one entry. Single throws unless exactly one
            // row comes back.
            var filter = new InvoiceFilter { EditId = id, Note3 = "" };
            DataTable dt = new DataTable();
            new JobworkDL(Program.MyCmp2, Program.oGlobal).ReadAll_JobList_Process1_Manufacturing(ref dt, filter);
            return dt.Rows.Cast<DataRow>().Single();
        }

        [Fact]
        public void Manufacturing_out_entry_is_listed_pending_and_the_in_entry_receives_against_it()
        {
            var outForm = new frmProcess2ManufacturingNew();
            outForm.Show();
            Application.DoEvents();
            Pick(outForm, "alstCustParty", Worker, "Test S7b Tailor");
            Pick(outForm, "alstFinishItem", Finished, "Test S7b Suit");
            ComboBox cmbProcess = FormsDriver.Get<ComboBox>(outForm, "cmbProcess");
            // Items.Add returns the new item's index, so the process account is added and selected
            // in one step.
            cmbProcess.SelectedIndex = cmbProcess.Items.Add(new AmisysItem("Test S7b Stitching", ProcAcc, "", 0));
            FormsDriver.Get<TextBox>(outForm, "txtLotNo").Text = "L77";
            Pick(outForm, "alstItem", Part, "Test S7b Top");
            FormsDriver.Get<TextBox>(outForm, "txtPcs").Text = "10";
            FormsDriver.Get<TextBox>(outForm, "txtMtrs").Text = "25";
            FormsDriver.Get<TextBox>(outForm, "txtRate").Text = "3";
            FormsDriver.Click(outForm, "btnAdd_Click");
            // Saved as the save button does once the licence check has passed.
            long outId = (long)FormsDriver.Call(outForm, "Set_DataObject");
            Assert.True(outId > 0, FormsDriver.Said());
            outForm.Close();
            // 10 pieces × rate 3 = 30.000; the 25 metres don't enter the amount.
            Assert.Equal("Top|30.000", TestDb.Scalar("select concat(IT_Desc4, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0", outId));

            DataRow row = Listed(outId);
            Assert.Equal("L77|Test S7b Suit|Test S7b Stitching", row["IM_CustRefNo"] + "|" + row["ItemName"] + "|" + row["SalesAccName"]);
            Assert.Equal(10d, Convert.ToDouble(row["Pending"]));

            // The list's JobIn: the in entry shows the 10 pieces pending; 4 come back.
            var inForm = new frmProcess2ManufacturingInNew();
            // SaveFlag and SelectedId are set before Show, as the list's JobIn does, and the lines
            // are then filled from the out entry.
            inForm.SaveFlag = "New";
            inForm.SelectedId = outId;
            inForm.Show();
            inForm.Fill_DirectData_FromJobworkOut(outId);
            DataGridView lines = FormsDriver.Get<DataGridView>(inForm, "dataGridView1");
            Assert.Equal(Finished, Convert.ToInt64(lines["ItemId", 0].Value));
            // The in line carries the finished item, not the part, with all 10 pieces pending.
            Assert.Equal(10d, Convert.ToDouble(lines["Pending", 0].Value));
            lines["Pcs", 0].Value = "4";
            long inId = (long)FormsDriver.Call(inForm, "Set_DataObject");
            Assert.True(inId > 0, FormsDriver.Said());
            inForm.Close();

            row = Listed(outId);
            Assert.Equal(4d, Convert.ToDouble(row["RcvdMtrs"]));
            // After 4 are received, RcvdMtrs reads 4 and Pending falls from 10 to 6. The in entry
            // is saved as JI with IM_RefId pointing back at the out entry.
            Assert.Equal(6d, Convert.ToDouble(row["Pending"]));
            Assert.Equal("JI|" + outId, TestDb.Scalar("select concat(IM_Prefix, '|', IM_RefId) from jobwork_master where IM_Id = @p0", inId));
        }
    }
}
