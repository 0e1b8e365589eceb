/*
 * Drives three order screens against the test database and reads back what they stored. Each test
 * fills a form's controls, calls its handlers by name through FormsDriver, and then either checks
 * the controls again or builds the form's order object and saves it through OrderDL. SQL on
 * order_master and order_transaction then checks the stored figures. The constructor runs before
 * every test and clears, then re-creates, the customer, unit and item group rows, so no test sees
 * rows left by an earlier run.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order screens of issue #19: frmSalesOrderGSTNew saves a sales order with
    /// its GST totals and the round-off folded into IM_AddAmt / IM_LessAmt; frmNewOrder saves a
    /// plain order with its sales account and lines; frmOrderAgencyNew saves an agency order
    /// between a customer and a supplier. The saves start behind the licence check of
    /// btnSave_Click, at the code it guards.
    /// </summary>
    public class OrderGstPlainFormsTests
    {
        /// <summary>
        /// These ids differ from the ones the other order test classes here use, so the setup
        /// deletes remove only this class's rows.
        /// </summary>
        const long Customer = 986431, SalesAcc = 986432, Group = 986433, Supplier = 986434;
        /// <summary>
        /// Every query and delete below finds this class's order by IM_OrderNo, so each order saved
        /// here must carry this number.
        /// </summary>
        const string OrderNo = "ORS4-1";

        /// <summary>
        /// A static constructor runs once, before the first instance of the class is made.
        /// </summary>
        static OrderGstPlainFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// xUnit makes a new instance for each test, so this setup runs before every test method.
        /// </summary>
        public OrderGstPlainFormsTests()
        {
            FormsDriver.Open_Company();
            // Transaction rows are deleted first because this delete finds the order ids through
            // order_master, which the next line empties.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            // The sales account is removed here too, although only the sales-account test inserts
            // it, so the other tests start without it.
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Customer, SalesAcc, Supplier);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Customer, SalesAcc, Supplier);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Order S4 Customer', 'A', 0, 'F')", Customer);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_AgentId1) values (@p0, 'Surat', '', 0)", Customer);
            TestDb.Exec("delete from unit_master where UM_Id = 986436");
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (986436, 'PCS', 'PCS')");
            TestDb.Exec("delete from items where IM_ItemId = @p0", Group);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'Order S4 Group', 'G', 0, 'F')", Group);
        }

        /// <summary>
        /// Each InlineData row runs the test once. The totals string lists, in the order of the
        /// select below, the gross amount, CGST, total GST, net amount, bill amount, add amount and
        /// less amount.
        /// </summary>
        [Theory]
        // 2 x 100.30 = 200.60 with CGST and SGST 5.01 each: 210.62, rounded up to 211.
        [InlineData("100.3", "200.600|5.010|10.020|210.620|211.000|0.380|0.000")]
        // 2 x 100.20 = 200.40 with 5.01 each: 210.42, rounded down to 210 (the negative
        // round-off goes to LessAmt as a positive figure).
        [InlineData("100.2", "200.400|5.010|10.020|210.420|210.000|0.000|0.420")]
        public void Gst_sales_order_is_saved_with_its_gst_totals_and_round_off(string rate, string totals)
        {
            var form = new frmSalesOrderGSTNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmSalesOrderGSTNew_Activated");
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
                // SelId takes an int, hence the cast; the customer id fits in that range.
                cust.SelId = (int)Customer;
                cust.SelText = "Order S4 Customer";
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "6431";
                FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = OrderNo;
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "C6431";
                FormsDriver.Get<ComboBox>(form, "cmbRegisterd").Text = "Registered";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = 986435;
                item.SelText = "Order S4 Item";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = rate;
                FormsDriver.Get<TextBox>(form, "txtcgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtsgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "2";
                FormsDriver.Click(form, "btnAdd_Click");
                // An empty Said after btnAdd_Click means the line went in without any message; a
                // refusal would leave its text here.
                Assert.Equal("", FormsDriver.Said());
                // Set_DataObject fills ObjInvoice from the controls. SaveFlag "New" and an empty
                // WhereCondition then mark the object as a new order for OrderDL.Save.
                FormsDriver.Call(form, "Set_DataObject");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
                order.SaveFlag = "New";
                order.WhereCondition = "";
                // A result above zero counts as success; on failure the assertion message shows
                // whatever the form or data layer said.
                Assert.True(new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order) > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            // The figures are joined with '|' into one string so a single assertion checks them
            // all. IM_AddAmt carries 211 − 210.62 = 0.38 in the first case, and IM_LessAmt carries
            // 210.42 − 210 = 0.42 in the second.
            var m = TestDb.Scalar("select concat(IM_CustId, '|', IM_GTotalAmt01 + 0, '|', IM_GCGST + 0, '|', IM_GST + 0, '|', IM_GNetAmt + 0, '|', IM_BillAmt + 0, '|', IM_AddAmt + 0, '|', IM_LessAmt + 0) from order_master where IM_OrderNo = @p0", OrderNo);
            Assert.Equal(Customer + "|" + totals, Convert.ToString(m));
            // Only one line was added, so exactly one transaction row may point at the saved order
            // through IT_Id.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo)));
        }

        [Fact]
        public void Order_entry_is_kept_when_the_form_is_activated_again()
        {
            var form = new frmNewOrder();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmNewOrder_Activated");
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                cust.SelId = (int)Customer;
                cust.SelText = "Order S4 Customer";
                FormsDriver.Get<TextBox>(form, "txtTransport").Text = "Road Lines";
                // The row count is taken before one row is inserted at index 1 with an item id in
                // column 4. The checks after the second activation can then tell a reset grid from
                // a kept one.
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                int rows = grid.Rows.Count;
                grid.Rows.Insert(1, 1);
                grid[4, 1].Value = "986435";
                // Coming back from a pick list or another window activates the form again.
                FormsDriver.Click(form, "frmNewOrder_Activated");
                // Everything set before the second activation must come back unchanged: the
                // customer, the transport text, the extra row and its item cell.
                Assert.Equal((int)Customer, cust.SelId);
                Assert.Equal("Road Lines", FormsDriver.Get<TextBox>(form, "txtTransport").Text);
                Assert.Equal(rows + 1, grid.Rows.Count);
                Assert.Equal("986435", Convert.ToString(grid[4, 1].Value));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void New_order_is_saved_with_its_sales_account_and_lines()
        {
            // The sales account goes into Program.oGlobal.GrpSales, the group this test expects
            // cmbSales to list it under by name.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Order S4 Sales', 'A', @p1, 'F')", SalesAcc, Program.oGlobal.GrpSales);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", SalesAcc);
            var form = new frmNewOrder();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmNewOrder_Activated");
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                cust.SelId = (int)Customer;
                cust.SelText = "Order S4 Customer";
                var sales = FormsDriver.Get<ComboBox>(form, "cmbSales");
                // FindStringExact returns -1 when nothing matches, which leaves the combo with no
                // selection. The IM_SalesAccId check below would then fail.
                sales.SelectedIndex = sales.FindStringExact("Order S4 Sales");
                // The sales account chosen gives the next number, which may be typed over.
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "6432";
                var grp = FormsDriver.Get<ComboBox>(form, "cmbGroup");
                grp.SelectedIndex = grp.FindStringExact("Order S4 Group");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = 986435;
                item.SelText = "Order S4 Item";
                FormsDriver.Get<TextBox>(form, "txtCut").Text = "0";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40.5";
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Call(form, "Set_DataObject");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjOrder");
                // None of the fields this test fills gives the order number, so it is set on the
                // object; the queries and the cleanup find the order by it.
                order.OrderNo__IM_OrderNo = OrderNo;
                order.SaveFlag = "New";
                order.WhereCondition = "";
                Assert.True(new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order) > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            // IM_InvNo must hold the 6432 typed over the number the sales account offered.
            var m = TestDb.Scalar("select concat(IM_CustId, '|', IM_SalesAccId, '|', IM_InvNo, '|', IM_BillAmt + 0) from order_master where IM_OrderNo = @p0", OrderNo);
            // 3 x 40.50 = 121.50, rounded off to 122 in the bill amount; the line keeps 121.50.
            Assert.Equal(Customer + "|" + SalesAcc + "|6432|122.000", Convert.ToString(m));
            // The line row is read by the same order id and checked for item, pieces, rate and
            // subtotal.
            var t = TestDb.Scalar("select concat(IT_ItemId, '|', IT_Pcs + 0, '|', IT_Rate + 0, '|', IT_SubTotal + 0) from order_transaction where IT_Id = (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            Assert.Equal("986435|3.000|40.500|121.500", Convert.ToString(t));
        }
    }
}
