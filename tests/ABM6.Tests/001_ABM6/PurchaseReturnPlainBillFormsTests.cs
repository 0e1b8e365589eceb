/*
 * Drives the purchase return screen and the plain purchase bill screen against the test database.
 * The constructor opens the company, points the global return, purchase-group and purchase account
 * ids at fixed test ids, and deletes then re-inserts the supplier, the accounts, their detail rows
 * and an item group with one item, so each test starts from the same rows. Each test shows a form
 * and runs its Activated handler by name. It then fills the supplier and line controls directly
 * and calls the form's own handlers, reading totals back from the grid. The save tests call
 * Set_DataObject and the data layer's save themselves, then query purchase_master,
 * purchase_transaction and stock_master for what was stored.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The purchase bill screens of Forms/InvoiceP on the test database: the purchase return the
    /// main window's "Purchase Return New" opens (frmPurchaseReturnNew, grid laid out from AMI.ini's
    /// [PurchaseInvoiceNew] and [selesReturnBillNew]) and the plain purchase bill (frmPurchase):
    /// supplier 986011, purchase return account 986021, purchase account 986022 under group
    /// 986002, item 986031.
    /// </summary>
    public class PurchaseReturnPlainBillFormsTests
    {
        /// <summary>
        /// Fixed ids for every row the tests create. The constructor deletes rows with these ids
        /// before inserting them again, so a rerun does not collide with rows left by an earlier
        /// run.
        /// </summary>
        const long Supplier = 986011, ReturnAcc = 986021, PurchaseGrp = 986002, PurchaseAcc = 986022, Item = 986031, ItemGrp = 986051;

        /// <summary>
        /// Runs MessageBoxes.CloseAll once for the class, before the first instance is created.
        /// </summary>
        static PurchaseReturnPlainBillFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// xUnit creates a new instance for each Fact, so this setup runs before every test and
        /// rebuilds the same rows each time.
        /// </summary>
        public PurchaseReturnPlainBillFormsTests()
        {
            FormsDriver.Open_Company();
            // The save tests expect IM_SalesAccId to equal ReturnAcc for a return and PurchaseAcc
            // for a plain bill, so these globals must name the test accounts.
            Program.oGlobal.PurchaseReturnedAcc = ReturnAcc;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.PurchaseAcc = PurchaseAcc;
            // Transactions go first because they are found through their master's IM_Id; deleting
            // the masters first would empty the subquery and leave the lines behind.
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Supplier, ReturnAcc, PurchaseGrp, PurchaseAcc);
            // Only three ids here: PurchaseGrp is a group and gets no detail row.
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Supplier, ReturnAcc, PurchaseAcc);
            // Flag 'A' marks an account and 'G' a group; the purchase account has PurchaseGrp as
            // its AM_GrpNo, and the plain bill test expects cmbsales to show its name.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Test PR Supplier', 0, 'A', '', 'F'), (@p1, 'Test PR Return', 0, 'A', '', 'F'), (@p2, 'Test PR Purchases', 0, 'G', '', 'F'), (@p3, 'Test PR Purchase', @p2, 'A', '', 'F')",
                Supplier, ReturnAcc, PurchaseGrp, PurchaseAcc);
            // One detail row per non-group account, all check flags 'F' and all ids and rates
            // zero.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, " +
                "AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_RateListId, AD_CommRate) values " +
                "(@p0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p1, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p2, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)",
                Supplier, ReturnAcc, PurchaseAcc);
            // the item group (the bill screen opens with a line of the first group) and item
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemGrp, Item);
            // The item (flag 'I') is filed under the group row (flag 'G') inserted in the same
            // statement.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test PR Group', 0, 'G', 'F'), (@p1, 'Test PR Cloth', @p0, 'I', 'F')", ItemGrp, Item);
            // account 0 ("-") stands for "no group / agent / transport"
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // the other numeric columns as the account screen's save leaves them
            foreach (string t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                // Each entry packs a table name and its key column as "table|key".
                string table = t.Split('|')[0], key = t.Split('|')[1];
                var cols = new System.Collections.Generic.List<string>();
                // Lists the current database's decimal, int, tinyint and double columns of that
                // table from information_schema.
                using (var cn = TestDb.Open())
                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal','int','tinyint','double')", cn))
                {
                    cmd.Parameters.AddWithValue("@t", table);
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) cols.Add(r.GetString(0));
                }
                // Builds one update setting each listed column to itself or 0 when NULL, for the
                // three non-group accounts only. For example, with columns X and Y it reads
                // "update account_master set X = ifnull(X, 0), Y = ifnull(Y, 0) where AM_AccId in
                // (...)".
                TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + key + " in (@p0, @p1, @p2)", Supplier, ReturnAcc, PurchaseAcc);
            }
        }

        [Fact]
        public void Purchase_return_totals_its_line_and_is_saved()
        {
            var form = new frmPurchaseReturnNew();
            long id;
            try
            {
                form.Show();
                Application.DoEvents();
                // Runs the Activated handler by name. An empty Said() is required; otherwise its
                // text becomes the failure message.
                FormsDriver.Click(form, "frmPurchaseReturnNew_Activated");
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                // The supplier lays out the bill-adjust grid, which recalculates from its own
                // CellValueChanged, and lists his pending bills.
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                // Setting SelId and SelText selects the supplier without opening the pick list.
                sup.SelId = (int)Supplier; sup.SelText = "Test PR Supplier";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "Test PR Cloth";
                item.SelGroupId = ItemGrp; item.SelGroup = "Test PR Group";
                // Counts in pieces, so the line amount is 4 x 25 = 100.
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // the total row and the bill amount (last row) carry the line's 4 x 25
                Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                // The supplier's bill number, checked later as IM_CustRefNo.
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "PR-9";

                // the save button's own steps past its licence check
                FormsDriver.Call(form, "Set_DataObject");
                // The form's bill object, filled by Set_DataObject. It is marked as a new bill
                // with an empty where condition before saving.
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                var refs = FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(form, "ObjreferenceMLst");
                // Save_PurchaseReturn takes the bill and the form's reference list and returns the
                // new bill's id, which must be positive.
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save_PurchaseReturn(bill, refs);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);
            }
            finally { form.Close(); }
            // Amounts are stored with three decimals, so the concat reads "100.000". For a return,
            // IM_SalesAccId holds the return account.
            Assert.Equal("PR-9|" + ReturnAcc + "|100.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            // IT_Id ties the line to its master's IM_Id.
            Assert.Equal("4.000|25.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // its line, of an item group (not the GST charges group), goes out of stock
            Assert.Equal("-4.000", TestDb.Scalar("select concat(S_QtySign, S_Qty) from stock_master where S_Id = @p0 and S_ItemId = @p1", id, Item));
        }

        [Fact]
        public void Purchase_return_total_drops_the_deleted_line()
        {
            var form = new frmPurchaseReturnNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchaseReturnNew_Activated");
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                sup.SelId = (int)Supplier; sup.SelText = "Test PR Supplier";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                // Adds two lines, 4 and 2 pieces at 25, so the total below is 100 + 50 = 150. Each
                // pass fills the whole line entry again before btnAdd_Click.
                foreach (string pcs in new[] { "4", "2" })
                {
                    item.SelId = (int)Item; item.SelText = "Test PR Cloth";
                    item.SelGroupId = ItemGrp; item.SelGroup = "Test PR Group";
                    FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                    FormsDriver.Get<TextBox>(form, "txtPcs").Text = pcs;
                    FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                    FormsDriver.Click(form, "btnAdd_Click");
                }
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(150, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                // the user deletes the second line and confirms
                MessageBoxes.Answer = DialogResult.Yes;
                // Discards any earlier text so the assert below reports only what the delete
                // raised.
                FormsDriver.Said();
                // Line rows start at index 1 (the first line's item id is read from row 1 in the
                // plain bill test), so Rows[2] is the second line added.
                var row = grid.Rows[2];
                // Makes that row current, as a user selecting it would.
                grid.CurrentCell = grid[3, 2];
                var e = new DataGridViewRowCancelEventArgs(row);
                // Replays the grid's delete by hand: the deleting handler may set Cancel, then the
                // row is removed, then the deleted handler recalculates.
                FormsDriver.Call(form, "dataGridView1_UserDeletingRow", grid, e);
                Assert.False(e.Cancel, FormsDriver.Said());
                grid.Rows.Remove(row);
                FormsDriver.Call(form, "dataGridView1_UserDeletedRow", grid, new DataGridViewRowEventArgs(row));
                // Lets pending messages run before the total is read. Dropping the 2-piece line
                // leaves 4 x 25 = 100.
                Application.DoEvents();
                Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
            }
            finally
            {
                // Clears the automatic Yes so later tests meet their message boxes unanswered.
                MessageBoxes.Answer = DialogResult.None;
                form.Close();
            }
        }

        [Fact]
        public void Purchase_return_shows_its_totals_and_buttons_clear_of_the_bill_grid_its_supplier_lays_out()
        {
            var form = new frmPurchaseReturnNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchaseReturnNew_Activated");
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                sup.SelId = (int)Supplier; sup.SelText = "Test PR Supplier";
                Assert.True(FormsDriver.Said() is var said && said == "", said);
                // DataGridView2 is the bill grid laid out once the supplier is chosen. Each named
                // control's Bounds must not intersect it.
                var bills = FormsDriver.Get<DataGridView>(form, "DataGridView2");
                foreach (string name in new[] { "label24", "txtP", "txtTotal", "label10", "txtRecAmt", "chkPrintPreview", "btnSave", "btnCancel" })
                    Assert.False(bills.Bounds.IntersectsWith(FormsDriver.Get<Control>(form, name).Bounds), name + " lies under the bill grid");
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Purchase_bill_is_saved_for_the_default_item_at_its_bill_amount()
        {
            // The plain bill screen opens with a line of the company's default purchase item
            // (1 piece) when its setting says so; the bill amount typed becomes that line's rate
            // and amount.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "T");
            Program.oGlobal.DefaultPurchaseItem = Item;
            var form = new frmPurchase();
            long id;
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchase_Activated");
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                // The purchase account inserted under PurchaseGrp is the one shown.
                Assert.Equal("Test PR Purchase", FormsDriver.Get<ComboBox>(form, "cmbsales").Text);
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                sup.SelId = (int)Supplier; sup.SelText = "Test PR Supplier";
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "SB-12";
                FormsDriver.Get<TextBox>(form, "txtAmount").Text = "120";
                // Leaving the amount box turns the typed 120 into the default item's line of 1
                // piece at 120.
                FormsDriver.Click(form, "txtAmount_Leave");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Column 4 of the first line holds the item id.
                Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());

                // the save button's own steps past its licence check
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                // The plain bill is saved through Save with no reference list, unlike the return.
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(bill);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);
            }
            finally
            {
                form.Close();
                // Writes "F" back so the setting does not carry into other tests.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F");
            }
            Assert.Equal("SB-12|" + PurchaseAcc + "|120.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            // One piece at 120 gives a rate and subtotal of 120 each.
            Assert.Equal("1.000|120.000|120.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate, '|', IT_SubTotal) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
        }

        [Fact]
        public void Purchase_bill_keeps_its_entry_when_it_is_activated_again()
        {
            var form = new frmPurchase();
            try
            {
                form.Show();
                Application.DoEvents();
                // First activation sets the screen up for entry.
                FormsDriver.Click(form, "frmPurchase_Activated");
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "SB-13";
                // a message box or pick list closing activates the screen again
                FormsDriver.Click(form, "frmPurchase_Activated");
                // The second activation must not clear what was typed after the first.
                Assert.Equal("SB-13", FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Purchase_bill_total_drops_the_deleted_line()
        {
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "T");
            Program.oGlobal.DefaultPurchaseItem = Item;
            var form = new frmPurchase();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchase_Activated");
                FormsDriver.Get<TextBox>(form, "txtAmount").Text = "120";
                FormsDriver.Click(form, "txtAmount_Leave");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The single default line makes the total 120.
                Assert.Equal(120, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                // the user deletes the line and confirms
                MessageBoxes.Answer = DialogResult.Yes;
                // The only line sits at index 1.
                var row = grid.Rows[1];
                var e = new DataGridViewRowCancelEventArgs(row);
                FormsDriver.Call(form, "dataGridView1_UserDeletingRow", grid, e);
                Assert.False(e.Cancel, FormsDriver.Said());
                grid.Rows.Remove(row);
                FormsDriver.Call(form, "dataGridView1_UserDeletedRow", grid, new DataGridViewRowEventArgs(row));
                // With its only line deleted, the total falls to 0.
                Assert.Equal(0, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
            }
            finally
            {
                MessageBoxes.Answer = DialogResult.None;
                form.Close();
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F");
            }
        }
    }
}
