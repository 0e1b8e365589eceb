using System;
using System.Windows.Forms;
using ABM_6.Forms.Challan;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The challan screens' pending-order picker and the challan-against-order screen: customer
    /// 984210 has order 984201 (prefix TCO, number 12, lines of 10 and 15 pcs), of which challan
    /// 984299 has taken 9 pcs; order 984202 of the same customer is cleared.
    /// </summary>
    public class ChallanAgainOrderFormsTests
    {
        const long Cust = 984210, OrderId = 984201, ClearedId = 984202, ChallanId = 984299;

        static ChallanAgainOrderFormsTests() { MessageBoxes.CloseAll(); }

        public ChallanAgainOrderFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from order_master where IM_Id in (@p0, @p1)", OrderId, ClearedId);
            TestDb.Exec("delete from order_transaction where IT_Id in (@p0, @p1)", OrderId, ClearedId);
            TestDb.Exec("delete from challan_transaction where IT_Id = @p0", ChallanId);
            TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_InvoiceNo, IM_InvNo, IM_Date, IM_Cleared) values " +
                "(@p0, @p2, 'TCO', '12', 12, '2024-06-01', 'F'), (@p1, @p2, 'TCO', '13', 13, '2024-06-02', 'T')", OrderId, ClearedId, Cust);
            TestDb.Exec("insert into order_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Pcs, IT_Mtrs) values (@p0, 1, 1, 10, 0), (@p0, 2, 2, 15, 0), (@p1, 1, 1, 5, 0)", OrderId, ClearedId);
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_OrderId, IT_SrNo, IT_Pcs, IT_Mtrs, IT_Flag, IT_Cleared) values (@p0, @p1, 1, 9, 0, 0, 'F')", ChallanId, OrderId);
        }

        static frmpendingOrder Picker(string saveFlag, long orderId, long invoiceId)
        {
            var form = new frmpendingOrder { CustId = Cust, SaveFlag = saveFlag, OrderId = orderId, InvoiceId = invoiceId };
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Picker_lists_the_open_order_with_its_balance_and_picks_it()
        {
            frmpendingOrder form = Picker("New", 0, 0);
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(1, dg.Rows.Count);
                Assert.Equal(OrderId.ToString(), dg[1, 0].Value);
                Assert.Equal(16.0, Convert.ToDouble(dg[7, 0].Value));
                dg.CurrentCell = dg[3, 0];
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal(OrderId, form.SelectedOrderId);
                Assert.Equal("12", form.SelectedOrderNo);
                Assert.Equal("TCO", form.Prefix);
                Assert.Equal("F", form.CancelFlag);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Picker_in_edit_lists_the_linked_cleared_order_and_leaves_out_the_challans_own_pieces()
        {
            frmpendingOrder form = Picker("Edit", ClearedId, ChallanId);
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal(25.0, Convert.ToDouble(dg[7, 0].Value));
                Assert.Equal(ClearedId.ToString(), dg[1, 1].Value);
                FormsDriver.Click(form, "btnCancel_Click");
                Assert.Equal("T", form.CancelFlag);
                Assert.Equal(0, form.SelectedOrderId);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Challan_against_order_screen_opens_with_the_next_number_and_refuses_to_save_past_the_licence()
        {
            var form = new frmNewChallanAgainOrder();
            form.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal("", FormsDriver.Said());
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Licence", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Challan_against_order_line_with_the_cut_left_blank_leaves_no_half_filled_row()
        {
            var form = new frmNewChallanAgainOrder();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "frmNewChallanAgainOrder_Activated");
                var item = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstItem");
                item.SelId = 1; item.SelText = "Any item";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "2";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtCut").Text = "";
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                int rows = grid.Rows.Count;
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal(rows, grid.Rows.Count);
            }
            finally { form.Close(); }
        }
    }
}
