/*
 * Drives the agency order form and the pending-order picker against a live test database through
 * reflection helpers, then checks the rows and grid cells they produce. xUnit builds a new
 * instance for each test, so the constructor seeds accounts, a unit, an HSN code and an item group
 * with its item before every test, and Dispose removes them again. Agency tests fill the form's
 * controls, run its handlers in the order a user would trigger them, and read back order_master
 * and order_transaction. Picker tests insert orders and deliveries directly, then check the
 * per-size balances the picker hands back.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order screens of issue #19: frmOrderAgencyNew saves an agency
    /// order between a customer and a supplier (behind the licence check of btnSave_Click, at the
    /// code it guards) and loads it back for editing; frmPendingOrderZENVATEC picks the pending
    /// lines of an order per size through its line grid (AMI.ini PendingSalesOrderTransactionList).
    /// </summary>
    public class OrderAgencyFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids keep the seeded rows apart from other data. They are long so they can be
        /// passed straight as SQL parameters, and they are cast to int wherever a grid's SelId
        /// needs one.
        /// </summary>
        const long Customer = 986531, Supplier = 986534, Group = 986533, Item = 986535, Debtors = 986530, Agent = 986537, Transport = 986538, ZenOrder = 986541;
        /// <summary>
        /// The pending-order tests reuse this order number for the order they insert. Cleanup by
        /// order number therefore removes that order and its lines as well.
        /// </summary>
        const string OrderNo = "OCS5-1";

        /// <summary>
        /// Runs once per test class, before the first instance is built.
        /// </summary>
        static OrderAgencyFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// Cleanup runs before seeding as well as in Dispose, so rows left by a test that aborted
        /// do not break the inserts below.
        /// </summary>
        public OrderAgencyFormsTests()
        {
            FormsDriver.Open_Company();
            // Lines must go before their master: the subquery finds them through the master's
            // IM_Id, and once the master is deleted it matches nothing.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            // This delivery row is inserted by a picker test; a leftover copy would shift that
            // test's balances.
            TestDb.Exec("delete from invoice_transaction where IT_Id = 986542");
            // Details are removed before their account_master rows, mirroring the insert order in
            // Account.
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Customer, Supplier, Agent, Transport);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Customer, Supplier, Agent, Transport, Debtors);
            // The group row goes in first because every account seeded by Account points its
            // AM_GrpNo at it.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, 'Order S5 Debtors', 'G', 0, 0, 0, 0, 0, 'F')", Debtors);
            // account 0 ("-") stands for "no haste / second customer"
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Agent and Transport are created first because each account below, themselves
            // included, names them as its agent and transport.
            Account(Agent, "Order S5 Agent", "Surat", Agent, Transport);
            Account(Transport, "Order S5 Transport", "Surat", Agent, Transport);
            Account(Customer, "Order S5 Customer", "Surat", Agent, Transport);
            Account(Supplier, "Order S5 Supplier", "Mumbai", Agent, Transport);
            TestDb.Exec("delete from unit_master where UM_Id = 986536");
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (986536, 'S5PCS', 'Order S5 Pcs')");
            // Group and item are deleted separately, item after group, before the group is
            // inserted again and the item points its IM_GrpNo at it.
            TestDb.Exec("delete from items where IM_ItemId = @p0", Group);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'Order S5 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            TestDb.Exec("delete from g_hsn_master where HM_Id = 986539");
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (986539, '5208')");
            // The IM_GrpNo parameter is the Group id, which places the item under the group the
            // tests later pick in cmbGroup.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_UnitId, IM_HSNId, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'Order S5 Item', 'I', @p1, 986536, 986539, 0, 0, 0, 0, 0, 'F')", Item, Group);
        }

        /// <summary>
        /// Removes everything the constructor and the tests seed; account 0 is left in place
        /// because the constructor only adds it when missing.
        /// </summary>
        public void Dispose()
        {
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from invoice_transaction where IT_Id = 986542");
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Customer, Supplier, Agent, Transport);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Customer, Supplier, Agent, Transport, Debtors);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
            TestDb.Exec("delete from unit_master where UM_Id = 986536");
            TestDb.Exec("delete from g_hsn_master where HM_Id = 986539");
            // The colour row comes from the picker tests, not the constructor.
            TestDb.Exec("delete from color_master where CM_Id = 986543");
        }

        /// <summary>
        /// Seeds one account under the Debtors group plus its detail row. The printing address
        /// becomes city + " Road", so Surat gives "Surat Road", the text checked later as
        /// IM_CustAdd.
        /// </summary>
        static void Account(long id, string name, string city, long agent, long transport)
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, @p1, 'A', @p2, 0, 0, 0, 0, 'F')", id, name, Debtors);
            // Only the city, printing address, first agent and transport vary. Every other numeric
            // field is 0 and every check flag is 'F'.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_PrintingAddress, AD_UserId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, AD_CreditLimit, AD_Discount, AD_Distance, AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_CommRate, AD_TDSPer, AD_TaxPer, AD_InvTypeId, AD_Tax1AccId, AD_TaxTypeId) values (@p0, @p1, 'Road', @p2, 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, @p3, 0, 0, 0, 0, @p4, 0, 0, 0, 0, 0, 0)", id, city, city + " Road", agent, transport);
        }

        [Fact]
        public void Agency_order_is_saved_between_customer_and_supplier()
        {
            // Saves through Set_DataObject and OrderDL.Save directly, then reloads the saved order
            // in a second form set to "Edit".
            var form = new frmOrderAgencyNew();
            try
            {
                form.Show();
                Application.DoEvents();
                // The Activated handler runs before any control is set, so whatever it loads into
                // the combos and lists is in place first.
                FormsDriver.Click(form, "frmOrderAgencyNew_Activated");
                // Both the party list and the customer list get the same account. The supplier
                // pair below is set the same way.
                foreach (var n in new[] { "alstCustParty", "alstCustomer1" })
                {
                    var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, n);
                    g.SelId = (int)Customer; g.SelText = "Order S5 Customer";
                }
                foreach (var n in new[] { "alstSupplierParty", "alstSupplier1" })
                {
                    var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, n);
                    g.SelId = (int)Supplier; g.SelText = "Order S5 Supplier";
                }
                var grp = FormsDriver.Get<ComboBox>(form, "cmbGroup");
                grp.SelectedIndex = grp.FindStringExact("Order S5 Group");
                var unit = FormsDriver.Get<ComboBox>(form, "cmbUnit");
                unit.SelectedIndex = unit.FindStringExact("Order S5 Pcs");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item;
                item.SelText = "Order S5 Item";
                // 12.5 × 40 = 500, the line subtotal and bill amount checked after saving.
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = OrderNo;
                // Adding the line before Set_DataObject puts it into the grid that the data object
                // is built from.
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Call(form, "Set_DataObject");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
                // Save reads SaveFlag and WhereCondition; "New" with an empty condition inserts a
                // new order.
                order.SaveFlag = "New";
                order.WhereCondition = "";
                // The text from FormsDriver.Said() becomes the assertion message, so a failed save
                // shows any message the form raised.
                Assert.True(new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order) > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            // One concatenated string compares eight columns at once; "+ 0" makes the numeric
            // columns print as numbers inside concat.
            var m = TestDb.Scalar("select concat(IM_CPartyId, '|', IM_CustId, '|', IM_SPartyId, '|', IM_SuppId, '|', IM_AgentId, '|', IM_BillAmt + 0, '|', IM_CustAdd, '|', IM_SuppAdd) from order_master where IM_OrderNo = @p0", OrderNo);
            // The agent is Agent because every seeded account names Agent as AD_AgentId1. The
            // addresses are the printing addresses seeded by Account.
            Assert.Equal(Customer + "|" + Customer + "|" + Supplier + "|" + Supplier + "|" + Agent + "|500.000|Surat Road|Mumbai Road", Convert.ToString(m));
            var t = TestDb.Scalar("select concat(IT_ItemId, '|', IT_UnitId, '|', IT_Pcs + 0, '|', IT_Rate + 0, '|', IT_SubTotal + 0, '|', IT_Flag + 0) from order_transaction where IT_Id = (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            // Expect pieces 12.5 with rate 40 and subtotal 500, each printed with three decimals,
            // and flag 1.
            Assert.Equal(Item + "|986536|12.500|40.000|500.000|1", Convert.ToString(t));

            // The saved order opens again for editing with its parties, line and total.
            var edit = new frmOrderAgencyNew { SaveFlag = "Edit" };
            try
            {
                edit.Show();
                Application.DoEvents();
                FormsDriver.Click(edit, "frmOrderAgencyNew_Activated");
                // The order is reloaded by its IM_Id, looked up by order number because the save
                // chose the id.
                FormsDriver.Call(edit, "Fill_ControlsWithData", Convert.ToInt64(TestDb.Scalar("select IM_Id from order_master where IM_OrderNo = @p0", OrderNo)));
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal((int)Supplier, FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstSupplier1").SelId);
                var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                // The first line lands in grid row 1, not row 0, and column 4 holds its item id.
                // The next test reads the same cell.
                Assert.Equal(Item.ToString(), Convert.ToString(grid[4, 1].Value));
                Assert.Equal(500.0, Convert.ToDouble(FormsDriver.Get<TextBox>(edit, "txtTotal").Text));
            }
            finally { if (!edit.IsDisposed) edit.Close(); }
        }

        [Fact]
        public void Agency_order_line_is_loaded_with_its_metres()
        {
            // Only the line row is inserted, with no order_master, so Fillgv is tested alone.
            const long Stored = 986545;
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", Stored);
            // IT_Mtrs 7.5 differs from pcs 3, so the check on column 29 shows metres, not pieces,
            // were loaded.
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_UnitId, IT_Pcs, IT_Cut, IT_Mtrs, IT_InvQty, IT_StockQty, IT_Rate, IT_SubTotal, IT_RefId, IT_OrderId, IT_Flag) " +
                "values (@p0, 1, @p1, 986536, 3, 0, 7.5, 3, 3, 40, 120, 0, 0, 1)", Stored, Item);
            var form = new frmOrderAgencyNew { SaveFlag = "Edit" };
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderAgencyNew_Activated");
                FormsDriver.Said();
                // Fillgv loads the lines whose IT_Id equals the given id into dataGridView1.
                form.Fillgv(Stored);
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(Item.ToString(), Convert.ToString(grid[4, 1].Value));
                // Column 29 is where the line's metres appear; the expected text is "7.5".
                Assert.Equal("7.5", Convert.ToString(grid[29, 1].Value));
            }
            finally
            {
                if (!form.IsDisposed) form.Close();
                TestDb.Exec("delete from order_transaction where IT_Id = @p0", Stored);
            }
        }

        [Fact]
        public void Agency_order_total_drops_a_deleted_line()
        {
            // Adds one 500 line, then deletes it the way a user would, and checks the total falls
            // back to 0.
            var form = new frmOrderAgencyNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderAgencyNew_Activated");
                var grp = FormsDriver.Get<ComboBox>(form, "cmbGroup");
                grp.SelectedIndex = grp.FindStringExact("Order S5 Group");
                var unit = FormsDriver.Get<ComboBox>(form, "cmbUnit");
                unit.SelectedIndex = unit.FindStringExact("Order S5 Pcs");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item;
                item.SelText = "Order S5 Item";
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                FormsDriver.Click(form, "btnAdd_Click");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Column 35 of the last row is read as the running total; with one line of 12.5 ×
                // 40 it shows 500.
                Assert.Equal(500.0, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                FormsDriver.Said();
                // The user deletes the line and answers Yes.
                grid.CurrentCell = grid[5, 1];
                // The row object is kept so the same instance is passed to both events and removed
                // from the grid.
                DataGridViewRow row = grid.Rows[1];
                MessageBoxes.Answer = DialogResult.Yes;
                // The answer is set to Yes only for this handler, and the finally resets it to
                // None so no later prompt is answered by default.
                try { FormsDriver.Call(form, "dataGridView1_UserDeletingRow", grid, new DataGridViewRowCancelEventArgs(row)); }
                finally { MessageBoxes.Answer = DialogResult.None; }
                // Calling the Deleting handler, removing the row, then calling the Deleted handler
                // repeats the order WinForms raises them when a user deletes a row.
                grid.Rows.Remove(row);
                FormsDriver.Call(form, "dataGridView1_UserDeletedRow", grid, new DataGridViewRowEventArgs(row));
                // With the only line gone the total cell reads 0.
                Assert.Equal(0.0, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Agency_order_with_no_line_reads_its_totals_without_error()
        {
            // Only a customer is chosen and no line is added, so Set_DataObject builds its totals
            // from an empty grid.
            var form = new frmOrderAgencyNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderAgencyNew_Activated");
                FormsDriver.Said();
                var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustParty");
                g.SelId = (int)Customer; g.SelText = "Order S5 Customer";
                FormsDriver.Call(form, "Set_DataObject");
                Assert.Equal("", FormsDriver.Said());
                // With no lines the bill amount stays at 0.
                Assert.Equal(0.0, FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice").BillAmt__IM_BillAmt);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Agency_order_without_customer_is_refused()
        {
            // No party is chosen, so Set_DataObject stops at its customer check.
            var form = new frmOrderAgencyNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderAgencyNew_Activated");
                FormsDriver.Call(form, "Set_DataObject");
                Assert.Equal("Please Select Customer", FormsDriver.Said());
                // The refusal leaves the item detail list empty, so no line is carried into the
                // object.
                Assert.Empty(FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice").InvoiceItemDetail);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Zenvatec_pending_order_lines_are_picked_with_their_balance_per_size()
        {
            TestDb.Exec("delete from color_master where CM_Id = 986543");
            TestDb.Exec("insert into color_master (CM_Id, CM_ColorName, CM_ColorCode) values (986543, 'Order S5 Red', 'RD')");
            // The order gets prefix 'ZSO', the same text as the picker's Type, with IM_Cleared
            // 'F'. Its IM_OrderNo is OrderNo, so the shared cleanup deletes it.
            TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_OrderNo, IM_Date, IM_Cleared, IM_Note3) values (@p0, @p1, 'ZSO', '/24', '41', @p2, '2024-06-01', 'F', 'F')", ZenOrder, Customer, OrderNo);
            // The order line has 12 M and 8 L, 20 pcs in all, at rate 250 with a subtotal of 5000,
            // in colour 986543.
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_ItemId1, IT_ColorIds, IT_M, IT_L, IT_Pcs, IT_Cut, IT_Rate, IT_RateType, IT_SubTotal, IT_Extra4, IT_Cleared, IT_ManualCLeared) values (@p0, 1, @p1, 0, 986543, 12, 8, 20, 0, 250, 'P', 5000, '', 'F', 'F')", ZenOrder, Item);
            // An invoice line of 5 pcs, all M, delivered against order line 1 (IT_Flag = its SrNo).
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_ItemId1, IT_Flag, IT_M, IT_Pcs) values (986542, @p0, @p1, 0, 1, 5, 5)", ZenOrder, Item);
            // The picker fills dataGridView1 with the customer's orders when it is shown.
            var form = new frmPendingOrderZENVATEC { CustId = Customer, Type = "ZSO" };
            try
            {
                form.Show();
                Application.DoEvents();
                var orders = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Column 1 of the order grid holds the order id as text.
                Assert.Equal(ZenOrder.ToString(), orders[1, 0].Value);
                orders.CurrentCell = orders[2, 0];
                // Double-clicking with column 2 current loads that order's lines into
                // dataGridView2.
                FormsDriver.Click(form, "dataGridView1_DoubleClick");
                var lines = FormsDriver.Get<DataGridView>(form, "dataGridView2");
                // Column 0 of the line grid is the tick box that marks a line for picking.
                lines[0, 0].Value = true;
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal("", FormsDriver.Said());
                var t = Assert.Single(form.lsttransaction);
                // The delivery of 5 M is taken off M (12 − 5 = 7) while L stays at 8. Pcs stays at
                // 20 and InvQty is 5, so Pending is 20 − 5 = 15. The colour code and id are read
                // back from color_master.
                Assert.Equal(new object[] { (int)Item, 7.0, 8.0, 20.0, 5.0, 15.0, 250.0, 5000.0, "RD", "986543" },
                    new object[] { t.ItemId__IT_ItemId, t.M__IT_M, t.L__IT_L, t.Pcs__IT_Pcs, t.InvQty__IT_InvQty, t.Pending, t.Rate__IT_Rate, t.SubTotal__IT_SubTotal, t.Color__IT_Color, t.ColorIds__IT_ColorIds });
                Assert.Equal(ZenOrder, form.SelectedOrderId);
                Assert.Equal(OrderNo, form.SelectedOrderNo);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Zenvatec_picker_hands_back_the_order_whose_lines_were_ticked()
        {
            // This second order uses a different order number, so the shared cleanup misses it;
            // this test deletes it itself, before and after.
            const long Other = 986544;
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", Other);
            TestDb.Exec("delete from order_master where IM_Id = @p0", Other);
            TestDb.Exec("delete from color_master where CM_Id = 986543");
            TestDb.Exec("insert into color_master (CM_Id, CM_ColorName, CM_ColorCode) values (986543, 'Order S5 Red', 'RD')");
            // Each entry holds the id, the order number and the invoice number, passed as @p0, @p3
            // and @p2.
            foreach (var o in new[] { new object[] { ZenOrder, OrderNo, "41" }, new object[] { Other, "OCS5-2", "42" } })
            {
                TestDb.Exec("insert into order_master (IM_Id, IM_CustId, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_OrderNo, IM_Date, IM_Cleared, IM_Note3) values (@p0, @p1, 'ZSO', '/24', @p2, @p3, '2024-06-01', 'F', 'F')", o[0], Customer, o[2], o[1]);
                TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_ItemId1, IT_ColorIds, IT_M, IT_L, IT_Pcs, IT_Cut, IT_Rate, IT_RateType, IT_SubTotal, IT_Extra4, IT_Cleared, IT_ManualCLeared) values (@p0, 1, @p1, 0, 986543, 12, 8, 20, 0, 250, 'P', 5000, '', 'F', 'F')", o[0], Item);
            }
            var form = new frmPendingOrderZENVATEC { CustId = Customer, Type = "ZSO" };
            try
            {
                form.Show();
                Application.DoEvents();
                var orders = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Returns the row whose column 1 holds the id, or −1 if none does; row order is
                // not relied on.
                Func<long, int> row = id => { for (int i = 0; i < orders.Rows.Count; i++) if (Convert.ToString(orders[1, i].Value) == id.ToString()) return i; return -1; };
                orders.CurrentCell = orders[2, row(ZenOrder)];
                FormsDriver.Click(form, "dataGridView1_DoubleClick");
                FormsDriver.Get<DataGridView>(form, "dataGridView2")[0, 0].Value = true;
                // another order's row is current when OK is pressed
                orders.CurrentCell = orders[2, row(Other)];
                // OK is pressed while the other order's row is current. The result must still name
                // the order whose lines were loaded and ticked.
                FormsDriver.Click(form, "btnOK_Click");
                Assert.Equal("", FormsDriver.Said());
                Assert.Single(form.lsttransaction);
                // Id and number are checked together; both must come from ZenOrder, not from the
                // row current at OK.
                Assert.Equal(ZenOrder + "|" + OrderNo, form.SelectedOrderId + "|" + form.SelectedOrderNo);
            }
            finally
            {
                if (!form.IsDisposed) form.Close();
                // Lines go before the master, the same order the constructor uses.
                TestDb.Exec("delete from order_transaction where IT_Id = @p0", Other);
                TestDb.Exec("delete from order_master where IM_Id = @p0", Other);
            }
        }
    }
}
