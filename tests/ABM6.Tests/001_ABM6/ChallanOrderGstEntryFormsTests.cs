using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The GST entry screens of the challan and order folders: frmSalesChallanGSTNew saves a
    /// challan, frmPurchaseOrderGSTNew a purchase order, each with its GST totals and the round-off
    /// folded into IM_AddAmt / IM_LessAmt; the challan list frmListChallanMAT shows a challan saved
    /// through ChallanDL with the accounts its query joins (customer, agent, haste, sales).
    /// The save starts behind the licence check of btnSave_Click, at the code it guards.
    /// </summary>
    public class ChallanOrderGstEntryFormsTests
    {
        const long Customer = 986421, SalesAcc = 986422;
        const string OrderNo = "CHS4-1";

        static ChallanOrderGstEntryFormsTests() { MessageBoxes.CloseAll(); }

        public ChallanOrderGstEntryFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from challan_transaction where IT_Id in (select IM_Id from challan_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from challan_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from order_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Customer, SalesAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Customer, SalesAcc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Challan S4 Customer', 'A', 0, 'F')", Customer);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Customer);
            TestDb.Exec("delete from unit_master where UM_Id = 986426");
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode) values (986426, 'PCS')");
        }

        /// <summary>
        /// Invoice > Challan > Challan new (frmNewChallanMat) of a new company offers its Sales A/C
        /// ([Global] SalesAcc of AMI.ini) as the sales account, not the first ledger of the sales
        /// group (the GST sales return ledger).
        /// </summary>
        [Fact]
        public void Challan_new_offers_the_company_sales_account()
        {
            long before = Program.oGlobal.SalesAcc;
            Program.oGlobal.SalesAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", "SalesAcc", "0"));
            var form = new frmNewChallanMat();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmNewChallanMat_Activated");
                Assert.Equal("Sales A/C", FormsDriver.Get<ComboBox>(form, "cmbSales").Text);
            }
            finally
            {
                Program.oGlobal.SalesAcc = before;
                if (!form.IsDisposed) form.Close();
            }
        }

        /// <summary>Challan new's Order No button opens the customer's pending orders to pick one from.</summary>
        [Fact]
        public void Challan_new_order_button_opens_the_pending_orders()
        {
            var form = new frmNewChallanMat();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmNewChallanMat_Activated");
                bool opened = false;
                PickListDriver.WhenShown<frmpendingOrder>(f => opened = true);
                FormsDriver.Get<Button>(form, "btnOrderNo").PerformClick();
                Assert.True(opened, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>
        /// A challan made from a sales order (Challan new, Order No) opens again from Challan
        /// List's Edit with its line once, not once from the order and again from the challan.
        /// </summary>
        [Fact]
        public void Challan_of_an_order_reopens_with_its_line_once()
        {
            long orderId = Save_Order(), id;
            var ch = new frmNewChallanMat();
            try
            {
                ch.Show();
                Application.DoEvents();
                FormsDriver.Click(ch, "frmNewChallanMat_Activated");
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(ch, "alstCustomer");
                cust.SelId = (int)Customer;
                cust.SelText = "Challan S4 Customer";
                FormsDriver.Get<TextBox>(ch, "txtInvNo").Text = "6423";
                // as the Order No button's pick hands the order on
                ch.SelectedOrderId = orderId;
                FormsDriver.Get<TextBox>(ch, "txtOrderNo").Text = OrderNo;
                FormsDriver.Call(ch, "Set_DataObject");
                var c = FormsDriver.Get<ABM6_Challan.Defination.Challan>(ch, "ObjChallan");
                c.SaveFlag = "New";
                c.WhereCondition = "";
                id = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal).SaveAgainOrder(c, 0, "F");
            }
            finally { if (!ch.IsDisposed) ch.Close(); }
            Assert.True(id > 0, FormsDriver.Said());
            var edit = new frmNewChallanMat { SaveFlag = "Edit", InvoiceId = id, ItemId = id };
            try
            {
                edit.Show();
                Application.DoEvents();
                FormsDriver.Click(edit, "frmNewChallanMat_Activated");
                edit.Fill_ControlsWithData(id);
                var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                int lines = 0;
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid[10, i].Value) == "I") lines++;
                Assert.Equal(1, lines);
            }
            finally
            {
                if (!edit.IsDisposed) edit.Close();
                TestDb.Exec("delete from items where IM_ItemId in (986424, 986425)");
            }
        }

        /// <summary>Challan new shows the pieces and net amount of the order picked through Order No.</summary>
        [Fact]
        public void Challan_new_totals_the_lines_of_a_picked_order()
        {
            long orderId = Save_Order();
            var ch = new frmNewChallanMat();
            try
            {
                ch.Show();
                Application.DoEvents();
                FormsDriver.Click(ch, "frmNewChallanMat_Activated");
                ch.SelectedOrderId = orderId;
                FormsDriver.Get<TextBox>(ch, "txtOrderNo").Text = OrderNo;
                Assert.Equal("2|200", FormsDriver.Get<TextBox>(ch, "txtP").Text + "|" + FormsDriver.Get<TextBox>(ch, "txtTotal").Text);
            }
            finally
            {
                if (!ch.IsDisposed) ch.Close();
                TestDb.Exec("delete from items where IM_ItemId in (986424, 986425)");
            }
        }

        /// <summary>Saves a sales order of 2 pcs of the item at 100 through frmSalesOrderGSTNew.</summary>
        static long Save_Order()
        {
            TestDb.Exec("delete from items where IM_ItemId in (986424, 986425)");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (986424, 'Challan S4 Group', 'G', 0, 0, 0, 0, 0, 0, 'F'), (986425, 'Challan S4 Item', 'I', 986424, 0, 0, 0, 0, 0, 'F')");
            var order = new frmSalesOrderGSTNew();
            try
            {
                Fill_Screen(order, "100");
                var o = FormsDriver.Get<IxveRix.Defination.Order>(order, "ObjInvoice");
                o.SaveFlag = "New";
                o.WhereCondition = "";
                return new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(o);
            }
            finally { if (!order.IsDisposed) order.Close(); }
        }

        /// <summary>
        /// Fills a GST entry screen (challan or purchase order) for the customer, adds 2 pcs at the
        /// given rate with CGST and SGST of 2.5% each and fills its record as btnSave_Click does
        /// once the licence check has passed.
        /// </summary>
        static void Fill_Screen(Form form, string rate)
        {
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, form.GetType().Name + "_Activated");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
            cust.SelId = (int)Customer;
            cust.SelText = "Challan S4 Customer";
            FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "6421";
            FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = OrderNo;
            FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "P6421";
            FormsDriver.Get<ComboBox>(form, "cmbRegisterd").Text = "Registered";

            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
            item.SelId = 986425;
            item.SelText = "Challan S4 Item";
            FormsDriver.Get<TextBox>(form, "txtRate").Text = rate;
            FormsDriver.Get<TextBox>(form, "txtcgstper").Text = "2.5";
            FormsDriver.Get<TextBox>(form, "txtsgstper").Text = "2.5";
            FormsDriver.Get<TextBox>(form, "txtPcs").Text = "2";
            FormsDriver.Click(form, "btnAdd_Click");
            FormsDriver.Call(form, "Set_DataObject");
        }

        static long Save_Challan(string rate)
        {
            var form = new frmSalesChallanGSTNew();
            try
            {
                Fill_Screen(form, rate);
                var ch = FormsDriver.Get<ABM6_Challan.Defination.Challan>(form, "ObjInvoice");
                ch.SaveFlag = "New";
                ch.WhereCondition = "";
                return new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal).Save(ch);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>The GST challan keeps its entered line when it is activated again (a picker closes).</summary>
        [Fact]
        public void Gst_challan_keeps_its_line_when_activated_again()
        {
            var form = new frmSalesChallanGSTNew();
            try
            {
                Fill_Screen(form, "100");
                FormsDriver.Click(form, "frmSalesChallanGSTNew_Activated");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                int lines = 0;
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid[10, i].Value) == "I") lines++;
                Assert.Equal(1, lines);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Theory]
        // 2 x 100.30 = 200.60 with CGST and SGST 5.01 each: 210.62, rounded up to 211.
        [InlineData("100.3", "211.000|0.380|0.000")]
        // 2 x 100.20 = 200.40 with 5.01 each: 210.42, rounded down to 210 (a negative round-off
        // goes to LessAmt as a positive figure).
        [InlineData("100.2", "210.000|0.000|0.420")]
        public void Gst_challan_is_saved_with_its_round_off_as_added_or_less_amount(string rate, string billAddLess)
        {
            long id = Save_Challan(rate);
            Assert.True(id > 0, FormsDriver.Said());
            var m = TestDb.Scalar("select concat(IM_CustId, '|', IM_GCGST + 0, '|', IM_BillAmt + 0, '|', IM_AddAmt + 0, '|', IM_LessAmt + 0) from challan_master where IM_OrderNo = @p0", OrderNo);
            Assert.Equal(Customer + "|5.010|" + billAddLess, m.ToString());
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from challan_transaction where IT_Id = @p0", id)));
        }

        [Fact]
        public void Challan_list_shows_a_saved_challan_with_its_bill_amount()
        {
            // The list filters by sales account (one must exist) and, unless the company hides
            // it, by invoice type (the company file then names the types).
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Challan S4 Sales', 'A', @p1, 'F')", SalesAcc, Program.oGlobal.GrpSales);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", SalesAcc);
            // A challan as frmNewChallanMat saves it: customer, agent, haste and sales account.
            var ch = new ABM6_Challan.Defination.Challan();
            ch.CustomerId__IM_CustId = (int)Customer;
            ch.AgentId__IM_AgentId = ch.HasteId__IM_HasteId = ch.SalesAccId__IM_SalesAccId = (int)SalesAcc;
            ch.Date__IM_Date = DateTime.Today;
            ch.Year__IM_Year = Program.CurrentYear;
            ch.Prefix__IM_Prefix = "C";
            ch.InvNo__IM_InvNo = 6422;
            ch.InvoiceNumber__IM_InvoiceNo = "06422";
            ch.OrderNo__IM_OrderNo = OrderNo;
            ch.BillAmt__IM_BillAmt = 211;
            var line = new ABM6_Challan.ChallanTransaction();
            line.ItemId__IT_ItemId = 986425;
            line.Pcs__IT_Pcs = 2;
            ch.ItemDetail.Add(line);
            ch.SaveFlag = "New";
            ch.WhereCondition = "";
            Assert.True(new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal).Save(ch) > 0, FormsDriver.Said());
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "T");
            var list = new frmListChallanMAT();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmListChallanMAT_Activated");
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid[7, i].Value) == OrderNo) row = i;
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal("Challan S4 Customer", grid[8, row].Value.ToString());
                Assert.Equal(211.0, Convert.ToDouble(grid[17, row].Value));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void Gst_purchase_order_is_saved_with_its_gst_totals_and_round_off()
        {
            var form = new frmPurchaseOrderGSTNew();
            try
            {
                Fill_Screen(form, "100.3");
                var order = FormsDriver.Get<IxveRix.Defination.Order>(form, "ObjInvoice");
                order.SaveFlag = "New";
                order.WhereCondition = "";
                Assert.True(new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal).Save(order) > 0, FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            var m = TestDb.Scalar("select concat(IM_CustId, '|', IM_GTotalAmt01 + 0, '|', IM_GCGST + 0, '|', IM_GST + 0, '|', IM_GNetAmt + 0, '|', IM_BillAmt + 0, '|', IM_AddAmt + 0, '|', IM_LessAmt + 0) from order_master where IM_OrderNo = @p0", OrderNo);
            Assert.Equal(Customer + "|200.600|5.010|10.020|210.620|211.000|0.380|0.000", m.ToString());
        }
    }
}
