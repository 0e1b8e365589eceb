using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InquiryNew;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The inquiry screens (frmInquiryNew, frmInquiryList: the menu's Inquiry New and Inquiry
    /// List) on the test database: customer 985010 "Test Inq Patel" (group 985001) asks about
    /// item 985020, engineer 985011 (group 985002) takes it, category 985 "Software" with type
    /// 9851 "Installation".
    /// </summary>
    public class InquiryFormsTests
    {
        const long Head = 985000, Customers = 985001, Employees = 985002, Customer = 985010, Engineer = 985011;

        public InquiryFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpCustomer = Customers;
            Program.oGlobal.GrpEmployee = Employees;
            TestDb.Exec("delete from solution_master where sl_id in (select cm_id from comp_master where cm_custid = @p0)", Customer);
            TestDb.Exec("delete from comp_master where cm_custid = @p0", Customer);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Customer, Engineer);
            TestDb.Exec("delete from account_master where AM_AccId between 985000 and 985099");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccCode, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values " +
                "(985000, 'TEST INQ', '', 'A', 0, 'G', 1, 'F'), (985001, 'Test Inq Customers', '', 'A', 985000, 'G', 2, 'F'), (985002, 'Test Inq Staff', '', 'L', 985000, 'G', 2, 'F'), " +
                "(985010, 'Test Inq Patel', 'TIP', 'A', 985001, 'A', 3, 'F'), (985011, 'Test Inq Engineer', 'TIE', 'L', 985002, 'A', 3, 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area, AD_CtMob1) values (985010, 'Adajan', '9800000020'), (985011, '', '9800000021')");
            TestDb.Exec("delete from comp_category where c_id in (985, 986)");
            TestDb.Exec("insert into comp_category (c_id, c_categoryname) values (985, 'Software'), (986, 'Hardware')");
            TestDb.Exec("delete from comp_type where ct_id in (9851, 9852)");
            TestDb.Exec("insert into comp_type (ct_id, ct_comptype, ct_Type, ct_categoryid) values (9851, 'Installation', 'I', 985), (9852, 'Quotation', 'P', 985)");
            TestDb.Exec("delete from items where IM_ItemId = 985020");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (985020, 'Test Inq Billing Software')");
        }

        /// <summary>Each save writes a text sheet of the entry into the folder picked in the footer.</summary>
        static readonly string Sheets = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6-inquiry") + "/";

        /// <summary>Fills an inquiry for the customer, item and engineer on frmInquiryNew and saves it; returns its number.</summary>
        static string Save_Inquiry(DateTime date, string report)
        {
            frmInquiryNew entry = new frmInquiryNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmInquiryNew_Activated");
            FormsDriver.Said();
            try
            {
                ComboBox category = FormsDriver.Get<ComboBox>(entry, "cmbCmpCateGory");
                category.SelectedIndex = category.Items.Cast<DataRowView>().ToList().FindIndex(r => r["c_id"].ToString() == "985");
                ObbeNix.ObbeNixGrid customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                customer.SelText = "Test Inq Patel";
                customer.SelId = (int)Customer;
                FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem").SelId = 985020;
                ComboBox engineer = FormsDriver.Get<ComboBox>(entry, "cmbEngg");
                engineer.SelectedIndex = engineer.Items.Cast<DataRowView>().ToList().FindIndex(r => r["am_accid"].ToString() == Engineer.ToString());
                FormsDriver.Get<TextBox>(entry, "txtDesc").Text = report;
                FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = date;
                FormsDriver.Get<TextBox>(entry, "txtBackupLoc").Text = Sheets;
                string number = FormsDriver.Get<TextBox>(entry, "txtCompLainNo").Text;
                FormsDriver.Click(entry, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Record Saved Successfully", said);
                Assert.DoesNotContain("Err ~", said);
                return number;
            }
            finally { entry.Close(); }
        }

        [Fact]
        public void Inquiry_is_saved_and_found_in_its_list_with_its_engineer()
        {
            string number = Save_Inquiry(new DateTime(2024, 6, 10), "Needs the GST update");
            Assert.Equal("Needs the GST update", TestDb.Scalar("select cm_compreport from comp_master where cm_custid = @p0 and cm_type = 'I'", Customer));
            Assert.Equal(Engineer, Convert.ToInt64(TestDb.Scalar("select S.sl_enggid from solution_master S, comp_master C where S.sl_id = C.cm_id and C.cm_custid = @p0", Customer)));

            frmInquiryList list = new frmInquiryList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmInquiryList_Activated");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                DataGridViewRow row = FormsDriver.Get<DataGridView>(list, "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToString(r.Cells["cm_complainno"].Value) == number);
                Assert.Equal("Test Inq Engineer", Convert.ToString(row.Cells["EnggName"].Value));
                Assert.Equal("Adajan", Convert.ToString(row.Cells["Area"].Value));
            }
            finally { list.Close(); }
        }

        /// <summary>Edit on the list opens the inquiry again, its save keeps the new description, and Delete removes it.</summary>
        [Fact]
        public void Inquiry_is_edited_and_deleted_from_its_list()
        {
            string number = Save_Inquiry(new DateTime(2024, 6, 12), "Install at the shop");
            frmInquiryList list = new frmInquiryList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmInquiryList_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["cm_complainno"].Value) == number).Cells["cm_complainno"];
                FormsDriver.Said();
                FormsDriver.Click(list, "btnEdit_Click");
                frmInquiryNew entry = Application.OpenForms.OfType<frmInquiryNew>().Single();
                try
                {
                    // As the program runs them: the window's activation (its combos), then the fill.
                    FormsDriver.Click(entry, "frmInquiryNew_Activated");
                    entry.Fill_ControlsWithData();
                    Assert.Equal("Install at the shop", FormsDriver.Get<TextBox>(entry, "txtDesc").Text);
                    Assert.Equal("Test Inq Patel", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer").SelText);
                    FormsDriver.Get<TextBox>(entry, "txtDesc").Text = "Install at the shop and the office";
                    FormsDriver.Get<TextBox>(entry, "txtBackupLoc").Text = Sheets;
                    FormsDriver.Click(entry, "btnSave_Click");
                    string said = FormsDriver.Said();
                    Assert.Contains("Record Saved Successfully", said);
                    Assert.DoesNotContain("Err ~", said);
                }
                finally { if (!entry.IsDisposed) entry.Close(); }
                Assert.Equal("Install at the shop and the office", TestDb.Scalar("select cm_compreport from comp_master where cm_custid = @p0 and cm_complainno = @p1", Customer, number));
                FormsDriver.Click(list, "frmInquiryList_Activated");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["cm_complainno"].Value) == number).Cells["cm_complainno"];
                FormsDriver.Said();
                list.DELETE_Function();
                Assert.Contains("Record Deleted Successfully", FormsDriver.Said());
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from comp_master where cm_custid = @p0", Customer)));
        }

        /// <summary>View on the list opens the inquiry with its description, for reading only.</summary>
        [Fact]
        public void Inquiry_is_viewed_from_its_list_with_its_description()
        {
            string number = Save_Inquiry(new DateTime(2024, 6, 13), "Show the ledger");
            frmInquiryList list = new frmInquiryList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmInquiryList_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["cm_complainno"].Value) == number).Cells["cm_complainno"];
                FormsDriver.Said();
                FormsDriver.Click(list, "btnView_Click");
                frmInquiryNew entry = Application.OpenForms.OfType<frmInquiryNew>().Single();
                try
                {
                    Assert.Equal("Show the ledger", FormsDriver.Get<TextBox>(entry, "txtDesc").Text);
                    Assert.False(FormsDriver.Get<Button>(entry, "btnSave").Enabled);
                }
                finally { entry.Close(); }
            }
            finally { list.Close(); }
        }

        /// <summary>A solution saved on the status screen the list's Solution opens is found in Inquiry > Solution List, by its status too.</summary>
        [Fact]
        public void Inquiry_solution_is_found_in_the_solution_list()
        {
            Save_Inquiry(new DateTime(2024, 6, 14), "Reports are slow");
            long id = Convert.ToInt64(TestDb.Scalar("select cm_id from comp_master where cm_custid = @p0", Customer));
            frmInquirystatusNew status = new frmInquirystatusNew { CompId = id, EId = Engineer, SType = "I" };
            status.Show();
            try
            {
                FormsDriver.Get<DateTimePicker>(status, "dtpDate").Value = new DateTime(2024, 6, 15);
                FormsDriver.Get<TextBox>(status, "txtReportNo").Text = "R985";
                FormsDriver.Get<TextBox>(status, "txtReport").Text = "Index rebuilt";
                FormsDriver.Said();
                FormsDriver.Click(status, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { status.Close(); }
            var list = new ABM_6.Forms.Inquiry.FrmInquirySolutionList();
            list.Show();
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dgvList");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colReportNo"].Value) == "R985");
                Assert.Equal("Test Inq Patel", Convert.ToString(row.Cells["colCustomer"].Value));
                Assert.Equal("Test Inq Engineer", Convert.ToString(row.Cells["colEngineer"].Value));
                Assert.Equal("15/06/2024", Convert.ToString(row.Cells["colAllocateDate"].Value));
                // Its status filter offers the status the entry saved (Open, the first) and keeps the row.
                ComboBox state = FormsDriver.Get<ComboBox>(list, "cmbStatus");
                state.SelectedItem = "Open";
                Assert.Equal("Open", state.Text);
                FormsDriver.Click(list, "btnFilter_Click");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["colReportNo"].Value) == "R985");
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Inquiry_is_refused_without_a_customer_or_a_number()
        {
            frmInquiryNew entry = new frmInquiryNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmInquiryNew_Activated");
            FormsDriver.Said();
            try
            {
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Select Customer", FormsDriver.Said());
                ObbeNix.ObbeNixGrid customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                customer.SelText = "Test Inq Patel";
                customer.SelId = (int)Customer;
                FormsDriver.Get<TextBox>(entry, "txtNo").Text = "0";
                FormsDriver.Click(entry, "btnSave_Click");
                Assert.Contains("Enter Complain No", FormsDriver.Said());
            }
            finally { entry.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from comp_master where cm_custid = @p0", Customer)));
        }

        /// <summary>Focus coming back to the entry, as after a picker or another window, keeps what was typed.</summary>
        [Fact]
        public void Inquiry_entry_keeps_its_typed_text_when_activated_again()
        {
            frmInquiryNew entry = new frmInquiryNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmInquiryNew_Activated");
            FormsDriver.Said();
            try
            {
                ObbeNix.ObbeNixGrid customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                customer.SelText = "Test Inq Patel";
                customer.SelId = (int)Customer;
                FormsDriver.Get<TextBox>(entry, "txtDesc").Text = "Backup fails at night";
                FormsDriver.Click(entry, "frmInquiryNew_Activated");
                Assert.Equal("Backup fails at night", FormsDriver.Get<TextBox>(entry, "txtDesc").Text);
                Assert.Equal("Test Inq Patel", customer.SelText);
            }
            finally { entry.Close(); }
        }

        /// <summary>A new company's inquiry screen opens on the categories, types and priorities
        /// Crete.txt starts it with (Software, the second category, chosen), and the sheet of a
        /// save goes to the folder of its [Common] bugPath setting as AMI.ini gives it.</summary>
        [Fact]
        public void Inquiry_opens_on_the_starting_categories_and_writes_its_sheet_where_bugPath_points()
        {
            string bugPath = ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Common", "bugPath", "");
            Assert.False(bugPath == "" || bugPath.StartsWith("D:"), bugPath);
            string sheets = null;
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "bugPath", bugPath);
            frmInquiryNew entry = new frmInquiryNew();
            try
            {
                entry.Show();
                Application.DoEvents();
                FormsDriver.Click(entry, "frmInquiryNew_Activated");
                string opened = FormsDriver.Said();
                Assert.True(opened == "", opened);
                Assert.Equal("Software", FormsDriver.Get<ComboBox>(entry, "cmbCmpCateGory").Text);
                Assert.Equal("Inquiry", FormsDriver.Get<ComboBox>(entry, "cmbcmoType").Text);
                Assert.Equal("Low", FormsDriver.Get<ComboBox>(entry, "cmbPriority").Text);
                Assert.StartsWith(bugPath, FormsDriver.Get<TextBox>(entry, "txtBackupLoc").Text);
                ObbeNix.ObbeNixGrid customer = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                customer.SelText = "Test Inq Patel";
                customer.SelId = (int)Customer;
                FormsDriver.Get<TextBox>(entry, "txtDesc").Text = "Printer setup";
                FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = new DateTime(2024, 6, 11);
                string number = FormsDriver.Get<TextBox>(entry, "txtCompLainNo").Text;
                FormsDriver.Click(entry, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Record Saved Successfully", said);
                Assert.DoesNotContain("Err ~", said);
                Assert.Equal("2|2|Low", TestDb.Scalar("select concat(cm_categoryid, '|', cm_comptypeid, '|', cm_priority) from comp_master where cm_custid = @p0", Customer));
                string sheet = "I_" + number + "_11-06-24";
                // A relative bugPath (AMI.ini's Inquiry\) is a folder of the current one.
                sheets = System.IO.Path.GetFullPath(bugPath.Replace('\\', '/') + Program.CurrentYear + "/" + sheet);
                Assert.True(System.IO.File.Exists(sheets + "/" + sheet + ".txt"), sheets);
            }
            finally
            {
                entry.Close();
                if (sheets != null && System.IO.Directory.Exists(sheets)) System.IO.Directory.Delete(sheets, true);
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "Common", "bugPath");
            }
        }
    }
}
