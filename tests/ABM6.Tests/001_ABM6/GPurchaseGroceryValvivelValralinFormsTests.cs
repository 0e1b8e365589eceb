/*
 * Tests of three GST purchase bill forms (grocery, Valvivel and Valralin) driven by name through
 * FormsDriver and reflection. The constructor seeds the supplier, the GST purchase account with
 * their groups, tax type 10, invoice type 2 and a unit; Dispose deletes the supplier's bills. A
 * typical test runs Open, then Pick_Supplier, fills the entry fields and runs btnAdd_Click, then
 * calls Save and asserts on the grid. After the form is closed it runs Assert_Saved against the
 * database. The discount test skips the supplier and saving and only checks the computed fields.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// GST purchase bills (the "Purchase New" menu item opens the one its
    /// M_Form row names): supplier 979011 under group 979001, GST purchase account 979021 under
    /// group 979002 (tax type 10, invoice type 2), item 979031, unit 979041.
    /// </summary>
    public class GPurchaseGroceryValvivelValralinFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids in the 9790xx range; item 979031 is passed only as the selected item id, with
        /// no items row seeded here.
        /// </summary>
        const long Suppliers = 979001, PurchaseGrp = 979002, Supplier = 979011, PurchaseAcc = 979021, Item = 979031, Unit = 979041;

        static GPurchaseGroceryValvivelValralinFormsTests() { MessageBoxes.CloseAll(); }

        public GPurchaseGroceryValvivelValralinFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpSupplier = Suppliers;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.GSTPurchaseAcc = PurchaseAcc;
            // Bills are cleared before the supplier account they refer to is recreated.
            Dispose();
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Suppliers, PurchaseGrp, Supplier, PurchaseAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Supplier, PurchaseAcc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'S7 Creditors', 0, 'G', '', 'F'), (@p1, 'S7 Purchases', 0, 'G', '', 'F'), (@p2, 'S7 Supplier', @p0, 'A', '', 'F'), (@p3, 'S7 GST Purchase', @p1, 'A', 'G', 'F')",
                Suppliers, PurchaseGrp, Supplier, PurchaseAcc);
            // The detail columns are listed explicitly with zeros and 'F' flags, so No_Nulls is
            // not needed for these rows.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_GStateCode, AD_TaxTypeId, AD_InvTypeId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, " +
                "AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_RateListId, AD_CommRate) values " +
                "(@p0, '27', 0, 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p1, '', 10, 2, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)", Supplier, PurchaseAcc);
            // Account 0 is inserted only when absent, and Dispose never removes it.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            TestDb.Exec("delete from z_taxtype where Z_Id = 10");
            TestDb.Exec("insert into z_taxtype (Z_Id, z_taxtype, Z_Flag, Z_InvType) values (10, 'GST', 'Y', '2')");
            // Unit 979041 is inserted as 'MTR' for the forms' unit combo.
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (@p0, 'MTR')", Unit);
            TestDb.Exec("delete from z_invoicetype where Z_Id = 2");
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (2, 'Tax Invoice')");
        }

        /// <summary>
        /// Only the bills are deleted here; the seeded accounts, types and unit stay until the next
        /// constructor replaces them.
        /// </summary>
        public void Dispose()
        {
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
        }

        /// <summary>
        /// Creates the form with its parameterless constructor, shows it, pumps messages and runs
        /// the Activated handler named by the caller.
        /// </summary>
        static T Open<T>(string activated) where T : Form, new()
        {
            var form = new T();
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, activated);
            foreach (string cmb in new[] { "cmbtaxtype", "cmbInvType", "cmbSales", "cmbUnit", "cmbGroup" })
            {
                // Looks up each combo field by name, public or not; a form lacking one returns
                // null and is skipped.
                var f = form.GetType().GetField(cmb, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (f == null) continue;
                var c = (ComboBox)f.GetValue(form);
                // Selects the first entry only when the combo has entries and nothing is selected
                // yet.
                if (c.Items.Count > 0 && c.SelectedIndex < 0) c.SelectedIndex = 0;
            }
            return form;
        }

        static void Pick_Supplier(Form form)
        {
            var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
            // SelId takes an int, so the supplier id is cast; 979011 fits within the int range.
            sup.SelId = (int)Supplier; sup.SelText = "S7 Supplier";
            // The selection handler is called directly so the form applies the picked supplier.
            FormsDriver.Call(form, "alstcustomerNew_SelIndexChanged");
        }

        static long Save(Form form, string billNo)
        {
            // The bill number typed here is stored as IM_CustRefNo, which Assert_Saved checks.
            FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = billNo;
            // the save button's own steps past its licence check
            FormsDriver.Call(form, "Set_DataObject");
            var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
            // SaveFlag "New" and an empty WhereCondition are set on the bill object before Save
            // returns its id.
            bill.SaveFlag = "New"; bill.WhereCondition = "";
            return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(bill);
        }

        /// <summary>
        /// Checks the returned id, the stored party bill number, and that exactly one transaction
        /// line carries the item.
        /// </summary>
        static void Assert_Saved(long id, string billNo)
        {
            Assert.True(id > 0);
            Assert.Equal(billNo, Convert.ToString(TestDb.Scalar("select IM_CustRefNo from purchase_master where IM_Id = @p0", id)));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item)));
        }

        [Fact]
        public void Grocery_purchase_keeps_its_totals_and_is_saved()
        {
            var form = Open<ABM_6.Forms.GPurchase.frmGPurchaseGroceryNew>("frmGPurchaseGroceryNew_Activated");
            long id;
            try
            {
                Pick_Supplier(form);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Rice";
                // 10 pcs with CGST and SGST at 2.5% each and a rate net amount of 105.
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtcgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtsgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtRateNetAmt").Text = "105";
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Column 10 of grid row 1 reads "I" once the line is added.
                Assert.Equal("I", Convert.ToString(grid[10, 1].Value));
                // a changed quantity is totalled, and the totals row is read back through Col_F
                grid[28, 1].Value = "20";
                // Setting column 28 of the line to 20 must update txtP to 20.
                Assert.Equal(20m, Convert.ToDecimal(FormsDriver.Get<TextBox>(form, "txtP").Text));
                // Saving runs while the form is still open; the saved row is checked after the
                // form closes.
                id = Save(form, "S7-GRO");
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert_Saved(id, "S7-GRO");
        }

        [Fact]
        public void Grocery_line_takes_a_discount_typed_with_its_percent_sign()
        {
            var form = Open<ABM_6.Forms.GPurchase.frmGPurchaseGroceryNew>("frmGPurchaseGroceryNew_Activated");
            try
            {
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtMtrs").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtRateNetAmt").Text = "100";
                FormsDriver.Said();
                // The discount is typed with a trailing "%", and GST_Fuction must still read 10
                // from it.
                FormsDriver.Get<TextBox>(form, "txtDiscper").Text = "10%";
                FormsDriver.Call(form, "GST_Fuction");
                Assert.Equal("", FormsDriver.Said());
                // 10 × 100 = 1000; 10% of that is 100, which leaves a taxable amount of 900.
                Assert.Equal("100", FormsDriver.Get<TextBox>(form, "txtDiscAmt").Text);
                Assert.Equal("900", FormsDriver.Get<TextBox>(form, "txtTaxableAmt").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Valvivel_purchase_is_saved_and_only_the_charge_percentage_is_typed_into()
        {
            var form = Open<ABM_6.Forms.GPurchase.frmGPurchaseVALVIVELNew>("frmGPurchaseVALVIVELNew_Activated");
            long id;
            try
            {
                Pick_Supplier(form);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                // 10 pcs at 50 with a total of 500.
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "50";
                FormsDriver.Get<TextBox>(form, "txtTotal1").Text = "500";
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("I", Convert.ToString(grid[10, 1].Value));
                // a charge row: its percentage cell (34) opens, its description (3) does not
                int charge = grid.Rows.Count - 32;
                FormsDriver.Call(form, "dataGridView1_CellEnter", grid, new DataGridViewCellEventArgs(34, charge));
                // Entering column 34 makes the grid editable; entering column 3 afterwards makes
                // it read-only again, so the two calls must stay in this order.
                Assert.False(grid.ReadOnly);
                FormsDriver.Call(form, "dataGridView1_CellEnter", grid, new DataGridViewCellEventArgs(3, charge));
                Assert.True(grid.ReadOnly);
                id = Save(form, "S7-VAL");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
            }
            finally { form.Close(); }
            Assert_Saved(id, "S7-VAL");
        }

        [Fact]
        public void Valvivel_line_in_pieces_is_saved_with_its_pieces_as_stock_quantity()
        {
            var form = Open<ABM_6.Forms.GPurchase.frmGPurchaseVALVIVELNew>("frmGPurchaseVALVIVELNew_Activated");
            long id;
            try
            {
                Pick_Supplier(form);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "50";
                FormsDriver.Get<TextBox>(form, "txtTotal1").Text = "500";
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("", FormsDriver.Said());
                // Column 31 of the added line holds "P" for a line entered in pieces.
                Assert.Equal("P", Convert.ToString(FormsDriver.Get<DataGridView>(form, "dataGridView1")[31, 1].Value));
                id = Save(form, "S7-VAL2");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
            }
            finally { form.Close(); }
            // The saved stock quantity equals the 10 pieces.
            Assert.Equal(10m, Convert.ToDecimal(TestDb.Scalar("select IT_StockQty from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item)));
        }

        [Fact]
        public void Valralin_purchase_line_goes_back_to_the_entry_fields_and_the_bill_is_saved()
        {
            // The Valralin form's Activated handler is named frmGInvoiceVALRALINNew_Activated, and
            // Open must be given that name.
            var form = Open<ABM_6.Forms.GPurchase.frmGPurchaseVALRALINNew>("frmGInvoiceVALRALINNew_Activated");
            long id;
            try
            {
                Pick_Supplier(form);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                FormsDriver.Get<TextBox>(form, "txtRollNo").Text = "R1";
                FormsDriver.Get<TextBox>(form, "txtCategory").Text = "C1";
                // 10 m at 50 gives the 500 expected in column 55 of the added line.
                FormsDriver.Get<TextBox>(form, "txtMeterQty").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "50";
                FormsDriver.Said();
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("I", Convert.ToString(grid[10, 1].Value));
                Assert.Equal(500m, Convert.ToDecimal(grid[55, 1].Value));

                // the line goes back into the entry fields through GridCol
                foreach (string t in new[] { "txtRollNo", "txtCategory", "txtRate", "txtNetAmt" })
                    FormsDriver.Get<TextBox>(form, t).Text = "";
                // Making row 1 current tells Fill_Controls_From_GridView which line to read.
                grid.CurrentCell = grid[5, 1];
                FormsDriver.Call(form, "Fill_Controls_From_GridView");
                Assert.Equal("R1", FormsDriver.Get<TextBox>(form, "txtRollNo").Text);
                Assert.Equal("C1", FormsDriver.Get<TextBox>(form, "txtCategory").Text);
                Assert.Equal("50", FormsDriver.Get<TextBox>(form, "txtRate").Text);
                // The net amount is compared as a decimal, because its text may carry a different
                // number format than "500".
                Assert.Equal(500m, Convert.ToDecimal(FormsDriver.Get<TextBox>(form, "txtNetAmt").Text));
                FormsDriver.Said();

                id = Save(form, "S7-VRL");
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert_Saved(id, "S7-VRL");
        }
    }
}
