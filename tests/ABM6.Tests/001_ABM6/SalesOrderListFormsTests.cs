/*
 * A UI-level test that seeds a customer, its account detail and an item, enters a sales order on
 * the order screen and saves it, then works the order list reached from the main window's menu.
 * The list's grid is checked for the saved order, its Edit reopens the order, and the edited save
 * is checked against the database. Finally the list's delete removes the order and its lines. The
 * constructor and Dispose both run Cleanup, so rows or forms left by an earlier failed run are
 * removed before seeding and again afterwards.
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
    /// The sales order list frmSalesOrderList (menu Sales OrderList): it lists the orders that
    /// the sales order frmSalesOrderGSTNew saves (prefix "O"), its Edit opens that screen with
    /// the order and its line, and its Delete removes the order.
    /// </summary>
    public class SalesOrderListFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids used both for seeding and for every delete in Cleanup; the same values must
        /// appear in both places, or leftovers survive and later inserts collide.
        /// </summary>
        const long Customer = 987861, Item = 987865;
        const string OrderNo = "SO46-1";

        /// <summary>
        /// Runs once, before the first test instance of this class is constructed.
        /// </summary>
        static SalesOrderListFormsTests() { MessageBoxes.CloseAll(); }

        public SalesOrderListFormsTests()
        {
            FormsDriver.Open_Company();
            // Cleanup comes after the company is opened and before the inserts, so rows from an
            // interrupted earlier run are cleared first.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Order S46 Customer', 'A', 0, 'F')", Customer);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_AgentId1) values (@p0, 'Surat', '', 0)", Customer);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'Order S46 Item', 'I', 0, 0, 0, 0, 0, 0, 'F')", Item);
        }

        public void Dispose() { Cleanup(); }

        static void Cleanup()
        {
            // ToList takes a copy first, because closing a form changes Application.OpenForms
            // while it would otherwise still be enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmSalesOrderGSTNew || f is frmSalesOrderList || f is ABM_6.MDI.mdi1ABM6).ToList())
                f.Close();
            // Lines are deleted before their master, since this subquery finds them through
            // order_master; deleting the master first would leave them unreachable here.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Customer);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Customer);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            // The unit row is inserted by the test itself rather than the constructor, but it is
            // removed here with the rest.
            TestDb.Exec("delete from unit_master where UM_Id = 987866");
        }

        /// <summary>Saves through the screen's Set_DataObject and OrderDL.Save (the code
        /// btnSave_Click runs behind its licence check of the dates).</summary>
        static long Save(frmSalesOrderGSTNew form, string saveFlag)
        {
            FormsDriver.Call(form, "Set_DataObject");
            var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
            order.SaveFlag = saveFlag;
            // For Edit, the save targets the existing row by its IM_Id; a new order has no
            // condition.
            order.WhereCondition = saveFlag == "Edit" ? "IM_Id=" + order.Id__IM_Id : "";
            return new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order);
        }

        [Fact]
        public void Sales_order_is_listed_reopened_with_its_line_updated_and_deleted()
        {
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (987866, 'S46', 'Order S46 Pcs')");
            var entry = new frmSalesOrderGSTNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmSalesOrderGSTNew_Activated");
            var unit = FormsDriver.Get<ComboBox>(entry, "cmbUnit");
            // FindStringExact returns -1 when the unit text is absent, which would leave no unit
            // selected.
            unit.SelectedIndex = unit.FindStringExact("Order S46 Pcs");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
            cust.SelId = (int)Customer; cust.SelText = "Order S46 Customer";
            FormsDriver.Get<TextBox>(entry, "txtOrderNo").Text = OrderNo;
            FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = "C46";
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "Order S46 Item";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "100";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
            // The line goes in as btnAdd_Click adds it (its focus step after the add is issue 46 item 3).
            FormsDriver.Call(entry, "SetAddItemNew");
            // An empty Said() means no message was raised while the line was added.
            Assert.Equal("", FormsDriver.Said());
            // The value Save returns for a new order serves as the order id in every later query.
            long id = Save(entry, "New");
            Assert.True(id > 0, FormsDriver.Said());
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0", id)));
            entry.Close();

            // The list as the main window's Sales OrderList opens it (menu row mnuOrderList).
            var mdi = new ABM_6.MDI.mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            Program.frmZOrderSalesList = null;
            FormsDriver.Click(mdi, "mnuOrderList_Click");
            Application.DoEvents();
            var list = Assert.IsType<frmSalesOrderList>(Assert.Single(mdi.MdiChildren));
            // The period of the test company's year is past: the order is of today.
            FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = DateTime.Today.AddDays(-1);
            FormsDriver.Get<DateTimePicker>(list, "dtpTo").Value = DateTime.Today;
            list.Fill_InviceGridView();
            var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // The first row whose IM_OrderNo matches is taken; DefaultIfEmpty(-1) yields -1 when
            // none does, which the next assert reports with the row count.
            int row = Enumerable.Range(0, grid.Rows.Count).Where(i => Convert.ToString(grid["IM_OrderNo", i].Value) == OrderNo).DefaultIfEmpty(-1).First();
            Assert.True(row >= 0, FormsDriver.Said() + " rows " + grid.Rows.Count);
            Assert.Equal(id.ToString(), grid["IM_Id", row].Value.ToString());
            Assert.Equal("Order S46 Customer", grid["CustName", row].Value.ToString());

            // Edit opens the order screen with the order and its line.
            grid.CurrentCell = grid[2, row];
            FormsDriver.Click(list, "btnEdit_Click");
            Application.DoEvents();
            // Single means the order screen is now the main window's only child.
            var edit = Assert.IsType<frmSalesOrderGSTNew>(Assert.Single(mdi.MdiChildren));
            Assert.Equal("Edit", edit.SaveFlag);
            Assert.Equal(OrderNo, FormsDriver.Get<TextBox>(edit, "txtOrderNo").Text);
            var lines = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
            Assert.Equal(Item.ToString(), Convert.ToString(lines[4, 1].Value));
            Assert.Equal("2", FormsDriver.Get<TextBox>(edit, "txtP").Text);
            Assert.Equal("", FormsDriver.Said());

            // Saving the edit updates the same order, its line kept.
            FormsDriver.Get<TextBox>(edit, "txtNote1").Text = "edited S46";
            Assert.True(Save(edit, "Edit") > 1, FormsDriver.Said());
            edit.Close();
            // Count and note are joined into one string: "1|edited S46" shows one order with that
            // number carrying the new note, so the edit updated the row rather than adding one.
            var m = TestDb.Scalar("select concat(count(*), '|', max(IM_Note1)) from order_master where IM_OrderNo = @p0", OrderNo);
            Assert.Equal("1|edited S46", Convert.ToString(m));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item)));

            // Delete removes the order and its lines.
            FormsDriver.Click(mdi, "mnuOrderList_Click");
            Application.DoEvents();
            list = Assert.IsType<frmSalesOrderList>(Assert.Single(mdi.MdiChildren));
            // The id to delete is set directly on GvId instead of by choosing a grid row.
            list.GvId = id;
            list.DELETE_Function();
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_master where IM_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0", id)));
            // Disposing closes the main window; Dispose of the test then repeats Cleanup.
            mdi.Dispose();
        }
    }
}
