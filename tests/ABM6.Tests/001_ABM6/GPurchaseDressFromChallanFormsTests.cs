/*
 * Integration tests that drive two GST purchase bill forms against the test database. Each class's
 * constructor first deletes and then inserts everything the form reads: the supplier or jobworker
 * and purchase accounts with their groups, tax type 10, invoice type 2, an item, HSN rates and the
 * source challan or jobwork issue. Each test shows the form, runs its Activated handler and fills
 * the bill from the source document. It then runs Set_DataObject and the data layer's save
 * directly, and checks the saved purchase_master row and the row in the matching list form.
 * FormsDriver.Said is called before a step to drop earlier messages and after it to assert that
 * none were raised. Dispose deletes the bills saved for the party after each test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The dress GST purchase bill (frmGPurchaseDressNew) as the purchase challan list opens it:
    /// a bill made from purchase challan 989331 of supplier 989311 (group 989301), one line of
    /// item 989341 (HSN 989351 at 2.5% + 2.5%), GST purchase account 989321 under group 989302
    /// (tax type 10, invoice type 2).
    /// </summary>
    public class GPurchaseDressFromChallanFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids in the 9893xx range; the constructor deletes rows with these ids before
        /// inserting them, so rows left from an earlier run cannot collide on their keys.
        /// </summary>
        const long Suppliers = 989301, PurchaseGrp = 989302, Supplier = 989311, PurchaseAcc = 989321, Challan = 989331, Item = 989341, Hsn = 989351;

        /// <summary>
        /// A static constructor runs once per class, before its first test instance is built.
        /// </summary>
        static GPurchaseDressFromChallanFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// xUnit calls Dispose after each test, and the constructor calls it too, so bills left
        /// from an earlier run are removed before new seeding.
        /// </summary>
        public void Dispose()
        {
            // Transactions go first: the subquery finds them through the purchase_master rows that
            // the next line deletes.
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            // The challan's line and master are removed together; the constructor reinserts both
            // with the same id.
            TestDb.Exec("delete from purchasechallan_transaction where IT_Id = @p0", Challan);
            TestDb.Exec("delete from purchasechallan_master where IM_Id = @p0", Challan);
        }

        /// <summary>Sets every NULL column of the row to 0, '' or a date, as saved rows have them.</summary>
        internal static void No_Nulls(string table, string key, long id)
        {
            // Collects one "column = coalesce(column, default)" clause for each column of the
            // table, read from information_schema for the test database.
            var sets = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select COLUMN_NAME, DATA_TYPE from information_schema.COLUMNS where TABLE_SCHEMA = @s and TABLE_NAME = @t", cn))
            {
                // Schema and table names are passed as parameters; only the update at the end
                // concatenates the table and key names.
                cmd.Parameters.AddWithValue("@s", TestDb.Name);
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string c = r.GetString(0), t = r.GetString(1);
                        // The type decides the default. Names containing char or text get ''
                        // (varchar gives ''). Names containing date, or exactly time, get a fixed
                        // date literal. Blob columns get null and are skipped. Everything else,
                        // such as decimal, int or timestamp, gets 0.
                        string v = t.Contains("char") || t.Contains("text") ? "''" : t.Contains("date") || t == "time" ? "'2024-06-10'" : t.Contains("blob") ? null : "0";
                        // coalesce leaves non-NULL values as they are, so only the columns the
                        // seeding insert omitted change; the backquotes quote the column name.
                        if (v != null) sets.Add("`" + c + "` = coalesce(`" + c + "`, " + v + ")");
                    }
            }
            // One update for the row whose key column equals id; the id is the only parameter.
            TestDb.Exec("update " + table + " set " + string.Join(", ", sets) + " where " + key + " = @p0", id);
        }

        public GPurchaseDressFromChallanFormsTests()
        {
            // The company is opened before the globals below are set, so the settings refer to the
            // seeded accounts for this test.
            FormsDriver.Open_Company();
            // Points the supplier group, purchase group and GST purchase account settings at the
            // ids seeded below.
            Program.oGlobal.GrpSupplier = Suppliers;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.GSTPurchaseAcc = PurchaseAcc;
            // Bills must be deleted before the supplier account whose id they carry is recreated.
            Dispose();
            // Delete-then-insert keeps the constructor repeatable when a previous run left these
            // rows behind.
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Suppliers, PurchaseGrp, Supplier, PurchaseAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Supplier, PurchaseAcc);
            // The two groups are flagged 'G' under group 0; the supplier and purchase accounts are
            // flagged 'A' under their groups, and only the purchase account has AM_Type 'G'.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Dress Creditors', 0, 'G', '', 'F'), (@p1, 'Dress Purchases', 0, 'G', '', 'F'), (@p2, 'Dress Supplier', @p0, 'A', '', 'F'), (@p3, 'Dress GST Purchase', @p1, 'A', 'G', 'F')",
                Suppliers, PurchaseGrp, Supplier, PurchaseAcc);
            // The purchase account's detail carries tax type 10 and invoice type 2, which match
            // the z_taxtype and z_invoicetype rows seeded below; the supplier has state code '27'.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_GStateCode, AD_TaxTypeId, AD_InvTypeId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values (@p0, 'Surat', '27', 0, 0, 'F', 'F', 'F', 'F', 'F'), (@p1, '', '', 10, 2, 'F', 'F', 'F', 'F', 'F')", Supplier, PurchaseAcc);
            // Fills the account_detail columns the insert did not name.
            No_Nulls("account_detail", "AD_AccId", Supplier);
            No_Nulls("account_detail", "AD_AccId", PurchaseAcc);
            // Account 0 is inserted only when absent, and Dispose never removes it.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Tax type 10 and invoice type 2 are replaced on each run; the jobwork and grocery
            // classes reseed the same rows.
            TestDb.Exec("delete from z_taxtype where Z_Id = 10");
            TestDb.Exec("insert into z_taxtype (Z_Id, z_taxtype, Z_Flag, Z_InvType) values (10, 'GST', 'Y', '2')");
            TestDb.Exec("delete from z_invoicetype where Z_Id = 2");
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (2, 'Tax Invoice')");

            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            // The item's IM_HSNId links it to the HSN row seeded below, which supplies the line's
            // tax rates.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_HSNId) values (@p0, 'Dress S6 Kurti', 0, @p1)", Item, Hsn);
            No_Nulls("items", "IM_ItemId", Item);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("delete from g_hsn_transaction where HT_Id = @p0", Hsn);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '6204')", Hsn);
            No_Nulls("g_hsn_master", "HM_Id", Hsn);
            // One rate row with start and end rate 0, CGST 2.5, SGST 2.5 and IGST 5.
            TestDb.Exec("insert into g_hsn_transaction (HT_Id, HT_StartRate, HT_EndRate, HT_CGST, HT_SGST, HT_IGST) values (@p0, 0, 0, 2.5, 2.5, 5)", Hsn);

            // The challan number 'PC-7' is what the bill's txtChallanNo must show after filling.
            TestDb.Exec("insert into purchasechallan_master (IM_Id, IM_CustId, IM_AgentId, IM_HasteId, IM_Type, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_LRDate) values (@p0, @p1, 0, 0, 'PC', 'PC', 7, 'PC-7', '2024-06-10', '2024-06-10')", Challan, Supplier);
            No_Nulls("purchasechallan_master", "IM_Id", Challan);
            // One line of 10 pcs at 100 with subtotal 1000; at 2.5% + 2.5% this gives 1000 + 25 +
            // 25 = 1050, the bill amount asserted after saving.
            TestDb.Exec("insert into purchasechallan_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_HSNId, IT_Pcs, IT_Mtrs, IT_RateType, IT_StockQty, IT_Rate, IT_SubTotal, IT_PTS) values (@p0, 1, @p1, @p2, 10, 0, 'P', 10, 100, 1000, '0')", Challan, Item, Hsn);
            No_Nulls("purchasechallan_transaction", "IT_Id", Challan);
        }

        [Fact]
        public void Purchase_bill_made_from_a_challan_without_an_lr_date_takes_its_lines()
        {
            // Clears the LR date that the constructor set, so filling must cope with a NULL
            // IM_LRDate.
            TestDb.Exec("update purchasechallan_master set IM_LRDate = null where IM_Id = @p0", Challan);
            // SelectedChallanNo and strChallanId are set before Show, so the Activated handler
            // already sees the challan.
            var form = new ABM_6.Forms.GPurchase.frmGPurchaseDressNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", strChallanId = Challan.ToString(), SelectedChallanNo = 1 };
            try
            {
                form.Show();
                Application.DoEvents();
                // Runs the Activated handler by name rather than relying on window activation.
                FormsDriver.Click(form, "frmGPurchaseDressNew_Activated");
                // Discards any messages raised while opening, so the next check sees only those
                // from filling.
                FormsDriver.Said();
                form.Fill_DirectData_FromChallan(Challan.ToString());
                Assert.Equal("", FormsDriver.Said());
                // Column 10 of grid row 1 reads "I" once the challan line is in.
                Assert.Equal("I", Convert.ToString(FormsDriver.Get<DataGridView>(form, "dataGridView1")[10, 1].Value));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Purchase_bill_made_from_a_challan_is_saved_with_its_line_and_tax()
        {
            var form = new ABM_6.Forms.GPurchase.frmGPurchaseDressNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", strChallanId = Challan.ToString(), SelectedChallanNo = 1 };
            long id;
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGPurchaseDressNew_Activated");
                // Picks the first entry of any of these combos that has entries but no selection,
                // so Set_DataObject finds a value in each.
                foreach (string cmb in new[] { "cmbtaxtype", "cmbInvType", "cmbSales" })
                {
                    var c = FormsDriver.Get<ComboBox>(form, cmb);
                    if (c.Items.Count > 0 && c.SelectedIndex < 0) c.SelectedIndex = 0;
                }
                FormsDriver.Said();
                form.Fill_DirectData_FromChallan(Challan.ToString());
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("I", Convert.ToString(grid[10, 1].Value));
                Assert.Equal("PC-7", FormsDriver.Get<TextBox>(form, "txtChallanNo").Text);

                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "DRS-6";
                // Runs the save steps directly: Set_DataObject builds ObjInvoice, and
                // ObjPurchaseDL.Save stores it and returns the new bill id.
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                // SaveFlag and WhereCondition are set on the bill object itself before it is
                // handed to Save.
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(bill);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.True(id > 0);
            }
            finally { form.Close(); }
            // Reads back the bill by the returned id; txtPurchaseInvNo is stored as IM_CustRefNo.
            Assert.Equal("DRS-6", Convert.ToString(TestDb.Scalar("select IM_CustRefNo from purchase_master where IM_Id = @p0", id)));
            // 1050 = 1000 subtotal + 25 CGST + 25 SGST from the challan line.
            Assert.Equal(1050m, Convert.ToDecimal(TestDb.Scalar("select IM_BillAmt from purchase_master where IM_Id = @p0", id)));
            // Exactly one transaction row carries the challan's item.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item)));

            // the GST purchase list of the menus shows it
            var list = new ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIOList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmGPurchasediscountBELLEVIOList_Activated");
                // The value is set as a decimal, because SelectedValue is matched against the
                // combo's bound values by equality, including their type.
                FormsDriver.Get<ComboBox>(list, "cmbsales").SelectedValue = (decimal)PurchaseAcc;
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // The period spans the bill's date, so the list includes it.
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                list.Fill_InvoiceGridView();
                // (the list's totals row under Mono: its messages are not checked, as in the
                // GST purchase list's own test)
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                // The loop stops one short of the grid's last row; if several rows match, the last
                // one wins.
                for (int i = 0; i < dg.Rows.Count - 1; i++)
                    if (Convert.ToString(dg["IM_Id", i].Value) == id.ToString()) row = i;
                Assert.True(row >= 0);
                // The pending amount equals the whole 1050 bill amount.
                Assert.Equal(1050m, Convert.ToDecimal(dg["PendingAmt", row].Value));
            }
            finally { list.Close(); }
        }
    }

    /// <summary>
    /// The GST jobwork purchase bill (frmGJobworkPurchaseNew) as the process-1 list opens it:
    /// the jobworker's bill for jobwork issue 989431 (prefix JO, suffix P1) of jobworker 989411
    /// (group 989401): 20 pcs of item 989441 at 15, taxed through the jobworker HSN 989451 at
    /// 2.5% + 2.5%; GST purchase account 989421 under group 989402.
    /// </summary>
    public class GJobworkPurchaseFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids in the 9894xx range, kept apart from the dress class's 9893xx rows.
        /// </summary>
        const long Workers = 989401, PurchaseGrp = 989402, Worker = 989411, PurchaseAcc = 989421, Issue = 989431, Item = 989441, Hsn = 989451;

        static GJobworkPurchaseFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// Besides deleting the worker's bills and the issue, Dispose resets the jobworker HSN and
        /// jobwork purchase account settings to 0.
        /// </summary>
        public void Dispose()
        {
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from jobwork_master where IM_Id = @p0", Issue);
            // Resetting these after each test keeps the jobworker HSN setting from reaching tests
            // of other classes.
            Program.oGlobal.HSNIdJobworker = 0;
            Program.oGlobal.GSTJobPurchaseAcc = 0;
        }

        public GJobworkPurchaseFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpSupplier = Workers;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.GSTPurchaseAcc = PurchaseAcc;
            // Dispose zeroes HSNIdJobworker and GSTJobPurchaseAcc, so it must run before the next
            // two lines set them.
            Dispose();
            Program.oGlobal.HSNIdJobworker = Hsn;
            Program.oGlobal.GSTJobPurchaseAcc = PurchaseAcc;
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Workers, PurchaseGrp, Worker, PurchaseAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, PurchaseAcc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Job Workers', 0, 'G', '', 'F'), (@p1, 'Job Purchases', 0, 'G', '', 'F'), (@p2, 'Job Worker S6', @p0, 'A', '', 'F'), (@p3, 'Job GST Purchase', @p1, 'A', 'G', 'F')",
                Workers, PurchaseGrp, Worker, PurchaseAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_GStateCode, AD_TaxTypeId, AD_InvTypeId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values (@p0, 'Surat', '27', 0, 0, 'F', 'F', 'F', 'F', 'F'), (@p1, '', '', 10, 2, 'F', 'F', 'F', 'F', 'F')", Worker, PurchaseAcc);
            GPurchaseDressFromChallanFormsTests.No_Nulls("account_detail", "AD_AccId", Worker);
            GPurchaseDressFromChallanFormsTests.No_Nulls("account_detail", "AD_AccId", PurchaseAcc);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            TestDb.Exec("delete from z_taxtype where Z_Id = 10");
            TestDb.Exec("insert into z_taxtype (Z_Id, z_taxtype, Z_Flag, Z_InvType) values (10, 'GST', 'Y', '2')");
            TestDb.Exec("delete from z_invoicetype where Z_Id = 2");
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (2, 'Tax Invoice')");
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            // The item has HSN id 0, so the line's tax can only come from the jobworker HSN set in
            // the settings.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_HSNId) values (@p0, 'Job S6 Stitching', 0, 0)", Item);
            GPurchaseDressFromChallanFormsTests.No_Nulls("items", "IM_ItemId", Item);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("delete from g_hsn_transaction where HT_Id = @p0", Hsn);
            // The jobworker HSN gets its own master and a rate row of 2.5% + 2.5%, inserted next.
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '9988')", Hsn);
            GPurchaseDressFromChallanFormsTests.No_Nulls("g_hsn_master", "HM_Id", Hsn);
            TestDb.Exec("insert into g_hsn_transaction (HT_Id, HT_StartRate, HT_EndRate, HT_CGST, HT_SGST, HT_IGST) values (@p0, 0, 0, 2.5, 2.5, 5)", Hsn);
            // The issue has number 'JO-31', prefix JO and suffix P1. IM_HasteId holds the item id,
            // and the counts 20 and 15 give a bill amount of 300 (20 × 15).
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvoiceNo, IM_Date, IM_CustId, IM_HasteId, IM_CommAmt, IM_CommPer, IM_BillAmt, IM_Remarks1) values (@p0, 'JO', 'P1', 'JO-31', '2024-06-10', @p1, @p2, 20, 15, 300, '')", Issue, Worker, Item);
        }

        [Fact]
        public void Jobworker_bill_of_an_issue_is_saved_with_its_tax()
        {
            // Only strChallanId names the issue; unlike the challan bill, SelectedChallanNo is not
            // set.
            var form = new ABM_6.Forms.GPurchase.frmGJobworkPurchaseNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", strChallanId = Issue.ToString() };
            long id;
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGJobworkPurchaseNew_Activated");
                foreach (string cmb in new[] { "cmbtaxtype", "cmbInvType", "cmbSales" })
                {
                    var c = FormsDriver.Get<ComboBox>(form, cmb);
                    if (c.Items.Count > 0 && c.SelectedIndex < 0) c.SelectedIndex = 0;
                }
                FormsDriver.Said();
                // Takes no argument and fills the bill from the form's strChallanId; the issue
                // number must then appear in txtChallanNo.
                form.Fill_DirectData_FromJobwork_Quavalia_P1();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("JO-31", FormsDriver.Get<TextBox>(form, "txtChallanNo").Text);

                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "JOB-6";
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                // Jobwork bills are stored through Save_InJobwork, not Save.
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save_InJobwork(bill);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.True(id > 0);
            }
            finally { form.Close(); }
            // The bill is found through the worker, since Dispose leaves that worker with no other
            // bills.
            object billId = TestDb.Scalar("select IM_Id from purchase_master where IM_CustId = @p0", Worker);
            Assert.NotNull(billId);
            Assert.Equal("JOB-6", Convert.ToString(TestDb.Scalar("select IM_CustRefNo from purchase_master where IM_Id = @p0", billId)));
            // 315 = 300 + 7.5 CGST + 7.5 SGST at the jobworker HSN's rates.
            Assert.Equal(315m, Convert.ToDecimal(TestDb.Scalar("select IM_BillAmt from purchase_master where IM_Id = @p0", billId)));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", billId, Item)));

            var list = new ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessList();
            list.Show();
            Application.DoEvents();
            try
            {
                // A wide date range makes the list include the bill whatever its stored date.
                FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = new DateTime(2000, 1, 1);
                FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = new DateTime(2099, 12, 31);
                // Fill_GridView reads the two pickers, so they are set first.
                list.Fill_GridView();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                // Every grid row is searched, and column 0 holds the bill id.
                for (int i = 0; i < dg.Rows.Count; i++)
                    if (Convert.ToString(dg[0, i].Value) == billId.ToString()) row = i;
                // When the bill is missing, the messages collected by Said become the failure
                // text.
                Assert.True(row >= 0, FormsDriver.Said());
                // Column 5 shows the party's bill number and column 6 the amount, formatted with
                // two decimals.
                Assert.Equal("JOB-6", Convert.ToString(dg[5, row].Value));
                Assert.Equal("315.00", Convert.ToString(dg[6, row].Value));
            }
            finally { list.Close(); }
        }
    }
}
