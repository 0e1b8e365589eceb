/*
 * Drives the pharma purchase bill and its list against the test database. The constructor clears
 * rows left by earlier runs, flags tax type 0 'N', writes an INI key and seeds a supplier, an
 * agent, a purchase account, two tax accounts, an item group, an item and one batch row; Dispose
 * undoes each of these. Save_Through_Screen fills a fresh bill form, adds one line, then runs
 * Validate_Entry, Set_DataObject and PurchaseDL.Save in that order and returns the saved id, or -1
 * when validation refuses. Each test starts from that saved bill and then checks the stored rows,
 * the entry check's refusals, the list's edit and save, or the list's delete.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The pharma purchase bill of Forms/InvoiceP (frmPurchasePharmaNew) with its list
    /// (frmPurchasePharmaList): the bill takes a batch line through its Add button and saves the
    /// purchase, the list finds it, opens it again for edit (saved again) and deletes it. The saves start behind the licence
    /// check of btnSave_Click, at the code it guards.
    /// </summary>
    public class PurchasePharmaFormsTests : IDisposable
    {
        /// <summary>
        /// TaxType 29 serves as the tax type id, the invoice type id and the purchase account's tax
        /// and invoice types alike; the batch row takes Item + 10, which is 987915, so it falls
        /// outside the other fixed ids.
        /// </summary>
        const long Supplier = 987901, Agent = 987902, PurchaseAcc = 987903, Group = 987904, Item = 987905, Tax1 = 987906, Tax2 = 987907, TaxType = 29;

        /// <summary>
        /// A static constructor runs once, before the first test of this class builds its instance.
        /// </summary>
        static PurchasePharmaFormsTests() { MessageBoxes.CloseAll(); }

        public PurchasePharmaFormsTests()
        {
            FormsDriver.Open_Company();
            // Rows a run that stopped before Dispose may have left are removed first, so the fixed
            // ids below can be inserted again.
            Cleanup();
            // the screens open on the first tax type listed: the started TaxFree is left out meanwhile
            TestDb.Exec("update z_taxtype set Z_Flag = 'N' where Z_Id = 0");
            // Dispose deletes this key again, so it is set only while these tests run.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId", "0");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PH9 Supplier', 'A', 0, 'F')", Supplier);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PrintingAddress) values (@p0, 'Surat', 'Ring Road')", Supplier);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PH9 Agent', 'A', 0, 'F')", Agent);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Agent);
            // The 'Y' flag lists this type, and the type picked later is found by the id 29.
            TestDb.Exec("insert into z_taxtype (Z_Flag, Z_Id, Z_InvType, z_taxtype) values ('Y', @p0, @p0, 'VAT')", TaxType);
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (@p0, 'PH9 Local')", TaxType);
            // The purchase account sits under the program's purchase group and takes tax and
            // invoice type 29, the values the bill later picks.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PH9 Purchase', 'A', @p1, 'F')", PurchaseAcc, Program.oGlobal.GrpPurchase);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_TaxTypeId, AD_InvTypeId, AD_CtPerson1, AD_TaxPer) values (@p0, @p1, @p1, '', 0)", PurchaseAcc, TaxType);
            // Both tax accounts sit under the duties and taxes group so they can be picked in
            // cmbTax1 and cmbTax2.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PH9 VAT', 'A', @p2, 'F'), (@p1, 'PH9 Add Tax', 'A', @p2, 'F')", Tax1, Tax2, Program.oGlobal.GrpDutiesTaxes);
            // Only Tax2 points back at Tax1 through AD_Tax1AccId; Tax1 carries the tax type and
            // points at 0.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_TaxTypeId, AD_VatType, AD_TaxPer, AD_Tax1AccId) values (@p0, @p2, 'I', 0, 0), (@p1, 0, 'I', 0, @p0)", Tax1, Tax2, TaxType);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_DeleteFlag) values (@p0, 'PH9 Group', 'G', 'F')", Group);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'PH9 Item', 'I', @p1, 'F')", Item, Group);
            // The batch row has flag 'P' and its IM_GrpNo set to the item's id; Cleanup finds it
            // by that same pair.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag, IM_MacId, IM_RecId, IM_UserId, IM_UnitId, IM_BrandId, IM_Opening, IM_PRate1, IM_ReOrderLevel, IM_SRate1) values (@p0 + 10, 'PH9B', 'P', @p0, 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)", Item);
        }

        public void Dispose()
        {
            // Undoes the constructor's hiding of tax type 0 before the seeded rows go.
            TestDb.Exec("update z_taxtype set Z_Flag = 'Y' where Z_Id = 0");
            Cleanup();
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "SalesAccId");
            // The bill's FormClosed keeps a fresh pharma bill as the main window's purchase
            // screen; the menu item of the other tests must build the one its menu row names.
            Program.frmZPurchaseNew = null;
        }

        /// <summary>
        /// Removes every row the constructor seeds and every bill saved for the supplier.
        /// </summary>
        void Cleanup()
        {
            // Lines are found through their bills' IM_CustId, so they must go before the bills, or
            // the subquery would no longer match them.
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3, @p4)", Supplier, Agent, PurchaseAcc, Tax1, Tax2);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Supplier, Agent, PurchaseAcc, Tax1, Tax2);
            // The second condition takes the batch row, whose IM_GrpNo is the item's id.
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1) or (IM_Flag = 'P' and IM_GrpNo = @p1)", Group, Item);
            TestDb.Exec("delete from z_taxtype where Z_Id = @p0", TaxType);
            TestDb.Exec("delete from z_invoicetype where Z_Id = @p0", TaxType);
        }

        /// <summary>
        /// Picks the tax type, invoice type, purchase account, supplier and agent, adds 4 of the
        /// item's batch at 25 through the Add button, and saves as btnSave_Click does once the
        /// licence check has passed.
        /// </summary>
        static long Save_Through_Screen()
        {
            // Each call builds its own form, so every saved bill starts from an empty screen.
            var form = new frmPurchasePharmaNew();
            try
            {
                form.Show();
                Application.DoEvents();
                // The Activated handler is run directly so the form's setup is done before the
                // picks below.
                FormsDriver.Click(form, "frmPurchasePharmaNew_Activated");
                // Each combo is picked by the id of a seeded row.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbtaxtype"), TaxType);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbInvType"), TaxType);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbSales"), PurchaseAcc);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTax1"), Tax1);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTax2"), Tax2);
                var supp = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                supp.SelId = (int)Supplier;
                supp.SelText = "PH9 Supplier";
                var agent = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstAgent");
                agent.SelId = (int)Agent;
                agent.SelText = "PH9 Agent";
                FormsDriver.Get<TextBox>(form, "txtPurchaseNo").Text = "PH9-1";
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "7901";
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 1);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Group);
                var item = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstItem");
                item.SelId = (int)Item;
                item.SelText = "PH9 Item";
                // SelectedItem is set alongside SelId and SelText, built from the same name and
                // id.
                item.SelectedItem = new Weldano.AmisysItem("PH9 Item", Item);
                // Fills the batch combo for the item, so the batch Item + 10 can be picked next.
                FormsDriver.Call(form, "Fill_ComboBatch", Item);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbbatch"), Item + 10);
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                // Adds one line of 4 at 25, an amount of 100, which the tests later read back as
                // the bill total.
                FormsDriver.Click(form, "btnAdd_Click");
                // A refusal returns -1, and the callers then fail with the message
                // FormsDriver.Said reports.
                if (!(bool)FormsDriver.Call(form, "Validate_Entry"))
                    return -1;
                // ObjInvoice is read only after Set_DataObject has run, the step the save path
                // takes first.
                FormsDriver.Call(form, "Set_DataObject");
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                // A new bill is saved with an empty WhereCondition; the edit test sets "Edit" and
                // a condition on IM_Id instead.
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                // The value Save returns is taken as the new bill's id.
                return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(inv);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Entry_screen_saves_a_purchase_with_its_batch_line()
        {
            long id = Save_Through_Screen();
            Assert.True(id > 0, FormsDriver.Said());
            // round turns the stored 100.000 into "100", so the check does not rest on decimal
            // places.
            Assert.Equal("PH9-1|100", TestDb.Scalar("select concat(IM_CustRefNo, '|', round(IM_BillAmt)) from purchase_master where IM_CustId = @p0 and IM_InvNo = 7901", Supplier).ToString());
            // The line is stored under the batch's id (Item + 10), not the item's, with its 4
            // pieces.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = (select IM_Id from purchase_master where IM_CustId = @p0) and IT_ItemId = @p1 and IT_Pcs = 4", Supplier, Item + 10)));
        }

        [Fact]
        public void Entry_check_refuses_a_bill_without_supplier_ref_no_or_with_a_used_invoice_no()
        {
            // Saves invoice no 7901 for the supplier first, so the second check below meets a
            // number already in use.
            Assert.True(Save_Through_Screen() > 0, FormsDriver.Said());
            var form = new frmPurchasePharmaNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchasePharmaNew_Activated");
                var supp = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                supp.SelId = (int)Supplier;
                supp.SelText = "PH9 Supplier";
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "7902";
                FormsDriver.Said();
                // txtPurchaseNo is left empty, so the first refusal is the missing supplier ref
                // number.
                Assert.False((bool)FormsDriver.Call(form, "Validate_Entry"));
                Assert.Contains("Please enter SupplierRefNumber", FormsDriver.Said());
                FormsDriver.Get<TextBox>(form, "txtPurchaseNo").Text = "PH9-2";
                // With a ref number given, 7901 repeats the bill saved above, giving the second
                // refusal.
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "7901";
                Assert.False((bool)FormsDriver.Call(form, "Validate_Entry"));
                Assert.Contains("Record is  Already Exist", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void List_screen_finds_the_saved_purchase_and_opens_it_for_edit_and_save()
        {
            Assert.True(Save_Through_Screen() > 0, FormsDriver.Said());
            var list = new frmPurchasePharmaList();
            try
            {
                list.Show();
                Application.DoEvents();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid["CustName", i].Value) == "PH9 Supplier") row = i;
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(100.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));
                // The current cell marks the row whose bill the Edit button opens.
                grid.CurrentCell = grid[1, row];
                FormsDriver.Click(list, "btnEdit_Click");
                // The edit screen is looked up among the open forms by its name.
                var edit = Application.OpenForms["frmPurchasePharmaNew"];
                Assert.NotNull(edit);
                try
                {
                    // Show activates an MDI child at once on Windows (its Activated lays out the
                    // grid) before the list fills it; under Xvfb the activation comes later, so
                    // the test runs it and the list's fill in that order.
                    Assert.Equal("Edit", ((frmPurchasePharmaNew)edit).SaveFlag);
                    FormsDriver.Click(edit, "frmPurchasePharmaNew_Activated");
                    ((frmPurchasePharmaNew)edit).Fill_ControlsWithData(list.GvId);
                    Assert.Equal("PH9-1", FormsDriver.Get<TextBox>(edit, "txtPurchaseNo").Text);
                    // The total is 4 × 25 = 100, read back from the saved line.
                    Assert.Equal("100", FormsDriver.Get<TextBox>(edit, "txtTotal").Text);
                    // Saved again as btnSave_Click does in Edit once the licence check has passed.
                    FormsDriver.Get<TextBox>(edit, "txtPurchaseNo").Text = "PH9-1E";
                    Assert.True((bool)FormsDriver.Call(edit, "Validate_Entry"), FormsDriver.Said());
                    FormsDriver.Call(edit, "Set_DataObject");
                    var inv = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(edit, "ObjInvoice");
                    inv.SaveFlag = "Edit";
                    // The condition names the bill's own IM_Id, so only that bill is rewritten.
                    inv.WhereCondition = "IM_Id=" + inv.Id__IM_Id;
                    // The edit save is checked to return more than 1, where the new save only had
                    // to return more than 0.
                    Assert.True(FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(edit, "ObjPurchaseDL").Save(inv) > 1, FormsDriver.Said());
                    // Only the ref number changes; the amount stays 100.
                    Assert.Equal("PH9-1E|100", TestDb.Scalar("select concat(IM_CustRefNo, '|', round(IM_BillAmt)) from purchase_master where IM_Id = @p0", list.GvId).ToString());
                }
                finally { edit.Close(); }
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        /// <summary>
        /// Delete of the list, once its confirmation is answered Yes: the bill and its lines go
        /// and the list no longer shows it.
        /// </summary>
        [Fact]
        public void List_screen_deletes_the_purchase()
        {
            Assert.True(Save_Through_Screen() > 0, FormsDriver.Said());
            var list = new frmPurchasePharmaList();
            try
            {
                list.Show();
                Application.DoEvents();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // If more than one row matches, GvId keeps the id of the last one.
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (Convert.ToString(grid["CustName", i].Value) == "PH9 Supplier") list.GvId = Convert.ToInt64(grid["IM_Id", i].Value);
                Assert.True(list.GvId > 0, FormsDriver.Said());
                // DELETE_Function works on the bill whose id is in GvId.
                list.DELETE_Function();
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", list.GvId)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0", list.GvId)));
                // The grid is read again after the delete to show the removed bill is no longer
                // listed.
                for (int i = 0; i < grid.Rows.Count; i++)
                    Assert.NotEqual("PH9 Supplier", Convert.ToString(grid["CustName", i].Value));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    }
}
