/*
 * Seeds one open order for customer 984210 and checks how the TALMERA pending-order picker shows
 * it by metres and hands it back. The order has two lines, and a challan line draws 2 metres
 * against it. The picker is given the customer and the prefix, and its grid is read straight after
 * Show. The test then selects the order's row, clicks OK and checks the three values the form
 * exposes for the chosen order.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The pending order picker by metres (TALMERA): customer 984210 has order 984201 (prefix TMO,
    /// lines of 2.5 and 4 metres) of which a challan has taken 2 metres.
    /// </summary>
    public class WelladorPendingOrderMtrsTests
    {
        const long Cust = 984210, OrderId = 984201;

        [Fact]
        public void Pending_order_is_listed_with_its_metres_balance_and_picked()
        {
            FormsDriver.Open_Company();
            // Removing the order, its lines and the challan lines pointing at it lets the test be
            // rerun on the same ids.
            TestDb.Exec("delete from order_master where IM_Id = @p0", OrderId);
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", OrderId);
            TestDb.Exec("delete from challan_transaction where IT_OrderId = @p0", OrderId);
            TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_OrderNo, IM_Date, IM_Cleared) " +
                "values (@p0, @p1, 'TMO', '/24', '8', 'PO-66', '2024-06-01', 'F')", OrderId, Cust);
            // Two lines of 2.5 and 4 metres make the ordered total of 6.5 that column 5 must show.
            TestDb.Exec("insert into order_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Mtrs) values (@p0, 1, 1, 2.5), (@p0, 2, 2, 4)", OrderId);
            // The challan line refers to the order through IT_OrderId and takes 2 metres, so the
            // balance is 6.5 - 2 = 4.5.
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Mtrs) values (984299, @p0, 1, 2)", OrderId);

            // The grid is asserted right after Show, so the picker fills it during showing from
            // CustId and Type.
            var form = new frmPendingOrderMtrsTALMERA { CustId = Cust, Type = "TMO" };
            form.Show();
            Application.DoEvents();
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(OrderId.ToString(), dg[1, 0].Value);
                // The displayed number joins the prefix, a dash, the invoice number and the
                // suffix: TMO + "-" + 8 + /24.
                Assert.Equal("TMO-8/24", dg[2, 0].Value);
                Assert.Equal(6.5, Convert.ToDouble(dg[5, 0].Value));
                Assert.Equal(2.0, Convert.ToDouble(dg[6, 0].Value));
                Assert.Equal(4.5, Convert.ToDouble(dg[7, 0].Value));
                // Putting the current cell on row 0 is what selects the order that OK hands back.
                dg.CurrentCell = dg[2, 0];
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal(OrderId, form.SelectedOrderId);
                // SelectedOrderNo comes from IM_OrderNo, while selectOANo is the composed display
                // number.
                Assert.Equal("PO-66", form.SelectedOrderNo);
                Assert.Equal("TMO-8/24", form.selectOANo);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }
    }
}
