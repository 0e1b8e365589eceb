/*
 * Tests the extra-expense screen of record 986001 by filling its controls and calling its private
 * handlers through FormsDriver, then reading the jobwork_transaction rows the save wrote. The
 * constructor deletes that record's rows before each test, so counts start at zero. Open_With_Line
 * builds the screen without showing it and prepares by hand what its Activated handler would. The
 * second test shows the screen and runs Activated itself, once before and once after adding a
 * line, to check that the added line and the totals row survive.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Process;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The extra-expense screen of a job-work record (frmExtraItem): lines added on the screen are
    /// saved as jobwork_transaction rows flagged 'T' under the record id; saving again replaces them.
    /// </summary>
    public class ProcessExtraItemTests
    {
        const long Job = 986001;

        /// <summary>
        /// Runs before every test, since xUnit makes a new instance for each one.
        /// </summary>
        public ProcessExtraItemTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from jobwork_transaction where IT_Id = @p0", Job);
        }

        // As the screen's Activated sets it up: the grid layout (AMI.ini section
        // "JobworkOutManualNew") gives 19 columns, the last row is the totals row, and
        // "supplied by" offers Self and Worker.
        static frmExtraItem Open_With_Line(string mtrs, string rate, string suppliedBy, string remarks)
        {
            var form = new frmExtraItem();
            form.ItemId = Job;
            DataGridView dg2 = FormsDriver.Get<DataGridView>(form, "dg2");
            // Nineteen columns are added so that the indices the screen writes to, such as 9 and
            // 18, exist.
            for (int i = 0; i < 19; i++) dg2.Columns.Add("c" + i, "c" + i);
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstManual");
            // The picked id 5 is what the save stores as IT_ItemId.
            item.SelId = 5;
            item.SelText = "Test Dyeing";
            FormsDriver.Get<TextBox>(form, "txtManualMtrs").Text = mtrs;
            FormsDriver.Get<TextBox>(form, "txtManualRate").Text = rate;
            ComboBox cmb = FormsDriver.Get<ComboBox>(form, "cmbSuppliedby");
            cmb.Items.Add("Self");
            cmb.Items.Add("Worker");
            cmb.Text = suppliedBy;
            FormsDriver.Get<TextBox>(form, "txtExtraRemarks").Text = remarks;
            // The add handler turns the typed values into a grid line; nothing is written to the
            // database until Save.
            FormsDriver.Click(form, "btnManualAdd_Click");
            return form;
        }

        [Fact]
        public void Expense_lines_are_saved_and_a_second_save_replaces_them()
        {
            // 12.5 metres at 40 makes the 500 expected in IT_SubTotal; the line is stored with
            // IT_RMExtra1 E, the supplied-by text and the remark.
            frmExtraItem form = Open_With_Line("12.5", "40", "Worker", "dyeing");
            FormsDriver.Click(form, "btnSave_Click");
            Assert.Contains("Rate Successfully Updated", FormsDriver.Said());
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_transaction where IT_Id = @p0 and IT_RMExtra2 = 'T'", Job)));
            Assert.Equal(5L, Convert.ToInt64(TestDb.Scalar("select IT_ItemId from jobwork_transaction where IT_Id = @p0", Job)));
            Assert.Equal(500m, Convert.ToDecimal(TestDb.Scalar("select IT_SubTotal from jobwork_transaction where IT_Id = @p0", Job)));
            Assert.Equal("E|Worker|dyeing", TestDb.Scalar("select concat(IT_RMExtra1, '|', IT_RMExtra3, '|', IT_Remark1) from jobwork_transaction where IT_Id = @p0", Job));

            // A new screen for the same record, 10 metres at 55 (550); the count of flagged rows
            // staying 1 shows the earlier line was replaced, not added to.
            form = Open_With_Line("10", "55", "Self", "");
            FormsDriver.Click(form, "btnSave_Click");
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_transaction where IT_Id = @p0 and IT_RMExtra2 = 'T'", Job)));
            Assert.Equal(550m, Convert.ToDecimal(TestDb.Scalar("select IT_SubTotal from jobwork_transaction where IT_Id = @p0", Job)));
        }

        [Fact]
        public void A_line_added_before_the_screen_is_activated_again_is_kept()
        {
            var form = new frmExtraItem();
            form.ItemId = Job;
            try
            {
                form.Show();
                FormsDriver.Click(form, "frmExtraItem_Activated");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstManual");
                item.SelId = 5;
                item.SelText = "Test Dyeing";
                FormsDriver.Get<TextBox>(form, "txtManualMtrs").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtManualRate").Text = "40";
                FormsDriver.Click(form, "btnManualAdd_Click");
                // A message box or the item pop-up closes and the screen is activated again.
                FormsDriver.Click(form, "frmExtraItem_Activated");
                DataGridView dg2 = FormsDriver.Get<DataGridView>(form, "dg2");
                // Column 9 holds the item name and column 18 the amount (12.5 × 40); the two rows
                // are the line and the totals row.
                Assert.Equal("Test Dyeing|500", dg2[9, 0].Value + "|" + dg2[18, 0].Value);
                Assert.Equal(2, dg2.Rows.Count);
            }
            finally { form.Close(); }
        }
    }
}
