/*
 * Drives the agency list 2 form against a live test database. The constructor inserts five
 * accounts and two agency bills, each with one line, and every test opens the list over a period
 * that holds them and picks the bill's row. From there a test edits and deletes the bill, prints
 * it, or is refused the delete. Dispose runs before the inserts as well as after each test, so
 * rows left by an earlier run cannot clash with the fixed ids. It also clears the shared Program
 * form references and row flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Agency list 2: its own entry is written nowhere; it finds an agency bill, opens
    /// it in the built agency entry frmInvoiceAgencyFoldNew and deletes it; a bill with a receipt
    /// against it is not deleted.
    /// </summary>
    public class AgencyInvoiceList2FormsTests : IDisposable
    {
        /// <summary>
        /// The account ids form one block from 440001 to 440005, so the 'between CustParty and
        /// Agent' deletes in Dispose reach all five accounts and no others.
        /// </summary>
        const long CustParty = 440001, Customer = 440002, SuppParty = 440003, Supplier = 440004, Agent = 440005;
        const long Bill = 440011, Other = 440012;

        static AgencyInvoiceList2FormsTests() { MessageBoxes.CloseAll(); }

        public AgencyInvoiceList2FormsTests()
        {
            FormsDriver.Open_Company();
            // Clears any rows with these ids first, so the inserts below do not collide with
            // leftovers of a failed run.
            Dispose();
            foreach (long id in new[] { CustParty, Customer, SuppParty, Supplier, Agent })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 'F')", id, "Agency2 S12 " + id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", id);
            }
            // The agency entry's read joins a second customer and haste of 0.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Item 0 is added only when missing, and Dispose leaves it in place, as it does
            // account 0; each bill line below points at item 0.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            foreach (long id in new[] { Bill, Other })
            {
                // Bill 440011 gets IM_InvNo 11 and 'A2S12-11' as both IM_InvoiceNo and
                // IM_CustRefNo, because @p2 is bound twice; its date 2024-05-10 lies inside the
                // period Open_At_Bill sets.
                TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Year, IM_Date, IM_EntryDate, IM_OrderDate, IM_ChallanDate, IM_LRDate, IM_CustRefNo, IM_CPartyId, IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId, IM_BillAmt, IM_Pcs, IM_PymtDays, IM_CommPer, IM_CommFlag, IM_Remarks2, IM_OrderNo, IM_ChallanNo, IM_LRNo, IM_Transport, IM_BaleNo, IM_DeliveryAt, IM_From, IM_Note1, IM_Remarks1) values (@p0, '', '', @p1, @p2, @p3, '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', @p2, @p4, @p5, @p6, @p7, @p8, 1000, 10, 30, 2, 'Q', 'Local', '', '', '', '', '', '', '', '', '')",
                    id, (int)(id - 440000), "A2S12-" + (id - 440000), Program.CurrentYear, CustParty, Customer, SuppParty, Supplier, Agent);
                // One line per bill: 10 pieces at rate 100 give the subtotal 1000, which matches
                // IM_BillAmt.
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_Cut, IT_StockQty, IT_InvQty, IT_Rate, IT_SubTotal, IT_RateType) values (@p0, 1, 0, 10, 0, 0, 10, 10, 100, 1000, 'P')", id);
                foreach (string table in new[] { "invoice_master", "invoice_transaction" })
                {
                    // Builds 'col = ifnull(col, 0)' for every decimal, int and tinyint column of
                    // the table; the session group_concat limit is raised first so the long list
                    // is not cut at the MySQL default length.
                    string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint')", table));
                    // Applies that list to this bill's row only, turning its unset numeric columns
                    // from NULL into 0.
                    TestDb.Exec("update " + table + " set " + cols + " where " + (table == "invoice_master" ? "IM_Id" : "IT_Id") + " = @p0", id);
                }
            }
        }

        /// <summary>
        /// Resets the shared Program form references and CurrentRowFlag, then deletes child rows
        /// before their parents: references and invoice lines before the masters, vouchers and
        /// details before the accounts.
        /// </summary>
        public void Dispose()
        {
            Program.frmZInvoiceList = null;
            Program.frmZInvoiceNew = null;
            Program.frmZGInvoiceNew = null;
            Program.oGlobal.CurrentRowFlag = "F";
            TestDb.Exec("delete from reference where R_RefId in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from vouchers where V_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", CustParty, Agent);
        }

        /// <summary>
        /// Shows the list, runs its Activated handler, sets a date-wise period from 2024-04-01 to
        /// 2025-03-31 and refills the grid, failing if FormsDriver.Said returns any text. It
        /// returns the index of the row whose IM_Id is Bill and makes that row current, so the
        /// list's Edit acts on it; it returns -1 when the bill is not listed.
        /// </summary>
        static int Open_At_Bill(frmInvoiceAgencyList2 list, out DataGridView grid)
        {
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmInvoiceAgencyList2_Activated");
            var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            p.Period = "DATEWISE";
            p.FromDate = new DateTime(2024, 4, 1);
            p.ToDate = new DateTime(2025, 3, 31);
            FormsDriver.Call(list, "Fill_InviceGridView");
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
            grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            for (int i = 0; i < grid.Rows.Count; i++)
                if (Convert.ToString(grid["IM_Id", i].Value) == Bill.ToString())
                {
                    grid.CurrentCell = grid["IM_InvoiceNo", i];
                    return i;
                }
            return -1;
        }

        [Fact]
        public void Agency_list2_finds_edits_and_deletes_an_agency_bill()
        {
            var list = new frmInvoiceAgencyList2();
            try
            {
                DataGridView grid;
                int row = Open_At_Bill(list, out grid);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(1000.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                // Edit works on the current row set by Open_At_Bill, and the agency entry it opens
                // is then looked up among the open forms.
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<frmInvoiceAgencyFoldNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                try
                {
                    // The entry must show the bill's reference 'A2S12-11' and be in Edit mode; it
                    // is closed in finally even when a check fails.
                    Assert.True("A2S12-11" == FormsDriver.Get<TextBox>(entry, "txtCustRefNo").Text, FormsDriver.Said());
                    Assert.Equal("Edit", entry.SaveFlag);
                }
                finally { entry.Close(); }
                FormsDriver.Said();

                // The bill id is written straight into the list's GvId before DELETE_Function is
                // called, so the delete runs on that id without going through btnDelete_Click.
                FormsDriver.Set(list, "GvId", Bill);
                FormsDriver.Call(list, "DELETE_Function");
                // The bill and its line must be gone while Other stays, so the delete reached one
                // invoice only.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Bill)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", Bill)));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Other)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void Agency_list2_prints_the_ticked_bill_in_its_invoice_list()
        {
            var list = new frmInvoiceAgencyList2();
            try
            {
                DataGridView grid;
                int row = Open_At_Bill(list, out grid);
                Assert.True(row >= 0, FormsDriver.Said());
                // Column 0 is the tick box, and only the bill's row is ticked.
                grid[0, row].Value = true;
                FormsDriver.Click(list, "btnInvoiceList_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                // The rpt_invoice rows for this machine must join to exactly 'A2S12-11', so the
                // ticked bill was written and Other was not.
                Assert.Equal("A2S12-11", Convert.ToString(TestDb.Scalar("select group_concat(IM_CustRefNo) from rpt_invoice where IM_MacId = @p0", Program.oGlobal.MacId)));
            }
            finally
            {
                // Report forms from ABM_6.Reports.Master are copied to a list before they are
                // closed, because closing them changes Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Reports.Master").ToList())
                    f.Close();
                if (!list.IsDisposed) list.Close();
            }
        }

        [Fact]
        public void Agency_list2_does_not_delete_a_bill_with_a_receipt()
        {
            // Adds an 'IC' reference of amount 0 on the bill for the customer; its R_RefId is the
            // bill, so Dispose removes it.
            TestDb.Exec("insert into reference (R_Id, R_RefType, R_RefId, R_AccId, R_Amt) values (@p0, 'IC', @p0, @p1, 0)", Bill, Customer);
            var list = new frmInvoiceAgencyList2();
            try
            {
                DataGridView grid;
                Assert.True(Open_At_Bill(list, out grid) >= 0, FormsDriver.Said());
                FormsDriver.Click(list, "btnDelete_Click");
                // The delete is refused with a message containing 'Can Not Be Deleted', and the
                // bill row remains.
                Assert.Contains("Can Not Be Deleted", FormsDriver.Said());
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Bill)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    }
}
