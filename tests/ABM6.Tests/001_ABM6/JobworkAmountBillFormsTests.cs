/*
 * Drives the jobwork purchase amount-entry form through a bill's whole life against the test
 * database. The constructor opens a company, saves and overrides two global settings, clears
 * leftovers, seeds two accounts, an item and its group, and writes a company INI flag; Dispose
 * reverses this. Open_From_Menu builds the form as the menu would, List_First_Id reads the list's
 * top row, and DL reaches the form's data layer so the tests can save and delete through it
 * directly. One test saves, lists, reopens, edits and deletes a bill; the other checks that a line
 * without an item is refused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Issue #24: the jobwork purchase amount entry frmJobworkNew, opened from the
    /// Jobwork Purchase menu row that names it. Its bill amount goes into line 1, the default
    /// purchase item's line; the bill is saved through its own code behind the licence check of
    /// btnSave_Click, found in the jobwork purchase list, reopened, edited and deleted.
    /// Worker 315001, jobwork purchase account 315002, item 315004 of group 315003.
    /// </summary>
    public class JobworkAmountBillFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids, so Cleanup can find and delete every row the tests create; the worker is the
        /// bill's customer, which the bill deletes key on.
        /// </summary>
        const long Worker = 315001, JobAcc = 315002, Group = 315003, Item = 315004;
        static readonly DateTime Day = new DateTime(2024, 6, 14);
        /// <summary>
        /// Captured in the constructor and put back in Dispose, so the overrides don't carry over
        /// to other tests.
        /// </summary>
        readonly long oldJobAcc, oldDefaultItem;
        readonly Form oldEntry;

        /// <summary>
        /// Runs once, before the first instance of this class is built.
        /// </summary>
        static JobworkAmountBillFormsTests() { MessageBoxes.CloseAll(); }

        public JobworkAmountBillFormsTests()
        {
            FormsDriver.Open_Company();
            oldJobAcc = Program.oGlobal.jobworkpurchaseAcc;
            oldDefaultItem = Program.oGlobal.DefaultPurchaseItem;
            oldEntry = Program.frmZJobworkPurchaseNew;
            // Set before seeding and before any form opens, so the entry reads these account and
            // item ids.
            Program.oGlobal.jobworkpurchaseAcc = JobAcc;
            Program.oGlobal.DefaultPurchaseItem = Item;
            // Runs first so rows from an earlier aborted run don't collide with the inserts on the
            // same fixed ids.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Flag, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values " +
                "(@p0, 'S14 Worker', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p1, 'S14 Jobwork Purchase', 0, 0, 'A', '', 0, 0, 0, 'F')", Worker, JobAcc);
            // the jobwork purchase account is marked 'J' (as the direct expense lists pick it)
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtPerson2, AD_City, AD_Transport, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, '', '', 'Surat', '', 'F', 'F', 'F', 'F', 'F'), (@p1, '', 'J', '', '', 'F', 'F', 'F', 'F', 'F')", Worker, JobAcc);
            // For each table, builds one update that sets every numeric column of the two seeded
            // accounts to ifnull(column, 0), e.g. "A = ifnull(A, 0),B = ifnull(B, 0)", so columns
            // the inserts left out hold 0, not null.
            foreach (var t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                // p[0] is the table name and p[1] its key column.
                var p = t.Split('|');
                var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double')", p[0]));
                TestDb.Exec("update " + p[0] + " set " + cols + " where " + p[1] + " in (@p0, @p1)", Worker, JobAcc);
            }
            // Account 0 is added only when absent and Cleanup never deletes it, so it stays for
            // later runs.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // The group row is flagged 'G' at group 0; the item row below is flagged 'I' under it.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'S14 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_SRate1, IM_DeleteFlag) values (@p0, 'S14 Stitching', 'I', @p1, 0, 0, 0, 0, 0, 0, 'F')", Item, Group);
            // a new bill starts with a line of the default purchase item
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "DefaultPurchaseItem", "T");
        }

        public void Dispose()
        {
            Cleanup();
            // Removes the key outright rather than restoring any earlier value.
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "DefaultPurchaseItem");
            Program.oGlobal.jobworkpurchaseAcc = oldJobAcc;
            Program.oGlobal.DefaultPurchaseItem = oldDefaultItem;
            // (the entry's FormClosed leaves a fresh one there)
            Program.frmZJobworkPurchaseNew = oldEntry;
        }

        static void Cleanup()
        {
            // ToList takes a snapshot first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmJobworkNew || f is frmJobworkPurchaseMATList).ToList())
                f.Close();
            // References and transaction lines are found through purchase_master ids, so they must
            // go before the purchase_master rows they select on.
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, JobAcc);
            // account_detail and vouchers go first, then the master rows they refer to.
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
        }

        /// <summary>The screen the Jobwork Purchase menu row names, made in the namespace its
        /// handler looks in (the handler itself needs a window manager's active form).</summary>
        static frmJobworkNew Open_From_Menu(string saveFlag)
        {
            // Indexing [0] throws if the menu table has no such row.
            var row = Program.dtMenu.Select("M_Name = 'jobworkPurchaseLIstToolStripMenuItem'")[0];
            string given = row["M_Form"].ToString();
            Form form;
            try
            {
                // M_Form is changed only for this lookup; the finally puts it back even if GetType
                // finds nothing and CreateInstance throws.
                row["M_Form"] = "frmJobworkNew";
                form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetType("ABM_6.Forms.InvoiceP." + row["M_Form"]));
            }
            finally { row["M_Form"] = given; }
            var entry = Assert.IsType<frmJobworkNew>(form);
            // Set before Show, so the form's load and activation see the mode.
            entry.SaveFlag = saveFlag;
            entry.Show();
            // DoEvents lets Load run before the Activated handler is invoked by hand.
            Application.DoEvents();
            FormsDriver.Click(entry, "frmJobwork_Activated");
            return entry;
        }

        static long List_First_Id()
        {
            // Uses the same suffix the test types into txtSuffix on the bill.
            var list = new frmJobworkPurchaseMATList { Suffix = "P1" };
            try
            {
                list.Show();
                Application.DoEvents();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Column 0 of the first row is read as the bill id; an empty grid makes this
                // throw.
                return Convert.ToInt64(grid[0, 0].Value);
            }
            finally { list.Close(); }
        }

        static ABM6_Invoice.DataLayer.PurchaseDL DL(Form entry)
        {
            return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(entry, "ObjPurchaseDL");
        }

        [Fact]
        public void Amount_entry_saves_its_amount_on_the_default_item_line_lists_reopens_edits_and_deletes_it()
        {
            // Declared outside the try so the checks after the form closes can use it.
            long id;
            var entry = Open_From_Menu("New");
            try
            {
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                cust.SelId = (int)Worker; cust.SelText = "S14 Worker";
                // Setting SelId and SelText doesn't raise the handler, so it is called directly.
                FormsDriver.Call(entry, "alstCustomer_SelIndexChanged");
                foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                    FormsDriver.Get<DateTimePicker>(entry, d).Value = Day;
                FormsDriver.Get<TextBox>(entry, "txtSuffix").Text = "P1";
                FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "1";
                FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text = "S14-1";
                FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = "S14-1";
                FormsDriver.Get<TextBox>(entry, "txtpaymentterms").Text = "30";
                FormsDriver.Get<TextBox>(entry, "txtAmount").Text = "750";
                FormsDriver.Click(entry, "txtAmount_Leave");
                var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                Assert.Equal("S14 Stitching", grid[5, 1].Value.ToString());
                // what btnSave_Click does past the licence check
                FormsDriver.Call(entry, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(entry, "ObjInvoice");
                // A new bill has no where condition; the edit below sets one on IM_Id.
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                id = DL(entry).Save_InJobwork(bill);
                // Said returns the text of any message shown; empty means the save raised none.
                Assert.Equal("", FormsDriver.Said());
            }
            finally { entry.Close(); }

            Assert.True(id > 0, FormsDriver.Said());
            // Expected: customer ref, jobwork account, 30 payment days, remarks "Bill No :" plus
            // the bill number, and 750 stored with three decimals.
            Assert.Equal("S14-1|" + JobAcc + "|30|Bill No :S14-1|750.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_PymtDays, '|', IM_Remarks1, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            // The single line holds 1 piece at the full amount: 1 × 750 = 750 subtotal, rate type
            // 'P'.
            Assert.Equal("1.000|750.000|750.000|P", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate, '|', IT_SubTotal, '|', IT_RateType) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // The new bill must be the list's top row.
            Assert.Equal(id, List_First_Id());

            // reopened as a list's edit would open it: the bill amount comes back; its line is
            // entered again (2 pcs at 400, group from the group combo) and the bill saved over
            var reopened = Open_From_Menu("Edit");
            try
            {
                // EditId is set before filling, as the list's edit would.
                reopened.EditId = id;
                FormsDriver.Call(reopened, "Fill_ControlsWithData", id);
                Assert.Equal("S14-1", FormsDriver.Get<TextBox>(reopened, "txtPurchaseInvNo").Text);
                Assert.Equal(750.0, Convert.ToDouble(FormsDriver.Get<TextBox>(reopened, "txtAmount").Text));
                Assert.Equal("30", FormsDriver.Get<TextBox>(reopened, "txtpaymentterms").Text);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(reopened, "cmbGroup"), Group);
                var item = FormsDriver.Get<ObbeNix.ObbeNix>(reopened, "alstItem");
                item.SelId = (int)Item; item.SelText = "S14 Stitching";
                FormsDriver.Get<TextBox>(reopened, "txtPcs").Text = "2";
                FormsDriver.Get<TextBox>(reopened, "txtRate").Text = "400";
                FormsDriver.Click(reopened, "btnAdd_Click");
                var grid = FormsDriver.Get<DataGridView>(reopened, "dataGridView1");
                Assert.Equal(Group.ToString(), grid[2, 1].Value.ToString());
                FormsDriver.Call(reopened, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(reopened, "ObjInvoice");
                bill.SaveFlag = "Edit"; bill.WhereCondition = "IM_Id=" + id;
                // A successful edit save returns a value above 1.
                Assert.True(DL(reopened).Save_InJobwork(bill) > 1, FormsDriver.Said());
                Assert.Equal("", FormsDriver.Said());
            }
            finally { reopened.Close(); }
            // The bill amount now follows the new line, 2 pcs × 400 = 800, replacing 750.
            Assert.Equal("800.000", TestDb.Scalar("select IM_BillAmt from purchase_master where IM_Id = @p0", id).ToString());
            // Only the new line is left for the bill: 2 pcs at 400.
            Assert.Equal("2.000|400.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0", id));

            // A form that is never shown, built only to reach its data layer; Dispose frees it
            // afterwards.
            var deleting = new frmJobworkNew();
            try { DL(deleting).DeleteJobwork(id); }
            finally { deleting.Dispose(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", id)));
            // With the bill gone, the list's top row is no longer its id.
            Assert.NotEqual(id, List_First_Id());
        }

        [Fact]
        public void Amount_entry_refuses_a_line_without_an_item()
        {
            var entry = Open_From_Menu("New");
            try
            {
                var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                // Counted before the click, so the check below shows no row was added.
                int rows = grid.Rows.Count;
                FormsDriver.Get<ObbeNix.ObbeNix>(entry, "alstItem").Clear();
                FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
                FormsDriver.Click(entry, "btnAdd_Click");
                // The refusal comes as this message, and the grid keeps its row count.
                Assert.Equal("Please Enter Item", FormsDriver.Said());
                Assert.Equal(rows, grid.Rows.Count);
            }
            finally { entry.Close(); }
        }
    }
}
