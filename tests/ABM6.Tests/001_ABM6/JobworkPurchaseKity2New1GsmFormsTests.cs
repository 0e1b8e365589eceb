/*
 * Drives three jobwork purchase entry forms through their own code to save a one-line bill for a
 * test worker, then reads the saved rows back from the database. For two of the forms the bill is
 * also reopened in a fresh instance. The constructor points the program's jobwork purchase account
 * at the test account, clears leftovers, and seeds the worker, the jobwork account, the item group
 * and the item. Dispose clears these rows again and restores the two program globals it changed.
 * Fill_Bill builds the bill on screen and returns the Purchase object, which each test hands to
 * the form's data layer save method; the assert helpers then check the stored and reopened values.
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
    /// Issue #24: the jobwork purchase bills brought in beside their built twins save a
    /// bill of the worker's pieces through their own code (behind the licence check of
    /// btnSave_Click) and reopen it. Worker 780001, jobwork purchase account 780002, item 780004
    /// of group 780003.
    /// </summary>
    public class JobworkPurchaseKity2New1GsmFormsTests : IDisposable
    {
        /// <summary>
        /// The ids are fixed so Cleanup can find every row a test creates by worker, account, group
        /// or item id, including rows left by an earlier interrupted run.
        /// </summary>
        const long Worker = 780001, JobAcc = 780002, Group = 780003, Item = 780004;
        static readonly DateTime Day = new DateTime(2024, 6, 12);
        /// <summary>
        /// The previous values of the two program globals the fixture overwrites, put back in
        /// Dispose.
        /// </summary>
        readonly long oldJobAcc;
        readonly Form oldEntry;

        /// <summary>
        /// Runs once, before the first instance of the class is built.
        /// </summary>
        static JobworkPurchaseKity2New1GsmFormsTests() { MessageBoxes.CloseAll(); }

        public JobworkPurchaseKity2New1GsmFormsTests()
        {
            FormsDriver.Open_Company();
            // Both values are captured before the following lines change them, so Dispose can
            // restore them even after a failed test.
            oldJobAcc = Program.oGlobal.jobworkpurchaseAcc;
            oldEntry = Program.frmZJobworkPurchaseNew;
            Program.oGlobal.jobworkpurchaseAcc = JobAcc;
            // Cleanup runs before seeding as well, so rows left by a run that stopped before
            // Dispose do not collide with the inserts below.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Flag, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values " +
                "(@p0, 'S12 Worker', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p1, 'S12 Jobwork Purchase', 0, 0, 'A', '', 0, 0, 0, 'F')", Worker, JobAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtPerson2, AD_City, AD_Transport, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, '', '', 'Surat', '', 'F', 'F', 'F', 'F', 'F'), (@p1, '', 'J', '', '', 'F', 'F', 'F', 'F', 'F')", Worker, JobAcc);
            // Each entry pairs a table with its key column, split on '|' into p[0] and p[1].
            foreach (var t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                var p = t.Split('|');
                // Builds a list such as "c1 = ifnull(c1, 0),c2 = ifnull(c2, 0)" from every
                // decimal, int, tinyint or double column of the table. The update below then turns
                // numeric columns that the inserts left null into 0, while stored numbers are
                // unchanged.
                var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double')", p[0]));
                TestDb.Exec("update " + p[0] + " set " + cols + " where " + p[1] + " in (@p0, @p1)", Worker, JobAcc);
            }
            // The placeholder rows with id 0 are inserted only when absent and Cleanup does not
            // delete them, so repeated runs neither duplicate nor remove them.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // the reopened lines join their second item (0) and HSN code (0)
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            // Same check-then-insert for the HSN row with id 0.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from g_hsn_master where HM_Id = 0")) == 0)
                TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_Desc, HM_DeleteFlag) values (0, '', '-', 'F')");
            // The group row, flagged 'G', is inserted before the item that names it in IM_GrpNo.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'S12 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_SRate1, IM_DeleteFlag) values (@p0, 'S12 Grey', 'I', @p1, 0, 0, 0, 0, 0, 0, 'F')", Item, Group);
        }

        public void Dispose()
        {
            Cleanup();
            Program.oGlobal.jobworkpurchaseAcc = oldJobAcc;
            // (the bills' FormClosed leave a fresh bill there)
            Program.frmZJobworkPurchaseNew = oldEntry;
        }

        /// <summary>
        /// Closes open forms of the three tested types, then deletes the test rows children first.
        /// reference and purchase_transaction find their bills through purchase_master by worker
        /// id, so deleting purchase_master first would leave those rows unreachable.
        /// </summary>
        static void Cleanup()
        {
            // ToList copies the matches first, since closing a form changes Application.OpenForms
            // while it would still be enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmJobworkPurchaseGSMNew || f is frmJobworkPurchaseNew1 || f is frmJobworkPurchaseNewkITY2).ToList())
                f.Close();
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Worker);
            // rate_list rows of the worker are removed here because the rate type test inserts
            // one.
            TestDb.Exec("delete from rate_list where R_CustId = @p0", Worker);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
        }

        /// <summary>Fills the bill of process P1 with one line of 3 pcs at 40 and hands over the
        /// purchase that Set_DataObject made of it, as btnSave_Click does past the licence check.</summary>
        static ABM6_Invoice.Defination.Purchase Fill_Bill(Form entry, string billNo)
        {
            // Shown and pumped with DoEvents so the form's load code runs before its handlers are
            // called directly.
            entry.Show();
            Application.DoEvents();
            // The Activated handler is named after the form's type, so building the name lets one
            // helper serve all three forms.
            FormsDriver.Click(entry, entry.GetType().Name + "_Activated");
            // (the worker list is a grid list, or a plain list on the process 2 bill)
            var cust = FormsDriver.Get<Control>(entry, "alstCustomer");
            cust.GetType().GetProperty("SelId").SetValue(cust, (int)Worker);
            cust.GetType().GetProperty("SelText").SetValue(cust, "S12 Worker");
            // Called after SelId is set, so the selection handler sees worker 780001.
            FormsDriver.Call(entry, "alstCustomer_SelIndexChanged");
            foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                FormsDriver.Get<DateTimePicker>(entry, d).Value = Day;
            // Suffix P1 is the process that Assert_Saved expects in IM_Suffix.
            FormsDriver.Get<TextBox>(entry, "txtSuffix").Text = "P1";
            FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "1";
            FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text = billNo;
            FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = billNo;
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), Group);
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "S12 Grey";
            // One line of 3 pieces at rate 40, which Assert_Saved expects stored as a bill amount
            // of 120.000 (3 × 40).
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "3";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "40";
            FormsDriver.Click(entry, "btnAdd_Click");
            // The line is added before Set_DataObject builds ObjInvoice from the form, so the
            // returned bill carries it.
            FormsDriver.Call(entry, "Set_DataObject");
            var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(entry, "ObjInvoice");
            // The bill is marked New with an empty WhereCondition, and the user and year are
            // filled as btnSave_Click fills them.
            bill.SaveFlag = "New"; bill.WhereCondition = "";
            bill.UserId__IM_UserId = Program.UserId; bill.Year__IM_Year = Program.CurrentYear;
            return bill;
        }

        static ABM6_Invoice.DataLayer.PurchaseDL DL(Form entry)
        {
            return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(entry, "ObjPurchaseDL");
        }

        /// <summary>The saved bill holds the worker's line.</summary>
        static void Assert_Saved(long id, string billNo)
        {
            // On failure the assertion message carries what FormsDriver.Said reports, so the cause
            // shows in the test output.
            Assert.True(id > 0, FormsDriver.Said());
            // The master row is read back as suffix|bill number|account|amount, e.g.
            // "P1|S12G-1|780002|120.000", which shows the fixture's jobwork account reached
            // IM_SalesAccId.
            Assert.Equal("P1|" + billNo + "|" + JobAcc + "|120.000", TestDb.Scalar("select concat(IM_Suffix, '|', IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("3.000|40.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
        }

        /// <summary>A new screen reopened on the saved bill in Edit shows the bill number and the
        /// line's item, pieces, rate and amount.</summary>
        static void Assert_Saved_And_Reopened(long id, string billNo, Form reopened)
        {
            Assert_Saved(id, billNo);
            try
            {
                // SaveFlag is set to Edit before Show, so the form loads as an edit of an existing
                // bill.
                FormsDriver.Set(reopened, "SaveFlag", "Edit");
                reopened.Show();
                Application.DoEvents();
                FormsDriver.Click(reopened, reopened.GetType().Name + "_Activated");
                FormsDriver.Call(reopened, "Fill_ControlsWithData", id);
                Assert.Equal(billNo, FormsDriver.Get<TextBox>(reopened, "txtPurchaseInvNo").Text);
                var grid = FormsDriver.Get<DataGridView>(reopened, "dataGridView1");
                // Row 1 holds the single line; columns 4, 28, 34 and 35 are read as item, pieces,
                // rate and amount, the last being 3 × 40 = 120.
                Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                Assert.Equal(3.0, Convert.ToDouble(grid[28, 1].Value));
                Assert.Equal(40.0, Convert.ToDouble(grid[34, 1].Value));
                Assert.Equal(120.0, Convert.ToDouble(grid[35, 1].Value));
                // An empty Said at the end means the reopening raised no message.
                Assert.Equal("", FormsDriver.Said());
            }
            finally { reopened.Close(); }
        }

        [Fact]
        public void Gsm_jobwork_purchase_saves_a_bill_and_reopens_it()
        {
            // The entry is closed in finally before the assertions, so they read only what reached
            // the database.
            var entry = new frmJobworkPurchaseGSMNew();
            long id;
            // This form saves through Save_InJobworkForGSM; the other two use
            // Save_InJobworkForQuadalio.
            try { id = DL(entry).Save_InJobworkForGSM(Fill_Bill(entry, "S12G-1")); }
            finally { entry.Close(); }
            // A fresh instance reopens the bill, so nothing carries over from the form that saved
            // it.
            Assert_Saved_And_Reopened(id, "S12G-1", new frmJobworkPurchaseGSMNew());
        }

        [Fact]
        public void New1_jobwork_purchase_saves_a_bill_and_reopens_it()
        {
            var entry = new frmJobworkPurchaseNew1();
            long id;
            try { id = DL(entry).Save_InJobworkForQuadalio(Fill_Bill(entry, "S12N-1")); }
            finally { entry.Close(); }
            Assert_Saved_And_Reopened(id, "S12N-1", new frmJobworkPurchaseNew1());
        }

        [Fact]
        public void Process2_jobwork_purchase_saves_a_bill()
        {
            // (nothing reopens this bill: it has no reading code)
            var entry = new frmJobworkPurchaseNewkITY2();
            long id;
            try { id = DL(entry).Save_InJobworkForQuadalio(Fill_Bill(entry, "S12K-1")); }
            finally { entry.Close(); }
            Assert_Saved(id, "S12K-1");
            Assert.Equal("", FormsDriver.Said());
        }

        [Fact]
        public void Process2_jobwork_purchase_takes_the_workers_rate_list_rate_when_its_rate_type_is_2()
        {
            // A rate list row of 35 for this worker and item; Cleanup removes it by R_CustId.
            TestDb.Exec("insert into rate_list (R_Id, R_MacId, R_RecId, R_UserId, R_CustId, R_ItemId, R_Rate, R_Grate, R_SizeId, R_FromQty) values (780005, 0, 0, 0, @p0, @p1, 35, 0, 0, 0)", Worker, Item);
            // The company setting ItemRateType 2 in the process 2 section is deleted again in
            // finally, so other tests see the file without it.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess2", "ItemRateType", "2");
            var entry = new frmJobworkPurchaseNewkITY2();
            try
            {
                entry.Show();
                Application.DoEvents();
                // Only SelId and SelText are set on the customer list; no customer handler is
                // called before the item handler runs.
                var cust = FormsDriver.Get<ObbeNix.ObbeNix>(entry, "alstCustomer");
                cust.SelId = (int)Worker; cust.SelText = "S12 Worker";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
                item.SelId = (int)Item; item.SelText = "S12 Grey";
                // With worker 780001 and item 780004 selected, the item handler is expected to put
                // the 35 from the rate list row into txtRate.
                FormsDriver.Call(entry, "alstItem_SelIndexChanged");
                Assert.Equal("35", FormsDriver.Get<TextBox>(entry, "txtRate").Text);
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                entry.Close();
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess2", "ItemRateType");
            }
        }
    }
}
