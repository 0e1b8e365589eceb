/*
 * Saves orders between a customer and a supplier through the form's own OrderDL.Save_Agency and
 * reloads them into a second form in Edit mode. It also checks that an order without a customer is
 * refused, and passes a challan saved through ChallanDL through the challan list's filter and
 * delete. The constructor calls Cleanup, then builds a Debtors account, four accounts under it
 * whose details name the agent and the transport, a unit, an HSN code, an item group and one item.
 * Dispose calls Cleanup again. Every order and challan carries RefNo as IM_OrderNo, which is how
 * Cleanup finds them.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order screen of issue #19: frmOrderWELNEFENNew saves an order
    /// between a customer and a supplier through OrderDL.Save_Agency (behind the licence check of
    /// btnSave_Click, at the code it guards) and loads it back for editing; the challan list
    /// frmChallanListVALRALIN shows a saved challan for the customer picked and deletes it.
    /// </summary>
    public class OrderWelnefenFormsTests : IDisposable
    {
        const long Customer = 987911, Supplier = 987912, Group = 987913, Item = 987914, Debtors = 987915, Agent = 987916, Transport = 987917, Unit = 987918, Hsn = 987919;
        /// <summary>
        /// The order screen stores this reference as IM_OrderNo, and every query and Cleanup find
        /// the saved rows by it.
        /// </summary>
        const string RefNo = "OCS9-1";

        static OrderWelnefenFormsTests() { MessageBoxes.CloseAll(); }

        public OrderWelnefenFormsTests()
        {
            FormsDriver.Open_Company();
            // Cleanup runs first, so rows left by a run that stopped before Dispose do not break
            // the inserts.
            Cleanup();
            // Debtors is flagged 'G', like the item group below, and becomes the AM_GrpNo of every
            // account that Account makes.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, 'Order S9 Debtors', 'G', 0, 0, 0, 0, 0, 'F')", Debtors);
            // Several rows here name id 0, such as Debtors' AM_GrpNo and the details' AD_AgentId2.
            // Account 0 is inserted only when missing, so the insert cannot hit a duplicate key,
            // and Cleanup leaves it in place.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Agent and Transport are created first, because the details Account writes for the
            // customer and supplier point at both of them.
            Account(Agent, "Order S9 Agent", "Surat");
            Account(Transport, "Order S9 Transport", "Surat");
            Account(Customer, "Order S9 Customer", "Surat");
            Account(Supplier, "Order S9 Supplier", "Mumbai");
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (@p0, 'S9PCS', 'Order S9 Pcs')", Unit);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'Order S9 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5208')", Hsn);
            // The item sits in the test group with the test unit and HSN row; the screen's group
            // and unit combos and the item grid then name it.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_UnitId, IM_HSNId, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'Order S9 Item', 'I', @p1, @p2, @p3, 0, 0, 0, 0, 0, 'F')", Item, Group, Unit, Hsn);
        }

        public void Dispose() { Cleanup(); }

        static void Cleanup()
        {
            // Challan lines and order lines go before their masters, because each of these deletes
            // finds its ids through the master's IM_OrderNo.
            TestDb.Exec("delete from challan_transaction where IT_Id in (select IM_Id from challan_master where IM_OrderNo = @p0)", RefNo);
            TestDb.Exec("delete from challan_master where IM_OrderNo = @p0", RefNo);
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", RefNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", RefNo);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Customer, Supplier, Agent, Transport);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Customer, Supplier, Agent, Transport, Debtors);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
        }

        /// <summary>
        /// Each account goes under Debtors with a detail row holding the city, a "Road" transport,
        /// a printing address such as "Surat Road", the agent and transport ids, and zero or 'F' in
        /// the remaining columns.
        /// </summary>
        static void Account(long id, string name, string city)
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, @p1, 'A', @p2, 0, 0, 0, 0, 'F')", id, name, Debtors);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_PrintingAddress, AD_UserId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, AD_CreditLimit, AD_Discount, AD_Distance, AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_CommRate, AD_TDSPer, AD_TaxPer, AD_InvTypeId, AD_Tax1AccId, AD_TaxTypeId) values (@p0, @p1, 'Road', @p2, 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, @p3, 0, 0, 0, 0, @p4, 0, 0, 0, 0, 0, 0)", id, city, city + " Road", Agent, Transport);
        }

        [Fact]
        public void Welnefen_order_is_saved_and_loads_back_for_editing()
        {
            var form = new frmOrderWELNEFENNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderWELNEFENNew_Activated");
                // Both customer grids and both supplier grids get the same party; the saved row is
                // checked for IM_CPartyId, IM_CustId, IM_SPartyId and IM_SuppId in turn.
                foreach (var n in new[] { "alstCustParty", "alstCustomer1" })
                {
                    var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, n);
                    g.SelId = (int)Customer; g.SelText = "Order S9 Customer";
                }
                foreach (var n in new[] { "alstSupplierParty", "alstSupplier1" })
                {
                    var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, n);
                    g.SelId = (int)Supplier; g.SelText = "Order S9 Supplier";
                }
                // The agent picker is an ObbeNix rather than an ObbeNixGrid, but it is set the
                // same way, through SelId and SelText.
                var agent = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstAgent");
                agent.SelId = (int)Agent; agent.SelText = "Order S9 Agent";
                var grp = FormsDriver.Get<ComboBox>(form, "cmbGroup");
                grp.SelectedIndex = grp.FindStringExact("Order S9 Group");
                var unit = FormsDriver.Get<ComboBox>(form, "cmbUnit");
                unit.SelectedIndex = unit.FindStringExact("Order S9 Pcs");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "Order S9 Item";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                // txtCustRefNo carries RefNo, which the save stores as IM_OrderNo, where the
                // queries below look for it.
                FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = RefNo;
                // A unit other than "Mtrs" prices the line by its pieces: 3 x 40, not 12.5 x 40.
                FormsDriver.Click(form, "btnAdd_Click");
                // btnSave_Click past MyString.Validate_Date_License and its party checks: the
                // object, then the save it makes for a new order.
                FormsDriver.Call(form, "Set_DataObject");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
                order.SaveFlag = "New";
                order.WhereCondition = "";
                // The user and the year are set on the object beside SaveFlag, so the saved row
                // carries the current user and company year.
                order.UserId__IM_UserId = Program.UserId;
                order.Year__IM_Year = Program.CurrentYear;
                // The save goes through the form's own ObjOrderDL; a returned id above zero counts
                // as success.
                long id = FormsDriver.Get<IxveRix.DataLayer.OrderDL>(form, "ObjOrderDL").Save_Agency(order);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            var m = TestDb.Scalar("select concat(IM_CPartyId, '|', IM_CustId, '|', IM_SPartyId, '|', IM_SuppId, '|', IM_AgentId, '|', IM_BillAmt + 0) from order_master where IM_OrderNo = @p0", RefNo);
            // 3 pcs at 40 give 120, which is both the order's bill amount and the line's subtotal.
            Assert.Equal(Customer + "|" + Customer + "|" + Supplier + "|" + Supplier + "|" + Agent + "|120.000", Convert.ToString(m));
            var t = TestDb.Scalar("select concat(IT_ItemId, '|', IT_Rate + 0, '|', IT_SubTotal + 0) from order_transaction where IT_Id = (select IM_Id from order_master where IM_OrderNo = @p0)", RefNo);
            Assert.Equal(Item + "|40.000|120.000", Convert.ToString(t));

            // A second form in Edit mode loads the saved order, as opening it for editing would.
            var edit = new frmOrderWELNEFENNew { SaveFlag = "Edit" };
            try
            {
                edit.Show();
                Application.DoEvents();
                FormsDriver.Click(edit, "frmOrderWELNEFENNew_Activated");
                // The order's IM_Id is read back by RefNo and passed to Fill_ControlsWithData.
                FormsDriver.Call(edit, "Fill_ControlsWithData", Convert.ToInt64(TestDb.Scalar("select IM_Id from order_master where IM_OrderNo = @p0", RefNo)));
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal((int)Supplier, FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstSupplier1").SelId);
                var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                // Row 1 of the grid holds the loaded line with its item id in column 4, and
                // txtTotal shows its 120.
                Assert.Equal(Item.ToString(), Convert.ToString(grid[4, 1].Value));
                Assert.Equal(120.0, Convert.ToDouble(FormsDriver.Get<TextBox>(edit, "txtTotal").Text));
            }
            finally { if (!edit.IsDisposed) edit.Close(); }
        }

        [Fact]
        public void Welnefen_line_opened_in_an_edited_order_shows_its_own_bales_and_second_remark()
        {
            Form menuForm = Program.frmZOrderSalesNew;   // FormClosed puts a fresh instance here
            var form = new frmOrderWELNEFENNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderWELNEFENNew_Activated");
                // n.Contains("Cust") picks Customer for alstCustParty and alstCustomer1 and
                // Supplier for the other two; the shared SelText is not checked.
                foreach (var n in new[] { "alstCustParty", "alstCustomer1", "alstSupplierParty", "alstSupplier1" })
                {
                    var g = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, n);
                    g.SelId = (int)(n.Contains("Cust") ? Customer : Supplier); g.SelText = "Order S9 Party";
                }
                var grp = FormsDriver.Get<ComboBox>(form, "cmbGroup");
                grp.SelectedIndex = grp.FindStringExact("Order S9 Group");
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "Order S9 Item";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                // The line is given 2 bales and the second remark "S9 Blue", which the edit form
                // must bring back for this line.
                FormsDriver.Get<TextBox>(form, "txtNoOfBale").Text = "2";
                FormsDriver.Get<TextBox>(form, "txtItemRemarks2").Text = "S9 Blue";
                FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = RefNo;
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Call(form, "Set_DataObject");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
                order.SaveFlag = "New"; order.WhereCondition = "";
                Assert.True(FormsDriver.Get<IxveRix.DataLayer.OrderDL>(form, "ObjOrderDL").Save_Agency(order) > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }

            var edit = new frmOrderWELNEFENNew { SaveFlag = "Edit" };
            try
            {
                edit.Show();
                Application.DoEvents();
                FormsDriver.Click(edit, "frmOrderWELNEFENNew_Activated");
                FormsDriver.Call(edit, "Fill_ControlsWithData", Convert.ToInt64(TestDb.Scalar("select IM_Id from order_master where IM_OrderNo = @p0", RefNo)));
                // what the boxes held from another line
                FormsDriver.Get<TextBox>(edit, "txtNoOfBale").Text = "9";
                FormsDriver.Get<TextBox>(edit, "txtItemRemarks2").Text = "other";
                var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                // DataGridViewCellEventArgs takes the column first, so this is column 5 of row 1,
                // the same cell made current above.
                grid.CurrentCell = grid[5, 1];
                FormsDriver.Call(edit, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(5, 1));
                Assert.Equal("", FormsDriver.Said());
                // The line's own bales and remark must replace the 9 and "other" the boxes held
                // before the double-click.
                Assert.Equal("2|S9 Blue", FormsDriver.Get<TextBox>(edit, "txtNoOfBale").Text + "|" + FormsDriver.Get<TextBox>(edit, "txtItemRemarks2").Text);
            }
            finally { if (!edit.IsDisposed) edit.Close(); Program.frmZOrderSalesNew = menuForm; }
        }

        [Fact]
        public void Welnefen_order_without_customer_is_refused()
        {
            var form = new frmOrderWELNEFENNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmOrderWELNEFENNew_Activated");
                // With nothing filled in, Set_DataObject stops at the customer check: it shows
                // this message and leaves the order with no lines.
                FormsDriver.Call(form, "Set_DataObject");
                Assert.Equal("Please Select Customer", FormsDriver.Said());
                Assert.Empty(FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice").InvoiceItemDetail);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Valralin_challan_list_shows_a_saved_challan_and_deletes_it()
        {
            // The challan is built in code with the customer, agent, today's date, the current
            // year, number 7911, RefNo as its order number so that Cleanup removes it, a bill
            // amount of 345 and one line of 3 pcs.
            var ch = new ABM6_Challan.Defination.Challan();
            ch.CustomerId__IM_CustId = (int)Customer;
            ch.AgentId__IM_AgentId = (int)Agent;
            ch.Date__IM_Date = DateTime.Today;
            ch.Year__IM_Year = Program.CurrentYear;
            ch.Prefix__IM_Prefix = "C";
            ch.InvNo__IM_InvNo = 7911;
            ch.InvoiceNumber__IM_InvoiceNo = "07911";
            ch.OrderNo__IM_OrderNo = RefNo;
            ch.BillAmt__IM_BillAmt = 345;
            var line = new ABM6_Challan.ChallanTransaction();
            line.ItemId__IT_ItemId = (int)Item;
            line.Pcs__IT_Pcs = 3;
            ch.ItemDetail.Add(line);
            ch.SaveFlag = "New";
            ch.WhereCondition = "";
            // ChallanDL.Save returns the new challan's id, and a value above zero counts as
            // success.
            long id = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal).Save(ch);
            Assert.True(id > 0, FormsDriver.Said());
            // The company hides the invoice-type choice (else its file names the types).
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "T");
            var list = new ABM_6.Forms.Challan.frmChallanListVALRALIN();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmChallanListVALRALIN_Activated");
                // The customer filter picked as a user would, over a period holding today.
                var filter = FormsDriver.Get<ObbeNix.ObbeNixGrid>(list, "alstFilter");
                filter.SelId = (int)Customer; filter.SelText = "Order S9 Customer";
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // The period runs from yesterday to today, so it holds the challan dated today.
                period.FromDate = DateTime.Today.AddDays(-1); period.ToDate = DateTime.Today;
                FormsDriver.Call(list, "Fill_InviceGridView");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                // The loop finds the challan by its id in column 2 and keeps the last match; row
                // stays -1 when the id is missing.
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid[2, i].Value) == id.ToString()) row = i;
                Assert.True(row >= 0);
                // Column 8 shows the customer name and column 17 the bill amount of 345.
                Assert.Equal("Order S9 Customer", grid[8, row].Value.ToString());
                Assert.Equal(345.0, Convert.ToDouble(grid[17, row].Value));
                // DELETE_Function receives the challan through GvId and its grid row through
                // intRow before it is called.
                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Set(list, "intRow", row);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal("Record Deleted Successfully.", FormsDriver.Said());
            }
            finally { if (!list.IsDisposed) list.Close(); }
            // The count checks that the challan is gone from the database and not only from the
            // grid.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from challan_master where IM_Id = @p0", id)));
        }
    }
}
