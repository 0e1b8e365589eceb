/*
 * Opens the order status report from its menu and directly, filters it for one customer, and
 * checks each line's ordered, invoiced and pending pieces, the per-order and grand totals, and the
 * print preview. The constructor clears and seeds a customer, two items with closing stock, one
 * order of two lines and one bill drawing on both. Dispose closes any report still open, puts back
 * Program.frmZOrderStatusList and the menu row's M_Form, and deletes the rows again. Filter and
 * Row are the shared helpers that every test goes through.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order status report frmSalesOrderStatusReport (issue #19), which a company's Order
    /// Challan Report menu row may name: an order's lines with their invoiced and pending pieces
    /// (OrderDL.ReadAll_Order_Sautus), a total per order; the Pending / Complete choice keeps the
    /// open or the cleared lines; coming back to it keeps them; Print with preview ticked shows the
    /// report. Customer 353001, items 353002-353003, order 353010, bill 353020.
    /// </summary>
    public class OrderStatusReportFormsTests : IDisposable
    {
        const long Customer = 353001, ItemA = 353002, ItemB = 353003, Group = 353004, Order = 353010, Bill = 353020;

        static OrderStatusReportFormsTests() { MessageBoxes.CloseAll(); }

        // The report's FormClosed leaves a fresh report in Program.frmZOrderStatusList.
        readonly Form statusList = Program.frmZOrderStatusList;
        /// <summary>
        /// The menu row and its original M_Form are kept so that Dispose can write back what the
        /// first test overwrites.
        /// </summary>
        readonly DataRow menuRow;
        readonly string menuForm;

        public OrderStatusReportFormsTests()
        {
            FormsDriver.Open_Company();
            // Forget runs before the inserts so that rows left by a test that stopped midway do
            // not clash with the new ones.
            Forget();
            // Indexing [0] throws IndexOutOfRangeException when the company menu has no
            // mnuOrderChallanReport row.
            menuRow = Program.dtMenu.Select("M_Name = 'mnuOrderChallanReport'")[0];
            menuForm = Convert.ToString(menuRow["M_Form"]);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'OS15 Customer', 'A', 0, 'F')", Customer);
            // an item group for the group combo, which selects its "---All---"
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'OS15 A', 'I', @p2, 'F'), (@p1, 'OS15 B', 'I', @p2, 'F'), (@p2, 'OS15 Group', 'G', 0, 'F')", ItemA, ItemB, Group);
            // Closing stock is 20 for item A and 8 for item B in the current year; A's line later
            // shows the 20 as StockQty.
            TestDb.Exec("insert into items_balance (IB_Id, IB_AccId, IB_Year, IB_Opening, IB_Closing) values (@p0, @p0, @p2, 0, 20), (@p1, @p1, @p2, 0, 8)", ItemA, ItemB, Program.CurrentYear);
            // Order 1501: 10 pcs of A at 100 (open), 5 pcs of B at 50 (cleared).
            TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_InvoiceNo, IM_InvNo, IM_Date, IM_Cleared, IM_Year) values (@p0, @p1, 'O', '1501', 1501, '2024-06-10', 'F', @p2)", Order, Customer, Program.CurrentYear);
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal, IT_Cleared) values (@p0, 1, @p1, 10, 100, 1000, 'F'), (@p0, 2, @p2, 5, 50, 250, 'T')", Order, ItemA, ItemB);
            // A bill took 4 pcs of line 1 and all 5 of line 2.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_ItemId, IT_Pcs) values (@p0, @p1, 1, @p2, 4), (@p0, @p1, 2, @p3, 5)", Bill, Order, ItemA, ItemB);
        }

        public void Dispose()
        {
            // ToList copies the matching forms first, because closing a form while enumerating
            // Application.OpenForms changes that collection.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmSalesOrderStatusReport).ToList())
                f.Close();
            // Only a report other than the one captured at construction is disposed, since
            // FormClosed may have left a fresh one in the slot.
            if (Program.frmZOrderStatusList != statusList && Program.frmZOrderStatusList != null)
                Program.frmZOrderStatusList.Dispose();
            Program.frmZOrderStatusList = statusList;
            if (menuRow != null) menuRow["M_Form"] = menuForm;
            Forget();
        }

        static void Forget()
        {
            // Rows that name others go first: bill lines, order lines, the order, item balances,
            // items and then the customer.
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", Bill);
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", Order);
            TestDb.Exec("delete from order_master where IM_Id = @p0", Order);
            TestDb.Exec("delete from items_balance where IB_AccId in (@p0, @p1)", ItemA, ItemB);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1, @p2)", ItemA, ItemB, Group);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Customer);
        }

        /// <summary>The company year and the customer picked, then Filter, as the screen's user does.</summary>
        static DataGridView Filter(frmSalesOrderStatusReport form, string qty)
        {
            var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
            period.FromDate = new DateTime(2024, 4, 1);
            period.ToDate = new DateTime(2025, 3, 31);
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
            cust.SelId = (int)Customer;
            cust.SelText = "OS15 Customer";
            FormsDriver.Get<ComboBox>(form, "cmbQty").Text = qty;
            // This Said call clears the messages of the earlier steps, so the check after
            // btnFilter_Click sees only what the filter said.
            FormsDriver.Said();
            FormsDriver.Click(form, "btnFilter_Click");
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
            return FormsDriver.Get<DataGridView>(form, "dataGridView1");
        }

        static string Row(DataGridView grid, int r)
        {
            // Each value that parses as a double is written back with ToString, so "10.000"
            // compares as "10"; text such as names passes through unchanged.
            return string.Join("|", new[] { "CustName", "ItemName", "IT_Pcs", "InvQty", "Pending", "IT_SubTotal" }
                .Select(c => Convert.ToString(grid[c, r].Value)).Select(v => { double d; return double.TryParse(v, out d) ? d.ToString() : v; }));
        }

        [Fact]
        public void Status_report_from_its_menu_row_lists_an_orders_invoiced_and_pending_pieces()
        {
            // M_Form now names this report and the slot is cleared, so a report found there after
            // the click must have come from the click.
            menuRow["M_Form"] = "frmSalesOrderStatusReport";
            Program.frmZOrderStatusList = null;
            var mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                Application.DoEvents();
                FormsDriver.Click(mdi, "mnuOrderChallanReport_Click");
                var form = Program.frmZOrderStatusList as frmSalesOrderStatusReport;
                Assert.True(form != null, FormsDriver.Said());
                FormsDriver.Click(form, "frmSalesOrderListZALDANO_Activated");
                var grid = Filter(form, "--All Qty--");
                Assert.Equal("1501", Convert.ToString(grid["IM_InvoiceNo", 0].Value));
                Assert.Equal("OS15 Customer|OS15 A|10|4|6|1000", Row(grid, 0));
                Assert.Equal("|OS15 B|5|5|0|250", Row(grid, 1));
                Assert.Equal("Total||15|9|6|1250", Row(grid, 2));
                Assert.Equal("20", Convert.ToDouble(grid["StockQty", 0].Value).ToString());
                // With only one order, the grand total on the last row repeats the order total.
                Assert.Equal("Grand Total||15|9|6|1250", Row(grid, grid.Rows.Count - 1));
            }
            finally
            {
                // The MDI children are closed before the parent is disposed, so the report's
                // FormClosed runs for each one.
                foreach (Form f in mdi.MdiChildren) f.Close();
                mdi.Dispose();
            }
        }

        [Fact]
        public void Pending_keeps_the_open_lines_and_complete_the_cleared_ones()
        {
            var form = new frmSalesOrderStatusReport();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmSalesOrderListZALDANO_Activated");
                var grid = Filter(form, "Pending Qty");
                // Pending keeps only A's open line and Complete keeps only B's cleared line, each
                // followed by its own total.
                Assert.Equal("OS15 Customer|OS15 A|10|4|6|1000", Row(grid, 0));
                Assert.Equal("Total||10|4|6|1000", Row(grid, 1));
                grid = Filter(form, "Complete Qty");
                Assert.Equal("OS15 Customer|OS15 B|5|5|0|250", Row(grid, 0));
                Assert.Equal("Total||5|5|0|250", Row(grid, 1));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Coming_back_to_the_report_keeps_the_choice_and_its_lines()
        {
            var form = new frmSalesOrderStatusReport();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmSalesOrderListZALDANO_Activated");
                var grid = Filter(form, "Pending Qty");
                // grid is the same control read before the second activation, so its row 0 shows
                // whether activation kept the filtered lines.
                FormsDriver.Click(form, "frmSalesOrderListZALDANO_Activated");
                Assert.Equal("Pending Qty", FormsDriver.Get<ComboBox>(form, "cmbQty").Text);
                Assert.Equal("OS15 Customer|OS15 A|10|4|6|1000", Row(grid, 0));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Print_with_preview_ticked_shows_the_report_rather_than_printing_it()
        {
            var form = new frmSalesOrderStatusReport();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmSalesOrderListZALDANO_Activated");
                Filter(form, "--All Qty--");
                FormsDriver.Get<CheckBox>(form, "chkPrintPreview").Checked = true;
                FormsDriver.Click(form, "btnPrint_Click");
                // Single throws if no viewer or more than one viewer is open, so exactly one
                // preview must appear.
                var viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Single();
                // The viewer is closed in its own finally block so a failed assertion does not
                // leave it open.
                try { Assert.NotEqual("T", viewer.DirectPrint); }
                finally { viewer.Close(); }
            }
            finally { form.Close(); }
        }
    }
}
