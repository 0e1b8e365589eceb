/*
 * Checks the lists and one report that the main window opens, against rows written straight into
 * the database. The lists cover jobwork purchase bills filtered by process and account, the list's
 * edit and new buttons opening the entry form, and agent commission paid and pending; the report
 * shows pending raw material after issues. The constructor sets the program's two jobwork purchase
 * accounts to test ids, deletes the worker's earlier rows, and seeds the worker, the accounts and
 * the item. Each test then inserts its own rows, often through Bill, shows the form through Grid
 * and reads cells through Cell.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The jobwork purchase lists the main window opens (frmJobworkPurchaseMATList,
    /// GPurchase.frmGJobworkPurchaseProcessList, frmAgentcommListPurchase) and the pending raw
    /// material report (MDI.frmPendinRowMaterial), on rows of worker 987011, jobwork purchase
    /// account 987021, GST jobwork purchase account 987022 and item 987031.
    /// </summary>
    public class JobworkPurchaseMainWindowFormsTests
    {
        /// <summary>
        /// The ids are fixed so the constructor can delete rows left by earlier runs before
        /// seeding.
        /// </summary>
        const long Worker = 987011, JobAcc = 987021, GstJobAcc = 987022, Item = 987031;
        static readonly DateTime Day = new DateTime(2024, 6, 10);

        public JobworkPurchaseMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            // Both accounts are set before any list loads, since the lists are checked for
            // filtering by them.
            Program.oGlobal.jobworkpurchaseAcc = JobAcc;
            Program.oGlobal.GSTJobPurchaseAcc = GstJobAcc;
            // Children go before purchase_master, because these deletes find their bills through
            // purchase_master by worker id.
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Worker);
            // Challan rows of the pending report test are cleared here as well.
            TestDb.Exec("delete from purchasechallan_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Worker, JobAcc, GstJobAcc);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Worker);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Test JP Worker', 0, 'A', '', 'F'), (@p1, 'Test JP Jobwork Purchase', 0, 'A', '', 'F'), (@p2, 'Test JP GST Jobwork', 0, 'A', '', 'F')", Worker, JobAcc, GstJobAcc);
            // the detail row as the account screen saves it (flags 'F', ids 0)
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_GStateCode, AD_TaxTypeId, AD_InvTypeId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, " +
                "AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_RateListId, AD_CommRate) values " +
                "(@p0, 'Surat', '', '27', 0, 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)", Worker);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'Test JP Grey')", Item);
            // Run after the inserts, so the seeded rows carry 0 rather than null in their numeric
            // columns.
            Zero_Numbers("account_master", "AM_AccId", Worker);
            Zero_Numbers("account_detail", "AD_AccId", Worker);
        }

        /// <summary>A bill of the worker as the jobwork purchase screens save it (numbers 0 where not given).</summary>
        static void Bill(long id, string invoiceNo, string suffix, long salesAcc, double amount)
        {
            // Parameters are reused: @p2 fills both IM_InvoiceNo and IM_CustRefNo, and @p1 fills
            // the date, challan date and LR date. The prefix is always 'J' and the year is the
            // company's current year.
            TestDb.Exec("insert into purchase_master (IM_Id, IM_Date, IM_InvoiceNo, IM_Suffix, IM_Prefix, IM_Year, IM_CustId, IM_AgentId, IM_OrderId, IM_SalesAccId, IM_BillAmt, IM_CustRefNo, IM_ChallanDate, IM_LRDate) " +
                "values (@p0, @p1, @p2, @p3, 'J', @p4, @p5, 0, 0, @p6, @p7, @p2, @p1, @p1)", id, Day, invoiceNo, suffix, Program.MyCmp2.CurrentYear, Worker, salesAcc, amount);
            // the other numeric columns as a saved bill holds them
            Zero_Numbers("purchase_master", "IM_Id", id);
        }

        /// <summary>Sets the empty numeric columns of the row to 0, as the screens' saves leave them.</summary>
        static void Zero_Numbers(string table, string key, long id)
        {
            // Reads the table's decimal, int, tinyint and double column names over its own
            // connection, then builds the update.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal','int','tinyint','double')", cn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(r.GetString(0));
            }
            // Each column c becomes "c = ifnull(c, 0)", joined with ", ", so only null values
            // become 0 and stored numbers stay.
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + key + " = @p0", id);
        }

        static DataGridView Grid(Form form)
        {
            // Shown and pumped so the form's load code fills the grid before it is returned.
            form.Show();
            Application.DoEvents();
            return FormsDriver.Get<DataGridView>(form, "dataGridView1");
        }

        /// <summary>
        /// Takes row before column, while the DataGridView indexer takes column first.
        /// </summary>
        static string Cell(DataGridView grid, int row, int col)
        {
            return grid[col, row].Value.ToString();
        }

        [Fact]
        public void Jobwork_purchase_list_shows_the_bills_of_its_process()
        {
            // Of three bills only 987101 is P1 on the jobwork account: 987102 is process P2 and
            // 987103 is on the GST account.
            Bill(987101, "JP-1", "P1", JobAcc, 1500);
            Bill(987102, "JP-2", "P2", JobAcc, 700);
            Bill(987103, "JP-3", "P1", GstJobAcc, 900);
            var form = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { Suffix = "P1" };
            try
            {
                var grid = Grid(form);
                Assert.Equal("", FormsDriver.Said());
                // The bills fill the screen below its period (the theme's work box took the screen).
                Assert.True(grid.Top < form.ClientSize.Height / 2, grid.Top + " of " + form.ClientSize.Height);
                // Two rows: the bill's, read at row 0, and a second row whose amount column shows
                // 1500.00, the only bill's amount.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("987101", Cell(grid, 0, 0));
                Assert.Equal("Test JP Worker", Cell(grid, 0, 4));
                Assert.Equal("1500.00", Cell(grid, 1, 6));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Jobwork_purchase_list_edit_opens_the_bill_in_the_jobwork_purchase_screen()
        {
            Bill(987101, "JP-1", "P1", JobAcc, 1500);
            // in the main window, as the menu opens it: the entry screen becomes its child too
            var main = new Form { IsMdiContainer = true };
            main.Show();
            var form = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { Suffix = "P1", MdiParent = main };
            ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew opened = null;
            try
            {
                var grid = Grid(form);
                // Row 0 is selected before Edit so the list has a bill to open.
                grid.CurrentCell = grid[1, 0];
                FormsDriver.Click(form, "btnEdit_Click");
                // The opened entry is found among all open forms; the last match is kept.
                foreach (Form f in Application.OpenForms)
                    if (f is ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew) opened = (ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew)f;
                Assert.NotNull(opened);
                // (the entry screen's own grid layout and TDS settings are not in the test
                // company, so the messages it raises about them are not checked here)
                Assert.Equal("Edit", opened.SaveFlag);
                Assert.Equal("JP-1", FormsDriver.Get<TextBox>(opened, "txtInvoiceNo").Text);
                Assert.Equal("P1", FormsDriver.Get<TextBox>(opened, "txtSuffix").Text);
            }
            finally
            {
                // Closing the MDI parent also closes the list and the entry it opened.
                main.Close();
            }
        }

        /// <summary>New opens the entry under the list's process, by which the bill is numbered
        /// and listed (it was saved with no suffix: not listed, and the next one refused).</summary>
        [Fact]
        public void Jobwork_purchase_list_new_opens_the_entry_under_its_process()
        {
            var main = new Form { IsMdiContainer = true };
            main.Show();
            var form = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { Suffix = "P2", MdiParent = main };
            try
            {
                Grid(form);
                FormsDriver.Click(form, "btnNew_Click");
                // The last MDI child is taken as the entry that btnNew_Click opened.
                var opened = (Form)main.MdiChildren[main.MdiChildren.Length - 1];
                // Activated is called before txtSuffix is read, which must then show the list's
                // P2.
                FormsDriver.Click(opened, "frmJobworkPurchaseMATNew_Activated");
                Assert.Equal("P2", FormsDriver.Get<TextBox>(opened, "txtSuffix").Text);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void Jobwork_purchase_list_with_process_flag_shows_every_process()
        {
            Bill(987101, "JP-1", "P1", JobAcc, 1500);
            Bill(987102, "JP-2", "P2", JobAcc, 700);
            // ProcessFlag "T" with no suffix, so bills of both P1 and P2 are expected.
            var form = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { ProcessFlag = "T" };
            try
            {
                var grid = Grid(form);
                // Three rows: the two bills and a last row whose amount is 1500 + 700 = 2200.00.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("2200.00", Cell(grid, 2, 6));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Gst_jobwork_purchase_process_list_shows_the_bills_of_the_gst_jobwork_account()
        {
            // A GST account bill with no suffix and a P1 bill on the jobwork account, each given
            // one line row (50 and 20 metres).
            Bill(987103, "GJ-1", "", GstJobAcc, 900);
            Bill(987104, "JP-4", "P1", JobAcc, 400);
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Mtrs, IT_Pcs) values (987103, 1, @p0, 50, 1), (987104, 1, @p0, 20, 1)", Item);
            var form = new ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessList { Suffix = "P2" };
            try
            {
                var grid = Grid(form);
                Assert.Equal("", FormsDriver.Said());
                // Only the GST account's bill is listed even though the list's suffix is P2: GJ-1
                // in row 0, and 900.00 in row 1.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("GJ-1", Cell(grid, 0, 3));
                Assert.Equal("900.00", Cell(grid, 1, 6));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Agent_commission_purchase_list_shows_paid_and_pending()
        {
            Bill(987105, "AC-1", "", JobAcc, 1000);
            // An 'SC' row of 1000 for bill 987105, and a payment row 987106 of type 'P' for 400
            // that refers back to it.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_RefId, R_RefType, R_Amt, R_No) values (987105, 'SC', 0, '', 1000, ''), (987106, 'P', 987105, 'P', 400, 'V1')");
            var form = new ABM_6.Forms.InvoiceP.frmAgentcommListPurchase();
            try
            {
                var grid = Grid(form);
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("400.00", Cell(grid, 0, 6));
                // Pending is 1000 − 400 = 600.
                Assert.Equal("600.00", Cell(grid, 1, 7));
            }
            finally
            {
                form.Close();
                // Deleted here because the constructor only deletes reference rows whose R_Id is a
                // bill of the worker, which 987106 is not.
                TestDb.Exec("delete from reference where R_Id in (987105, 987106)");
            }
        }

        [Fact]
        public void Pending_raw_material_report_subtracts_the_issued_metres()
        {
            TestDb.Exec("insert into purchasechallan_master (IM_Id, IM_Date, IM_InvoiceNo, IM_CustRefNo, IM_CustId) values (987201, @p0, 'PC-1', 'B-7', @p1)", Day, Worker);
            // A 'P' row of 100 metres for challan 987201, and two 'JO' rows of 30 and 25 that
            // point back to it through SR_RefId with SR_RefType 'P'.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_SRNo, SR_ItemId, SR_AccId, SR_Type, SR_Clear, SR_Mtrs, SR_RefId, SR_RefType) values " +
                "(987201, 1, @p0, @p1, 'P', 'F', 100, 0, ''), (987301, 1, @p0, @p1, 'JO', 'F', 30, 987201, 'P'), (987302, 1, @p0, @p1, 'JO', 'F', 25, 987201, 'P')", Item, Worker);
            var form = new ABM_6.MDI.frmPendinRowMaterial();
            try
            {
                var grid = Grid(form);
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Test JP Grey", Cell(grid, 0, 5));
                // Issued 30 + 25 = 55, and pending 100 − 55 = 45.
                Assert.Equal("55.00", Cell(grid, 0, 7));
                Assert.Equal("45.00", Cell(grid, 0, 8));
            }
            finally { form.Close(); }
        }
    }
}
