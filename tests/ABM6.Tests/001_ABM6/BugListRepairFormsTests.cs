/*
 * Tests frmBugList's repairs. Each test seeds vouchers, reference rows or invoices under fixed
 * ids, runs one repair through a button or a handler, and checks the rows that are left. The
 * instance constructor opens the company and deletes those ids first. xUnit calls Dispose after
 * each test, which deletes them again, so no test sees another test's rows.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The repair screen's patch piece (frmBugList.InvoiceVoucherPatches.cs): its buttons are wired, and the receipt
    /// reference repair (button21) gives the charge lines without an account their charge account
    /// and drops reference_transaction rows whose reference is gone, before it rebuilds the
    /// missing transaction rows (ReceiptDL.GetBankAmount). Test rows use ids from 988600 up.
    /// </summary>
    public class BugListRepairFormsTests : IDisposable
    {
        /// <summary>
        /// Orphan is the id of a reference_transaction row seeded without a matching reference.
        /// </summary>
        const long Vch = 988601, Orphan = 988602, Chrg2 = 988603, Return = 988604, Cust = 988605;

        /// <summary>
        /// Runs once for the class, before its first test, and closes any message boxes still open.
        /// </summary>
        static BugListRepairFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        public BugListRepairFormsTests()
        {
            FormsDriver.Open_Company();
            // Calling Dispose here removes rows that an earlier run may have left under these ids.
            Dispose();
        }

        public void Dispose()
        {
            TestDb.Exec("delete from vouchers where V_Id = @p0 and V_EntryType = 'RCPT'", Vch);
            TestDb.Exec("delete from reference_transaction where R_Id = @p0", Orphan);
            TestDb.Exec("delete from reference where R_Id = @p0 and R_Type = 'SR'", Return);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", Return);
        }

        [Fact]
        public void Reference_repair_gives_charge_lines_their_account_and_drops_orphan_transaction_rows()
        {
            // A receipt voucher line numbered 2 with account 0 and 50 debit; the repair must give
            // it the chrg2 account.
            TestDb.Exec("insert into vouchers (V_EntryType, V_Id, V_SrNo, V_AccId, V_Amt, V_Sign) values ('RCPT', @p0, 2, 0, 50, 'D')", Vch);
            // This row points at reference 1 of type 'IS', and the repair must drop it as
            // orphaned.
            TestDb.Exec("insert into reference_transaction (R_Id, R_Type, R_RefId, R_RefType, R_AccId, R_Amt) values (@p0, 'RCPT', 1, 'IS', 1, 75)", Orphan);
            // chrg2 is global state, so it is saved here and restored in finally.
            long oldChrg2 = Program.oGlobal.chrg2;
            Program.oGlobal.chrg2 = Chrg2;
            var form = new frmBugList();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Said();
                FormsDriver.Get<Button>(form, "button21").PerformClick();
                Application.DoEvents();
                Assert.Equal(Chrg2, Convert.ToInt64(TestDb.Scalar("select V_AccId from vouchers where V_Id = @p0 and V_EntryType = 'RCPT'", Vch)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference_transaction where R_Id = @p0", Orphan)));
            }
            finally
            {
                Program.oGlobal.chrg2 = oldChrg2;
                form.Close();
            }
        }

        [Fact]
        public void Sales_return_repair_keeps_the_link_of_a_return_marked_by_its_suffix()
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_Suffix, IM_CustId) values (@p0, 'S', 'SR', @p1)", Return, Cust);
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_RefId, R_RefType, R_Amt) values (@p0, 'SR', @p1, 988606, 'I', 40)", Return, Cust);
            var form = new frmBugList();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Said();
                // "SR" selects the sales return repair that btnProcess runs.
                FormsDriver.Get<ComboBox>(form, "cmbSubGroup").Text = "SR";
                FormsDriver.Click(form, "btnProcess_Click");
                // The reference row must survive, because the invoice's suffix 'SR' marks it as a
                // return.
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id = @p0 and R_Type = 'SR'", Return)));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Distinct_id_list_keeps_the_id_after_the_last_comma()
        {
            var form = new frmBugList();
            // The repeated 3 is dropped while the first-seen order stays, and 7, after the last
            // comma, is kept.
            try { Assert.Equal("3,5,7", form.DistcintString("3,5,3,7")); }
            finally { form.Dispose(); }
        }
    }
}
