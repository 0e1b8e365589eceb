/*
 * Drives the complaint entry, complaint list, solution entry and solution list screens against the
 * test database. The constructor saves the company's customer and employee group ids, clears
 * leftovers through Dispose, then points both settings at two new test groups holding one customer
 * and one engineer, whom the screens' pickers then list. Dispose closes any of the four screens
 * still open, restores the two group ids and deletes the customer's complaints, their solutions
 * and every account from 986000 to 986099. One test saves, lists, reopens, edits and deletes a
 * complaint; the other adds a solution from the complaint list and finds it in the solution list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Complaint;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The complaint screens (frmComplaintNew, frmComplainList1, frmSolutionList: the menu's Complaint
    /// New, Complaint List and Solution List) on the test database: customer 986010 (group 986001)
    /// reports a complaint that engineer 986011 (group 986002) takes, in the Hardware category with the
    /// Complaint type Crete.txt starts with.
    /// </summary>
    public class ComplaintFormsTests : IDisposable
    {
        const long Customer = 986010, Engineer = 986011;
        /// <summary>
        /// Hold the company's real group ids so Dispose can put them back after the constructor
        /// overrides them.
        /// </summary>
        readonly long savedCustomers, savedEmployees;

        public ComplaintFormsTests()
        {
            FormsDriver.Open_Company();
            // Read before Dispose runs, because Dispose writes these two fields back into oGlobal;
            // the other order would store whatever the fields held unset.
            savedCustomers = Program.oGlobal.GrpCustomer;
            savedEmployees = Program.oGlobal.GrpEmployee;
            Dispose();
            Program.oGlobal.GrpCustomer = 986001;
            Program.oGlobal.GrpEmployee = 986002;
            // The two groups sit at level 2 with flag 'G'; the customer and engineer are level-3
            // accounts with flag 'A' under them.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccCode, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values " +
                "(986001, 'Test Cmp Customers', '', 'A', 0, 'G', 2, 'F'), (986002, 'Test Cmp Staff', '', 'L', 0, 'G', 2, 'F'), " +
                "(986010, 'Test Cmp Shah', 'TCS', 'A', 986001, 'A', 3, 'F'), (986011, 'Test Cmp Engineer', 'TCE', 'L', 986002, 'A', 3, 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area) values (986010, 'Athwa'), (986011, '')");
        }

        public void Dispose()
        {
            // ToList takes a copy first, because closing a form removes it from
            // Application.OpenForms while that collection is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmComplaintNew || f is frmComplainList1 || f is frmSolutionList || f is ABM_6.Forms.InquiryNew.frmInquirystatusNew).ToList())
                f.Close();
            Program.oGlobal.GrpCustomer = savedCustomers;
            Program.oGlobal.GrpEmployee = savedEmployees;
            // Solutions go first, since the subquery finds them through complaint rows that the
            // next line deletes.
            TestDb.Exec("delete from solution_master where sl_id in (select cm_id from comp_master where cm_custid = @p0)", Customer);
            TestDb.Exec("delete from comp_master where cm_custid = @p0", Customer);
            // Detail rows are removed before the master rows, covering the whole test id range.
            TestDb.Exec("delete from account_detail where AD_AccId between 986000 and 986099");
            TestDb.Exec("delete from account_master where AM_AccId between 986000 and 986099");
        }

        [Fact]
        public void Complaint_is_saved_listed_reopened_and_deleted()
        {
            var entry = new frmComplaintNew();
            string number;
            try
            {
                entry.Show();
                Application.DoEvents();
                string said = FormsDriver.Said();
                // The message is passed as the failure text, so a failed check shows whatever box
                // the form raised while loading.
                Assert.True(said == "", said);
                Assert.Equal("Hardware", FormsDriver.Get<ComboBox>(entry, "cmbCategory").Text);
                Assert.Equal("Complaint", FormsDriver.Get<ComboBox>(entry, "cmbCompType").Text);
                var customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                // SelId takes an int, so the customer id is narrowed; 986010 fits.
                customer.SelId = (int)Customer;
                customer.SelText = "Test Cmp Shah";
                ComboBox engineer = FormsDriver.Get<ComboBox>(entry, "cmbEngineer");
                // FindIndex gives -1 when the engineer is not among the items, which leaves no
                // engineer selected.
                engineer.SelectedIndex = engineer.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Test Cmp Engineer");
                FormsDriver.Get<TextBox>(entry, "txtReport").Text = "Printer not printing";
                FormsDriver.Get<TextBox>(entry, "txtReportBy").Text = "Mr Shah";
                FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = DateTime.Today;
                // The number is read before saving, to be matched against the list row later.
                number = FormsDriver.Get<TextBox>(entry, "txtCompNo").Text;
                // The next number of the month's complaints.
                Assert.Equal((Convert.ToInt32(TestDb.Scalar("select ifnull(max(cm_no), 0) from comp_master where cm_type = 'C' and cm_prefix = '' and month(cm_date) = month(now()) and cm_year = @p0", Program.MyCmp2.CurrentYear)) + 1).ToString(), number);
                // Saved as its Save does once the licence check has passed.
                Assert.True(entry.Set_DataObject() > 0, FormsDriver.Said());
            }
            finally { entry.Close(); }
            // One type 'C' complaint exists for the test customer at this point, so the scalar is
            // its id.
            long id = Convert.ToInt64(TestDb.Scalar("select cm_id from comp_master where cm_custid = @p0 and cm_type = 'C'", Customer));

            var list = new frmComplainList1();
            try
            {
                list.Show();
                Application.DoEvents();
                DataGridView dg = FormsDriver.Get<DataGridView>(list, "dgvList");
                DataGridViewRow row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colId"].Value) == id.ToString());
                Assert.Equal(number, Convert.ToString(row.Cells["colCompNo"].Value));
                Assert.Equal("Test Cmp Shah", Convert.ToString(row.Cells["colCustomer"].Value));
                Assert.Equal("Test Cmp Engineer", Convert.ToString(row.Cells["colEngineer"].Value));
                Assert.Equal("Printer not printing", Convert.ToString(row.Cells["colReport"].Value));
                // The test never sets a priority, so the list shows the form's default, Low.
                Assert.Equal("Low", Convert.ToString(row.Cells["colPriority"].Value));
                // Edit opens the complaint of the current row, so the saved complaint's row is
                // made current first.
                dg.CurrentCell = row.Cells["colCompNo"];
                FormsDriver.Click(list, "btnEdit_Click");
            }
            finally { list.Close(); }

            // The first entry form is closed, so the only frmComplaintNew open is the one Edit
            // opened.
            var edit = Application.OpenForms.OfType<frmComplaintNew>().Single();
            try
            {
                Application.DoEvents();
                Assert.Equal("Test Cmp Shah", FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstCustomer").SelText);
                Assert.Equal("Test Cmp Engineer", FormsDriver.Get<ComboBox>(edit, "cmbEngineer").Text);
                Assert.Equal("Printer not printing", FormsDriver.Get<TextBox>(edit, "txtReport").Text);
                FormsDriver.Get<TextBox>(edit, "txtReport").Text = "Printer fixed";
                // Saving the edit returns the complaint id again.
                Assert.True(edit.Set_DataObject() > 0, FormsDriver.Said());
            }
            finally { edit.Close(); }
            Assert.Equal("Printer fixed", TestDb.Scalar("select cm_compreport from comp_master where cm_id = @p0", id));
            // A count of 1 shows that the edit updated the row rather than adding a second one.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from comp_master where cm_custid = @p0", Customer)));

            // The complaint is deleted through the data layer, without going through a screen.
            new ABM6_Complaint.DataLayer.Cust_CompDL(Program.MyCmp2, Program.oGlobal).Delete(id);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from comp_master where cm_id = @p0", id)));
        }

        /// <summary>Complaint List's Solution adds a solution to the complaint, which Complaint > Solution List lists, the complaint still reopens and its delete removes.</summary>
        [Fact]
        public void Complaint_solution_from_its_list_is_found_in_the_solution_list()
        {
            var entry = new frmComplaintNew();
            entry.Show();
            var customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
            customer.SelId = (int)Customer;
            customer.SelText = "Test Cmp Shah";
            ComboBox engineer = FormsDriver.Get<ComboBox>(entry, "cmbEngineer");
            engineer.SelectedIndex = engineer.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Test Cmp Engineer");
            FormsDriver.Get<TextBox>(entry, "txtReport").Text = "Screen blank";
            FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = DateTime.Today;
            // The id the save returns is the complaint id the list rows carry in colId.
            long id = entry.Set_DataObject();
            entry.Close();
            var list = new frmComplainList1();
            list.Show();
            DataGridView dg = FormsDriver.Get<DataGridView>(list, "dgvList");
            dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colId"].Value) == id.ToString()).Cells["colCompNo"];
            // Solution opens frmInquirystatusNew for the current complaint, with its engineer
            // already chosen.
            FormsDriver.Click(list, "btnSolution_Click");
            list.Close();
            var status = Application.OpenForms.OfType<ABM_6.Forms.InquiryNew.frmInquirystatusNew>().Single();
            Assert.Equal("Test Cmp Engineer", FormsDriver.Get<ComboBox>(status, "cmbEngg").Text);
            FormsDriver.Get<TextBox>(status, "txtReportNo").Text = "R986";
            FormsDriver.Get<TextBox>(status, "txtReport").Text = "Cable changed";
            // Any message still pending is discarded so the save's answer is read alone.
            FormsDriver.Said();
            FormsDriver.Click(status, "btnSave_Click");
            Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            status.Close();
            // The complaint reopens (its Edit reads the latest solution's date).
            Assert.NotNull(new ABM6_Complaint.DataLayer.Cust_CompDL(Program.MyCmp2, Program.oGlobal).ReadComplain(id, 'C'));
            var solutions = new frmSolutionList();
            solutions.Show();
            // The solution is found by the report number entered above.
            DataGridViewRow row = FormsDriver.Get<DataGridView>(solutions, "dgvList").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colReportNo"].Value) == "R986");
            Assert.Equal("Test Cmp Shah", Convert.ToString(row.Cells["colCustomer"].Value));
            Assert.Equal("Test Cmp Engineer", Convert.ToString(row.Cells["colEngineer"].Value));
            solutions.Close();
            new ABM6_Complaint.DataLayer.Cust_CompDL(Program.MyCmp2, Program.oGlobal).Delete(id);
            // Delete also removes the complaint's solutions, which carry the complaint id as
            // sl_id.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from solution_master where sl_id = @p0", id)));
        }
    }
}
