/*
 * Sets up one open sales order with two lines and one challan line drawn from it. The test then
 * opens the pending-order picker for that customer and prefix and checks the grid's balances and
 * what OK hands back. The constructor rewrites these rows before every test, so each test starts
 * from the same balances, and Open shows a fresh picker each time.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The pending sales order picker that the challan screens open: customer 984110 has order
    /// 984101 (prefix TSO, lines of 10 and 15 pcs) of which a challan has taken 9 pcs.
    /// </summary>
    public class OrderPendingListTests
    {
        const long Cust = 984110, OrderId = 984101;

        public OrderPendingListTests()
        {
            FormsDriver.Open_Company();
            // Deleting by these fixed ids clears any rows an earlier run left, so the inserts
            // below cannot hit duplicates.
            TestDb.Exec("delete from order_master where IM_Id = @p0", OrderId);
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", OrderId);
            TestDb.Exec("delete from challan_transaction where IT_OrderId = @p0", OrderId);
            TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_OrderNo, IM_Date, IM_Cleared) " +
                "values (@p0, @p1, 'TSO', '/24', '7', 'PO-55', '2024-06-01', 'F')", OrderId, Cust);
            TestDb.Exec("insert into order_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Pcs, IT_Mtrs) values (@p0, 1, 1, 10, 2.5), (@p0, 2, 2, 15, 4)", OrderId);
            // The challan line's IT_OrderId ties it to the order, and its 9 pcs count against the
            // order's balance in the grid.
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Pcs, IT_Mtrs, IT_Flag) values (984199, @p0, 1, 9, 0, 0)", OrderId);
        }

        static frmPendingSalesOrderList Open()
        {
            // CustId and Type are set before Show because the grid is read straight after Show,
            // with no other call to fill it.
            var form = new frmPendingSalesOrderList { CustId = Cust, Type = "TSO" };
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Pending_order_is_listed_with_its_balance_and_picked()
        {
            frmPendingSalesOrderList form = Open();
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(OrderId.ToString(), dg[1, 0].Value);
                Assert.Equal("TSO-7/24", dg[2, 0].Value);
                // Column 7 holds the pending pieces, 10 + 15 − 9 = 16. Column 9 holds the metres,
                // 2.5 + 4 = 6.5, unchanged because the challan took 0 metres.
                Assert.Equal(16.0, Convert.ToDouble(dg[7, 0].Value));
                Assert.Equal(6.5, Convert.ToDouble(dg[9, 0].Value));
                // Picking a cell on row 0 chooses that order. OK must hand back its id and its
                // IM_OrderNo PO-55, not the TSO-7/24 shown in the grid.
                dg.CurrentCell = dg[2, 0];
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal(OrderId, form.SelectedOrderId);
                Assert.Equal("PO-55", form.SelectedOrderNo);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Picking_the_total_line_picks_nothing()
        {
            frmPendingSalesOrderList form = Open();
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The last row is the total line; OK on it must leave the id at 0 and the order
                // number empty.
                dg.CurrentCell = dg[2, dg.Rows.Count - 1];
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal(0, form.SelectedOrderId);
                Assert.Equal("", form.SelectedOrderNo);
            }
            finally { form.Close(); }
        }
    }
}
