/*
 * Drives three utility screens against the shared test database. The constructor rebuilds one
 * customer, one sales bill with all its numbers zeroed and then filled, and one part receipt
 * against it before each test. The interest tests open the screen through Open_For_Customer, pick
 * the customer in code, and then press the buttons in the order the screen needs: activate, choose
 * the account, enter a rate, calculate, print. The status and renumbering tests seed their own
 * rows and read the results straight from the form or the table.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Utilites;
using ABM_6.Reports.Master;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The purchase GST status picker (frmPurchaseGSTStatus), the voucher renumbering screen
    /// (frmvouchersReNumering) and the bill-wise interest screen
    /// (frminterestBillWise, the menu's Interest Calculator) on the
    /// test database: customer 986010 "Test Int Shah" has sales bill 986100 of 10,000 dated
    /// 1 May 2024 with 30 credit days, of which 4,000 came in on 20 June 2024.
    /// </summary>
    public class UtilityFormsTests
    {
        const long Customer = 986010, Bill = 986100;

        public UtilityFormsTests()
        {
            // Runs before any row is written, so each test starts on an open company and can rely
            // on Program state such as MacId and CurrentYear.
            FormsDriver.Open_Company();
            // Deleting before inserting lets the constructor run again for every test without
            // failing on duplicate keys.
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Customer);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test Int Shah', 'A', 0, 'A', 3, 'F')", Customer);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", Bill);
            // The bill is inserted with only its id so the next two updates can fill every other
            // column, whatever the table's columns are.
            TestDb.Exec("insert into invoice_master (IM_Id) values (@p0)", Bill);
            // A saved bill has every number filled; the read takes none as empty.
            string zeros = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = 0')) from information_schema.columns " +
                "where table_schema = database() and table_name = 'invoice_master' and column_name != 'IM_Id' and data_type in ('decimal', 'int', 'bigint', 'tinyint', 'double')"));
            TestDb.Exec("update invoice_master set " + zeros + " where IM_Id = @p0", Bill);
            TestDb.Exec("update invoice_master set IM_CustId = @p1, IM_Type = 'SALE', IM_Prefix = 'GST', IM_InvNo = 7, IM_InvoiceNo = '7', IM_Date = '2024-05-01', " +
                "IM_PymtDays = 30, IM_BillAmt = 10000, IM_NetAmt = 0 where IM_Id = @p0", Bill, Customer);
            TestDb.Exec("delete from reference where R_RefId = @p0", Bill);
            // The receipt of 4,000 is tied to the bill through R_RefId and uses the customer's
            // account, so the screen sees the bill as part paid from 20 June.
            TestDb.Exec("insert into reference (R_Id, R_MacId, R_RecId, R_UserId, R_Type, R_RefId, R_RefType, R_No, R_Date, R_AccId, R_Amt, R_Sign, R_Clear, R_ManualClear) values " +
                "(986200, 0, 0, 0, 'RCPT', @p0, 'AGST', '1', '2024-06-20', @p1, 4000, 'C', 'F', 'F')", Bill, Customer);
        }

        static frminterestBillWise Open_For_Customer()
        {
            frminterestBillWise form = new frminterestBillWise();
            form.Show();
            Application.DoEvents();
            // The Activated handler is fired by hand because Show alone does not run it before the
            // test goes on.
            FormsDriver.Click(form, "frminterestBillWise_Activated");
            // The text from Said is thrown away so that later checks see only messages raised
            // after the customer is picked.
            FormsDriver.Said();
            ObbeNix.ObbeNix account = FormsDriver.Get<ObbeNix.ObbeNix>(form, "AlstAccName");
            account.SelText = "Test Int Shah";
            // Setting SelText and SelId directly stands in for choosing the account in the picker.
            // The id must fit in an int, and 986010 does.
            account.SelId = (int)Customer;
            return form;
        }

        [Fact]
        public void Interest_runs_from_the_due_date_on_what_is_left_of_the_bill_and_is_printed()
        {
            frminterestBillWise form = Open_For_Customer();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtPer").Text = "18";
                FormsDriver.Click(form, "BtnOk_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "treeGridView1");
                // The bill, its stretch to the receipt (31 May to 19 June: 20 days on 10,000), the
                // stretch after it (20 June to 31 March: 285 days on 6,000), then the total.
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(new[] { "20", "285" }, new[] { grid[8, 1].Value.ToString(), grid[8, 2].Value.ToString() });
                // 10,000 × 18% × 20 / 365 = 98.63.
                Assert.Equal(98.63, double.Parse(grid[14, 1].Value.ToString()));
                // 6,000 × 18% × 285 / 365 = 843.29.
                Assert.Equal(843.29, double.Parse(grid[14, 2].Value.ToString()));
                // 98.63 + 843.29 = 941.92, checked to two decimal places.
                Assert.Equal(941.92, double.Parse(grid[14, 3].Value.ToString()), 2);
                Assert.Equal("", FormsDriver.Said());

                FormsDriver.Click(form, "btnPrint_Click");
                rptViewerCustomer viewer = Application.OpenForms.OfType<rptViewerCustomer>().Single();
                Assert.Equal("interestbillWise.rpt", viewer.ReportName);
                viewer.Close();
            }
            finally { form.Close(); }
            // Printing also writes rows to rpt_invoice for this machine. The customer's IM_BillAmt
            // there adds up to the same 941.92 interest, and this is checked after the form has
            // closed.
            Assert.Equal(941.92m, Convert.ToDecimal(TestDb.Scalar("select sum(IM_BillAmt) from rpt_invoice where IM_MacId = @p0 and IM_CustName = 'Test Int Shah'", Program.oGlobal.MacId)));
        }

        [Fact]
        public void Interest_is_not_printed_without_a_rate()
        {
            frminterestBillWise form = Open_For_Customer();
            try
            {
                // Calculating with the rate box left empty, then clearing its message, means only
                // the print message is checked below.
                FormsDriver.Click(form, "BtnOk_Click");
                FormsDriver.Said();
                FormsDriver.Click(form, "btnPrint_Click");
                Assert.Contains("Enter First Rate", FormsDriver.Said());
                // With no rate, the print step stops at the message and opens no report viewer.
                Assert.Empty(Application.OpenForms.OfType<rptViewerCustomer>());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Purchase_GST_status_opens_on_the_status_given_and_comes_back_as_picked()
        {
            ABM_6.Forms.Selection.frmPurchaseGSTStatus status = new ABM_6.Forms.Selection.frmPurchaseGSTStatus();
            // The flag is set before Show so that loading the form picks the matching radio
            // button.
            status.SelectedStatusFlag = "Pending";
            status.Show();
            Application.DoEvents();
            Assert.True(FormsDriver.Get<RadioButton>(status, "rdPending").Checked);
            FormsDriver.Get<RadioButton>(status, "rdRejectedbyGst").Checked = true;
            FormsDriver.Click(status, "btnSave_Click");
            Assert.Equal("Rejected By GST", status.SelectedStatusFlag);
            // Saving closes and disposes the picker, and its result can still be read afterwards.
            Assert.True(status.IsDisposed);
        }

        [Fact]
        public void Jobwork_bills_of_the_year_are_renumbered_in_date_order_and_other_series_kept()
        {
            // The four seeded bills hold three J prefix rows and one PC prefix row, all in the
            // current year.
            TestDb.Exec("delete from purchase_master where IM_Id between 986301 and 986304");
            TestDb.Exec("insert into purchase_master (IM_Id, IM_Prefix, IM_Year, IM_Date, IM_InvNo, IM_InvoiceNo) values (986301, 'J', @p0, '2024-04-20', 9, '9'), " +
                "(986302, 'J', @p0, '2024-04-05', 4, '4'), (986303, 'J', @p0, '2024-04-20', 2, '2'), (986304, 'PC', @p0, '2024-04-01', 5, '5')", Program.CurrentYear);
            frmvouchersReNumering form = new frmvouchersReNumering();
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, "frmvouchersReNumering_Activated");
            try
            {
                FormsDriver.Get<ComboBox>(form, "cmbvtype").Text = "Jobwork";
                FormsDriver.Click(form, "btnPrint_Click");
                Assert.Contains("Re-Numering Proceess Successfully Completed", FormsDriver.Said());
            }
            finally { form.Close(); }
            // Numbers are compared with 986302's own number rather than with fixed values, so
            // other Jobwork bills of the year in the database do not upset the check.
            Func<long, long> no = id => Convert.ToInt64(TestDb.Scalar("select IM_InvNo from purchase_master where IM_Id = @p0", id));
            // 5 April first, then the two of 20 April in id order, numbered one after another.
            Assert.Equal(new[] { no(986302) + 1, no(986302) + 2 }, new[] { no(986301), no(986303) });
            // The text invoice number is rewritten as the new number padded to five digits.
            Assert.Equal(no(986302).ToString("00000"), TestDb.Scalar("select IM_InvoiceNo from purchase_master where IM_Id = 986302"));
            // The PC row is outside the Jobwork series and keeps its number 5.
            Assert.Equal(5L, no(986304));
        }
    }
}
