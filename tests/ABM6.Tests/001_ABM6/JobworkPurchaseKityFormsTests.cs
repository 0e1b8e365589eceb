/*
 * Tests two more jobwork purchase entry forms. The first saves and reopens a bill with its charge
 * rows, fills its grid from two challans and picks the process 2 worker group for its customer
 * list. The second saves, reopens and edits a line in place. The constructor saves the two program
 * globals it changes, clears leftovers, seeds the worker, accounts, group and item, and copies the
 * footer row names into the company settings; Dispose undoes all of this. Save_New_Bill and
 * Reopen_New_Bill are shared by the last two tests, each of which opens and closes its own forms.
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
    /// Issue #24: the jobwork purchase bills frmJobworkPurchaseNewkITY and
    /// frmJobworkPurchaseNew, brought in beside their built twins frmJobworkPurchaseNewkITY2 and
    /// frmJobworkPurchaseNewVELLAVAN, save a bill of the worker's pieces through their own code
    /// (behind the licence check of btnSave_Click) and reopen it.
    /// Worker 386001, jobwork purchase account 386002, item 386004 of group 386003.
    /// </summary>
    public class JobworkPurchaseKityFormsTests : IDisposable
    {
        /// <summary>
        /// The ids are fixed so Cleanup can find every row the tests create, including rows from an
        /// interrupted run.
        /// </summary>
        const long Worker = 386001, JobAcc = 386002, Group = 386003, Item = 386004;
        static readonly DateTime Day = new DateTime(2024, 6, 12);
        /// <summary>
        /// Previous values of the globals changed below, restored in Dispose.
        /// </summary>
        readonly long oldJobAcc;
        readonly Form oldEntry;

        static JobworkPurchaseKityFormsTests() { MessageBoxes.CloseAll(); }

        public JobworkPurchaseKityFormsTests()
        {
            FormsDriver.Open_Company();
            oldJobAcc = Program.oGlobal.jobworkpurchaseAcc;
            oldEntry = Program.frmZJobworkPurchaseNew;
            Program.oGlobal.jobworkpurchaseAcc = JobAcc;
            // Cleanup before seeding clears rows left by a run that did not reach Dispose.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Flag, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values " +
                "(@p0, 'S13 Worker', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p1, 'S13 Jobwork Purchase', 0, 0, 'A', '', 0, 0, 0, 'F')", Worker, JobAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtPerson2, AD_City, AD_Transport, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, '', '', 'Surat', '', 'F', 'F', 'F', 'F', 'F'), (@p1, '', 'J', '', '', 'F', 'F', 'F', 'F', 'F')", Worker, JobAcc);
            foreach (var t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                var p = t.Split('|');
                // Builds "c = ifnull(c, 0)" for each decimal, int, tinyint or double column of the
                // table, joined by commas, so the update below sets only null numeric columns of
                // the two test accounts to 0.
                var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double')", p[0]));
                TestDb.Exec("update " + p[0] + " set " + cols + " where " + p[1] + " in (@p0, @p1)", Worker, JobAcc);
            }
            // Placeholder rows with id 0 are added only when absent and are not deleted by
            // Cleanup.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // the reopened lines join their second item (0) and HSN code (0)
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from g_hsn_master where HM_Id = 0")) == 0)
                TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_Desc, HM_DeleteFlag) values (0, '', '-', 'F')");
            // The group ('G') is inserted before the item that refers to it through IM_GrpNo.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'S13 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_SRate1, IM_DeleteFlag) values (@p0, 'S13 Grey', 'I', @p1, 0, 0, 0, 0, 0, 0, 'F')", Item, Group);
            // frmJobworkPurchaseNew lays its footer rows out from the company's own section
            // (AddColumns with a charges section reads them there): the shipped rows of the section
            Write_Footer_Rows(true);
        }

        /// <summary>
        /// Copies or deletes 34 keys of the PurchasejobworkNew section: i = 0 gives "NoOfRows" and
        /// i = 1 to 33 give "R01_Name" to "R33_Name" (e.g. i = 7 gives "R07_Name"). With write
        /// true, each value is read from the common settings file (empty if missing) and written
        /// into the company file. With false, the same keys are deleted from the company file.
        /// </summary>
        static void Write_Footer_Rows(bool write)
        {
            for (int i = 0; i <= 33; i++)
            {
                string key = i == 0 ? "NoOfRows" : "R" + i.ToString().PadLeft(2, '0') + "_Name";
                if (write)
                    ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchasejobworkNew", key, ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CommonIniPath, "PurchasejobworkNew", key, ""));
                else
                    ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "PurchasejobworkNew", key);
            }
        }

        public void Dispose()
        {
            Cleanup();
            // The footer keys are deleted after Cleanup has closed any open forms.
            Write_Footer_Rows(false);
            Program.oGlobal.jobworkpurchaseAcc = oldJobAcc;
            // (the bill's FormClosed leaves a fresh bill there)
            Program.frmZJobworkPurchaseNew = oldEntry;
        }

        /// <summary>
        /// Closes the two tested form types, then deletes children before purchase_master, because
        /// the reference and purchase_transaction deletes find their bills through purchase_master
        /// by worker id.
        /// </summary>
        static void Cleanup()
        {
            // ToList takes a copy, since closing forms changes Application.OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmJobworkPurchaseNewkITY || f is frmJobworkPurchaseNew).ToList())
                f.Close();
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Worker);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, JobAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
        }

        [Fact]
        public void Kity_jobwork_purchase_saves_a_bill_and_reopens_it_with_its_charge_rows()
        {
            var entry = new frmJobworkPurchaseNewkITY();
            long id;
            try
            {
                // Shown and pumped so the load code runs before the Activated handler is called
                // directly.
                entry.Show();
                Application.DoEvents();
                FormsDriver.Click(entry, "frmJobworkPurchaseNewkITY_Activated");
                // Here the customer list is an ObbeNixGrid, so SelId and SelText are set without
                // reflection.
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                cust.SelId = (int)Worker; cust.SelText = "S13 Worker";
                FormsDriver.Call(entry, "alstCustomer_SelIndexChanged");
                foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                    FormsDriver.Get<DateTimePicker>(entry, d).Value = Day;
                FormsDriver.Get<TextBox>(entry, "txtSuffix").Text = "P1";
                FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "1";
                FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text = "S13K-1";
                FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = "S13K-1";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), Group);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
                item.SelId = (int)Item; item.SelText = "S13 Grey";
                // One line of 3 pieces at 40, stored as a bill amount of 120.000.
                FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(entry, "txtRate").Text = "40";
                FormsDriver.Click(entry, "btnAdd_Click");
                // what btnSave_Click does past the licence check
                FormsDriver.Call(entry, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(entry, "ObjInvoice");
                // Marked New with an empty WhereCondition and given the user and year, then saved
                // through the form's own PurchaseDL.
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                bill.UserId__IM_UserId = Program.UserId; bill.Year__IM_Year = Program.CurrentYear;
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(entry, "ObjPurchaseDL").Save_InJobworkForQuadalio(bill);
            }
            finally { entry.Close(); }

            Assert.True(id > 0, FormsDriver.Said());
            // For example "P1|S13K-1|386002|120.000": suffix, bill number, jobwork account and
            // amount.
            Assert.Equal("P1|S13K-1|" + JobAcc + "|120.000", TestDb.Scalar("select concat(IM_Suffix, '|', IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("3.000|40.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // The first charge's setting is stored as one comma-separated value; it is split so
            // each part can be matched with the grid cell it returns to.
            var charge1 = Convert.ToString(TestDb.Scalar("select IM_Charges01Perc from purchase_master where IM_Id = @p0", id)).Split(',');
            // The stored description is read back as it was saved, whatever name the footer rows
            // gave it.
            var charge1Desc = Convert.ToString(TestDb.Scalar("select IM_Charges01Desc from purchase_master where IM_Id = @p0", id));

            var reopened = new frmJobworkPurchaseNewkITY();
            try
            {
                // Set before Show, so the form loads as an edit.
                FormsDriver.Set(reopened, "SaveFlag", "Edit");
                reopened.Show();
                Application.DoEvents();
                FormsDriver.Click(reopened, "frmJobworkPurchaseNewkITY_Activated");
                FormsDriver.Call(reopened, "Fill_ControlsWithData", id);
                Assert.Equal("S13K-1", FormsDriver.Get<TextBox>(reopened, "txtPurchaseInvNo").Text);
                var grid = FormsDriver.Get<DataGridView>(reopened, "dataGridView1");
                // Row 1 holds the saved line: item 386004, 3 pieces and an amount of 120.
                Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                Assert.Equal(3.0, Convert.ToDouble(grid[28, 1].Value));
                Assert.Equal(120.0, Convert.ToDouble(grid[35, 1].Value));
                // the charge rows come back through the clm* columns: the first total, charge 1
                // (its description, and its setting split back into the cells it was read from)
                // and the bill amount
                int rows = grid.Rows.Count;
                // Footer rows are counted from the end of the grid: rows - 33 is the first total,
                // rows - 32 is charge 1 and rows - 1 is the bill amount. This way the checks hold
                // however many line rows sit above them.
                Assert.Equal(120.0, Convert.ToDouble(grid[35, rows - 33].Value));
                Assert.Equal(charge1Desc, grid[3, rows - 32].Value.ToString());
                Assert.Equal(charge1[0], grid[31, rows - 32].Value.ToString());
                // Part 1 of the split setting is compared as a number, since the cell may hold it
                // formatted differently from the stored text.
                Assert.Equal(Convert.ToDouble(charge1[1]), Convert.ToDouble(grid[5, rows - 32].Value));
                Assert.Equal(charge1[3], grid[2, rows - 32].Value.ToString());
                // The bill amount in the last row equals the first total of 120, matching the
                // 120.000 stored in IM_BillAmt.
                Assert.Equal(120.0, Convert.ToDouble(grid[35, rows - 1].Value));
                Assert.Equal("", FormsDriver.Said());
            }
            finally { reopened.Close(); }
        }

        [Fact]
        public void Kity_jobwork_purchase_from_two_challans_keeps_every_line_and_challan_number()
        {
            // Two challans, 12 and 15, each with one line of the test item of 2.5 metres whose
            // pieces equal the challan number. Each grid row can therefore be traced to its
            // challan by its pieces.
            var challans = new[] { 12, 15 }.Select(no =>
            {
                var c = new ABM6_Challan.Defination.Challan { ChallanNo__IM_ChallanNo = no.ToString(), CustomerId__IM_CustId = (int)Worker, CustName = "S13 Worker", Prefix__IM_Prefix = "", InvoiceNumber__IM_InvoiceNo = "", LRNo__IM_LRNo = "", AgentName = "", ChallanDate__IM_ChallanDate = Day, LRDate__IM_LRDate = Day };
                c.ItemDetail.Add(new ABM6_Challan.ChallanTransaction { ItemId__IT_ItemId = (int)Item, ItemName = "S13 Grey", Pcs__IT_Pcs = no, Mtrs__IT_Mtrs = 2.5 });
                return c;
            }).ToList();
            var entry = new frmJobworkPurchaseNewkITY();
            try
            {
                entry.Show();
                Application.DoEvents();
                FormsDriver.Click(entry, "frmJobworkPurchaseNewkITY_Activated");
                entry.Fill_ControlsForInvoice(ref challans);
                // The challan numbers are joined in order with a comma: "12" and "15" give
                // "12,15".
                Assert.Equal("12,15", FormsDriver.Get<TextBox>(entry, "txtChallanNo").Text);
                var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                // Rows 1 and 2 hold the two lines in challan order; column 0 is the serial number
                // 1 or 2, column 4 the item and column 29 the 2.5 metres.
                for (int r = 1; r <= 2; r++)
                {
                    Assert.Equal(r.ToString(), grid[0, r].Value.ToString());
                    Assert.Equal(Item.ToString(), grid[4, r].Value.ToString());
                    Assert.Equal(2.5, Convert.ToDouble(grid[29, r].Value));
                }
                // Pieces of 12 and 15 show that each challan kept its own line and neither was
                // merged nor dropped.
                Assert.Equal(12.0, Convert.ToDouble(grid[28, 1].Value));
                Assert.Equal(15.0, Convert.ToDouble(grid[28, 2].Value));
                Assert.Equal("", FormsDriver.Said());
            }
            finally { entry.Close(); }
        }

        [Fact]
        public void Kity_jobwork_purchase_of_process_2_lists_the_workers_of_group_2()
        {
            // Saved here and restored in finally.
            long old2 = Program.oGlobal.WrpGrp2Acc, old3 = Program.oGlobal.WrpGrp3Acc;
            // Groups 2 and 3 get different ids, so the assertion shows which one the list took.
            Program.oGlobal.WrpGrp2Acc = 386012; Program.oGlobal.WrpGrp3Acc = 386013;
            var entry = new frmJobworkPurchaseNewkITY();
            try
            {
                // Suffix P2 is set before the list is asked for; the form is never shown.
                FormsDriver.Set(entry, "Suffix", "P2");
                FormsDriver.Call(entry, "alstCustomer_ShowList");
                // GrpNo holds the id as text, "386012".
                Assert.Equal("386012", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer").GrpNo);
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                // Disposed rather than closed, since it was never shown.
                entry.Dispose();
                Program.oGlobal.WrpGrp2Acc = old2; Program.oGlobal.WrpGrp3Acc = old3;
            }
        }
        /// <summary>Fills a new bill with one line of 3 pcs at 40 and saves what its Set_DataObject
        /// made of it, as btnSave_Click does past the licence check.</summary>
        static long Save_New_Bill()
        {
            // Unlike the other entry, no suffix is typed and alstCustomer_SelIndexChanged is not
            // called; only SelId and SelText are set.
            var entry = new frmJobworkPurchaseNew();
            try
            {
                entry.Show();
                Application.DoEvents();
                FormsDriver.Click(entry, "frmJobworkPurchaseNew_Activated");
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
                cust.SelId = (int)Worker; cust.SelText = "S13 Worker";
                foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                    FormsDriver.Get<DateTimePicker>(entry, d).Value = Day;
                FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "1";
                FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text = "S13N-1";
                FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = "S13N-1";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), Group);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
                item.SelId = (int)Item; item.SelText = "S13 Grey";
                FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(entry, "txtRate").Text = "40";
                FormsDriver.Click(entry, "btnAdd_Click");
                // This form's Set_DataObject returns a bool that must be true; on false the
                // message shows what Said reports.
                Assert.True((bool)FormsDriver.Call(entry, "Set_DataObject"), FormsDriver.Said());
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(entry, "ObjInvoice");
                // Only SaveFlag and WhereCondition are set before Save_InJobwork, whose return
                // value the tests use as the bill id.
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(entry, "ObjPurchaseDL").Save_InJobwork(bill);
            }
            finally { entry.Close(); }
        }

        static frmJobworkPurchaseNew Reopen_New_Bill(long id)
        {
            var reopened = new frmJobworkPurchaseNew();
            // Set before Show so the form loads as an edit; the caller must close the returned
            // form.
            FormsDriver.Set(reopened, "SaveFlag", "Edit");
            reopened.Show();
            Application.DoEvents();
            FormsDriver.Click(reopened, "frmJobworkPurchaseNew_Activated");
            FormsDriver.Call(reopened, "Fill_ControlsWithData", id);
            return reopened;
        }

        [Fact]
        public void New_jobwork_purchase_saves_a_bill_and_reopens_it()
        {
            long id = Save_New_Bill();
            Assert.True(id > 0, FormsDriver.Said());
            // The master row is checked without a suffix: e.g. "S13N-1|386002|120.000".
            Assert.Equal("S13N-1|" + JobAcc + "|120.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            // The line also stores rate type "P".
            Assert.Equal("3.000|40.000|P", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate, '|', IT_RateType) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            var reopened = Reopen_New_Bill(id);
            try
            {
                Assert.Equal("S13N-1", FormsDriver.Get<TextBox>(reopened, "txtPurchaseInvNo").Text);
                var grid = FormsDriver.Get<DataGridView>(reopened, "dataGridView1");
                Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                Assert.Equal(3.0, Convert.ToDouble(grid[28, 1].Value));
                Assert.Equal(120.0, Convert.ToDouble(grid[35, 1].Value));
                Assert.Equal("", FormsDriver.Said());
            }
            finally { reopened.Close(); }
        }

        [Fact]
        public void New_jobwork_purchase_edits_a_reopened_line_in_place_through_its_grid_columns()
        {
            long id = Save_New_Bill();
            var reopened = Reopen_New_Bill(id);
            try
            {
                var grid = FormsDriver.Get<DataGridView>(reopened, "dataGridView1");
                // Selecting row 1 lets Fill_Controls_From_GridView load the saved line into the
                // entry boxes.
                grid.CurrentCell = grid[0, 1];
                FormsDriver.Call(reopened, "Fill_Controls_From_GridView");
                // Only the pieces change, from 3 to 5; the rate stays 40.
                FormsDriver.Get<TextBox>(reopened, "txtPcs").Text = "5";
                FormsDriver.Call(reopened, "AddItem", 0L);
                Assert.True((bool)FormsDriver.Call(reopened, "Set_DataObject"), FormsDriver.Said());
                // Single() fails if AddItem appended a second line, so the check proves the line
                // was replaced in place.
                var line = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(reopened, "ObjInvoice").InvoiceItemDetail.Single();
                Assert.Equal(Item, (long)line.ItemId__IT_ItemId);
                Assert.Equal(5.0, line.Pcs__IT_Pcs);
                Assert.Equal("P", line.RateType__IT_RateType);
                // 5 × 40 = 200, with item and rate type P carried over from the reopened row.
                Assert.Equal(200.0, line.SubTotal__IT_SubTotal);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { reopened.Close(); }
        }
    }
}
