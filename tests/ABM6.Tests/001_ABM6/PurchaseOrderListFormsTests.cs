/*
 * Tests the GST purchase order entry screen and the purchase order list opened from the main
 * window menu. The constructor seeds a supplier and an item with ids in the 9877xx range; Cleanup
 * closes any of these windows still open and deletes the order by its number, along with the
 * seeded rows. Entry_With_Line builds an entry screen holding one line of 2 pieces at 100, and
 * Save writes through Set_DataObject and OrderDL.Save. The last test follows a single order
 * through a new save, the list, Edit, a second save and Delete, and checks the tables after each
 * step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The purchase order list frmPurchaseOrderList (menu Purchase Order List): it lists the
    /// orders that the GST purchase order frmPurchaseOrderGSTNew saves, its Edit opens that
    /// screen with the order and its lines, and its Delete removes the order.
    /// </summary>
    public class PurchaseOrderListFormsTests : IDisposable
    {
        /// <summary>
        /// The unit 987766 and the second item 987767 appear as literals in Cleanup and in the
        /// tests that insert them.
        /// </summary>
        const long Supplier = 987761, Item = 987765;
        /// <summary>
        /// The test order is found and deleted by this number, since its id is known only after the
        /// save.
        /// </summary>
        const string OrderNo = "PO47-1";

        static PurchaseOrderListFormsTests() { MessageBoxes.CloseAll(); }

        public PurchaseOrderListFormsTests()
        {
            FormsDriver.Open_Company();
            // Clears anything a stopped test left behind before the supplier and item are inserted
            // again.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Order P47 Supplier', 'A', 0, 'F')", Supplier);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_AgentId1) values (@p0, 'Surat', '', 0)", Supplier);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'Order P47 Item', 'I', 0, 0, 0, 0, 0, 0, 'F')", Item);
        }

        public void Dispose() { Cleanup(); }

        static void Cleanup()
        {
            // ToList copies the matching forms first, because closing a form removes it from
            // Application.OpenForms while the loop would still be walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmPurchaseOrderGSTNew || f is frmPurchaseOrderList || f is ABM_6.MDI.mdi1ABM6).ToList())
                f.Close();
            // The lines are deleted through their order before the order itself, since the
            // subquery needs the master row.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Supplier);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Supplier);
            // The second item is inserted by only one test but is always deleted here.
            TestDb.Exec("delete from items where IM_ItemId in (@p0, 987767)", Item);
            // Each test inserts the unit afresh, so it must be gone before the next test starts.
            TestDb.Exec("delete from unit_master where UM_Id = 987766");
        }

        /// <summary>An order screen with the test unit picked and one line of 2 pcs at 100 added.</summary>
        static frmPurchaseOrderGSTNew Entry_With_Line()
        {
            // The unit is inserted here, so a test that calls this method must not insert it
            // again.
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (987766, 'P47', 'Order P47 Pcs')");
            var entry = new frmPurchaseOrderGSTNew();
            entry.Show();
            Application.DoEvents();
            // The Activated handler loads the unit list that the next lines search.
            FormsDriver.Click(entry, "frmPurchaseOrderGSTNew_Activated");
            var unit = FormsDriver.Get<ComboBox>(entry, "cmbUnit");
            // FindStringExact returns -1 when the unit is not listed, and that leaves no unit
            // selected.
            unit.SelectedIndex = unit.FindStringExact("Order P47 Pcs");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
            cust.SelId = (int)Supplier; cust.SelText = "Order P47 Supplier";
            // The supplier's change handler is run by name once the selection is set.
            FormsDriver.Call(entry, "alstcustomerNew_SelIndexChanged");
            FormsDriver.Get<TextBox>(entry, "txtOrderNo").Text = OrderNo;
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "Order P47 Item";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "100";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
            // An empty Said afterwards means Add raised no message.
            FormsDriver.Click(entry, "btnAdd_Click");
            Assert.Equal("", FormsDriver.Said());
            return entry;
        }

        [Fact]
        public void Entered_order_is_kept_when_the_screen_is_activated_again()
        {
            var entry = Entry_With_Line();
            // Back from another window: the screen is activated again.
            FormsDriver.Click(entry, "frmPurchaseOrderGSTNew_Activated");
            Assert.Equal(OrderNo, FormsDriver.Get<TextBox>(entry, "txtOrderNo").Text);
            // Column 4 of grid row 1 holds the item id of the added line.
            Assert.Equal(Item.ToString(), Convert.ToString(FormsDriver.Get<DataGridView>(entry, "dataGridView1")[4, 1].Value));
            // txtP shows the total pieces, 2.
            Assert.Equal("2", FormsDriver.Get<TextBox>(entry, "txtP").Text);
            Assert.Equal("", FormsDriver.Said());
        }

        [Fact]
        public void Line_is_added_after_the_supplier_is_picked_again_during_a_line_edit()
        {
            // Gives the supplier a GST state code and type before the screen picks it up.
            TestDb.Exec("update account_detail set AD_GStateCode = '24', AD_GSTType = 'Registered' where AD_AccId = @p0", Supplier);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (987767, 'Order P47 Item 2', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            var entry = Entry_With_Line();
            var lines = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
            // The line is taken back into the entry boxes for editing, then the supplier is picked again.
            lines.CurrentCell = lines.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            FormsDriver.Call(entry, "Fill_Controls_From_GridView");
            // Flag "E" shows the screen is now editing a line.
            Assert.Equal("E", entry.Flag);
            FormsDriver.Call(entry, "alstcustomerNew_SelIndexChanged");
            Assert.Equal("", FormsDriver.Said());
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = 987767; item.SelText = "Order P47 Item 2";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "50";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "3";
            // Adding the second item after the supplier is picked again in the middle of the edit.
            FormsDriver.Click(entry, "btnAdd_Click");
            Assert.Equal("", FormsDriver.Said());
            Assert.Equal(Item.ToString(), Convert.ToString(lines[4, 1].Value));
            // The first line stays in row 1 and the new item lands in row 2; the pieces total 2 +
            // 3 = 5.
            Assert.Equal("987767", Convert.ToString(lines[4, 2].Value));
            Assert.Equal("5", FormsDriver.Get<TextBox>(entry, "txtP").Text);
        }

        /// <summary>Saves through the screen's Set_DataObject and OrderDL.Save (the code
        /// btnSave_Click runs behind its licence check of the dates).</summary>
        static long Save(frmPurchaseOrderGSTNew form, string saveFlag)
        {
            FormsDriver.Call(form, "Set_DataObject");
            var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
            order.SaveFlag = saveFlag;
            // An edit save targets its own row; an order with id 42 would give "IM_Id=42".
            order.WhereCondition = saveFlag == "Edit" ? "IM_Id=" + order.Id__IM_Id : "";
            // Returns the id from OrderDL.Save, which the callers check.
            return new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order);
        }

        [Fact]
        public void Purchase_order_is_listed_reopened_with_its_line_updated_and_deleted()
        {
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (987766, 'P47', 'Order P47 Pcs')");
            var entry = new frmPurchaseOrderGSTNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmPurchaseOrderGSTNew_Activated");
            var unit = FormsDriver.Get<ComboBox>(entry, "cmbUnit");
            unit.SelectedIndex = unit.FindStringExact("Order P47 Pcs");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
            cust.SelId = (int)Supplier; cust.SelText = "Order P47 Supplier";
            FormsDriver.Get<TextBox>(entry, "txtOrderNo").Text = OrderNo;
            FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = "S47";
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "Order P47 Item";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "100";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
            FormsDriver.Click(entry, "btnAdd_Click");
            Assert.Equal("", FormsDriver.Said());
            // A new save; the id it returns is used by every later check.
            long id = Save(entry, "New");
            Assert.True(id > 0, FormsDriver.Said());
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0", id)));
            // The entry is closed, so the MDI window below begins with no children.
            entry.Close();

            // The list as the main window's Purchase Order List opens it (menu row mnuPurchaseOrderList).
            var mdi = new ABM_6.MDI.mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            // Clears the list slot on Program before the menu click, so the click builds a fresh
            // list.
            Program.frmZOrderPurchaseList = null;
            FormsDriver.Click(mdi, "mnuPurchaseOrderList_Click");
            Application.DoEvents();
            // Exactly one MDI child, the list, is expected.
            var list = Assert.IsType<frmPurchaseOrderList>(Assert.Single(mdi.MdiChildren));
            // The period of the test company's year is past: the order is of today.
            FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = DateTime.Today.AddDays(-1);
            // A range from yesterday to today takes in the order saved today.
            FormsDriver.Get<DateTimePicker>(list, "dtpTo").Value = DateTime.Today;
            FormsDriver.Click(list, "btnShow_Click");
            var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // Row index of the test order, or -1 when no row has its number.
            int row = Enumerable.Range(0, grid.Rows.Count).Where(i => Convert.ToString(grid["IM_OrderNo", i].Value) == OrderNo).DefaultIfEmpty(-1).First();
            Assert.True(row >= 0, FormsDriver.Said() + " rows " + grid.Rows.Count);
            Assert.Equal(id.ToString(), grid["IM_Id", row].Value.ToString());
            Assert.Equal("Order P47 Supplier", grid["CustName", row].Value.ToString());

            // Edit opens the order screen with the order and its line.
            grid.CurrentCell = grid[2, row];
            // Edit opens the order whose row is current.
            FormsDriver.Click(list, "btnEdit_Click");
            Application.DoEvents();
            // Still a single child: the entry screen has taken the list's place.
            var edit = Assert.IsType<frmPurchaseOrderGSTNew>(Assert.Single(mdi.MdiChildren));
            Assert.Equal("Edit", edit.SaveFlag);
            Assert.Equal(OrderNo, FormsDriver.Get<TextBox>(edit, "txtOrderNo").Text);
            var lines = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
            Assert.Equal(Item.ToString(), Convert.ToString(lines[4, 1].Value));
            Assert.Equal("2", FormsDriver.Get<TextBox>(edit, "txtP").Text);
            Assert.Equal("", FormsDriver.Said());

            // Saving the edit updates the same order, its line kept.
            FormsDriver.Get<TextBox>(edit, "txtNote1").Text = "edited P47";
            // The Edit save must return an id greater than 1.
            Assert.True(Save(edit, "Edit") > 1, FormsDriver.Said());
            edit.Close();
            // A count of 1 together with the new note shows the save updated the order and did not
            // add another.
            var m = TestDb.Scalar("select concat(count(*), '|', max(IM_Note1)) from order_master where IM_OrderNo = @p0", OrderNo);
            Assert.Equal("1|edited P47", Convert.ToString(m));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item)));

            // Delete removes the order and its lines.
            FormsDriver.Click(mdi, "mnuPurchaseOrderList_Click");
            Application.DoEvents();
            list = Assert.IsType<frmPurchaseOrderList>(Assert.Single(mdi.MdiChildren));
            // The order id is put in GvId directly, so DELETE_Function works on it without a row
            // being picked.
            list.GvId = id;
            list.DELETE_Function();
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_master where IM_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0", id)));
            // Disposing the MDI window takes its child list with it.
            mdi.Dispose();
        }
    }
}
