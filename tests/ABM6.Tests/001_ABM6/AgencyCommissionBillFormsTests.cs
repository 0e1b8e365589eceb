/*
 * Drives the agency commission screens end to end against the test database. The constructor
 * points the company's commission account and supplier group at fixed test accounts and inserts
 * two paid agency sales. Each test fills and saves a form through FormsDriver, then reads
 * invoice_master, invoice_transaction, reference and vouchers back to check the amounts. The stock
 * voucher tests make and remove their own party, items and colour with Stock_Masters and
 * Stock_Cleanup. Dispose deletes the rows keyed by the fixed ids and puts the two company settings
 * back, so each test starts from the same data.
 */
using System;
using System.Collections.Generic;
using ABM6_Voucher.Defination;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The agency commission bill (frmAgentcommNewAgency) as the commission reports open it:
    /// supplier 988811 (group 988801) sold through the agency to customer 988812 in two paid sales
    /// bills, 988821 with a payment of 1000 at 2% and 988822 with 500 at 3%; commission account
    /// 988813, TDS account 988814; the commission report that ticks them (frmCommissionAgency) and
    /// the agency commission list (frmAgentcomm1GPAList). The commission on a payment voucher
    /// (frmAgentcommPymtNew, frmAgentcommPymtList). And the stock voucher entries the remaining
    /// stock lists open: batch item, colour, piece-wise inward and catalogue ("CS") vouchers.
    /// </summary>
    public class AgencyCommissionBillFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids for the test accounts, sales and payment. Dispose deletes by these same
        /// values, so they must not match real rows in the test database.
        /// </summary>
        const long Suppliers = 988801, Supp = 988811, Cust = 988812, CommAcc = 988813, TdsAcc = 988814, Bank = 988815, Inv1 = 988821, Inv2 = 988822, Inv3 = 988823, Pymt = 988831;

        /// <summary>
        /// Runs once for the class, before any instance is built, so message boxes are cleared
        /// before the first form here is shown.
        /// </summary>
        static AgencyCommissionBillFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// The company's own commission account and supplier group, captured before the test values
        /// replace them and written back by Dispose.
        /// </summary>
        long companyCommAcc, companySuppliers;

        public AgencyCommissionBillFormsTests()
        {
            // The company is opened first so Program.oGlobal holds its settings when they are
            // captured below.
            FormsDriver.Open_Company();
            companyCommAcc = Program.oGlobal.CommissionAcc;
            companySuppliers = Program.oGlobal.GrpSupplier;
            // Calling Dispose here removes rows left by a run that stopped before its own Dispose.
            // It must come after the two fields are captured, because it writes them back to the
            // globals.
            Dispose();
            // The commission save posts to this account, and the test later finds a credit of 35
            // on CommAcc.
            Program.oGlobal.CommissionAcc = CommAcc;
            Program.oGlobal.GrpSupplier = Suppliers;
            // The supplier goes in the test supplier group and the TDS account in the company's
            // TDS group; the customer and commission accounts use group 0.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values " +
                "(@p0, 'S7 Comm Supp', 'A', @p4, 'F'), (@p1, 'S7 Comm Cust', 'A', 0, 'F'), (@p2, 'S7 Commission', 'A', 0, 'F'), (@p3, 'S7 Comm TDS', 'A', @p5, 'F')",
                Supp, Cust, CommAcc, TdsAcc, Suppliers, Program.oGlobal.GrpTdsGroup);
            // Each account is its own party in account_detail.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PartyId, AD_PrintingAddress) values (@p0, 'Surat', @p0, ''), (@p1, 'Vapi', @p1, ''), (@p2, '', @p2, ''), (@p3, '', @p3, '')",
                Supp, Cust, CommAcc, TdsAcc);
            // Commission from these sales is 1000 × 2% = 20 and 500 × 3% = 15, 35 in all, the
            // total the first test expects.
            Add_Sale(Inv1, "S7C-1", 1000, 2);
            Add_Sale(Inv2, "S7C-2", 500, 3);
        }

        public void Dispose()
        {
            // Transactions and vouchers of saved commission bills ('AC') are selected through
            // invoice_master, so they are deleted before the master rows that find them.
            TestDb.Exec("delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_Prefix = 'AC' and IM_SuppId = @p0)", Supp);
            TestDb.Exec("delete from vouchers where V_Id in (select IM_Id from invoice_master where IM_Prefix = 'AC' and IM_SuppId = @p0)", Supp);
            TestDb.Exec("delete from reference where R_Type = 'AC' and R_AccId = @p0", Supp);
            TestDb.Exec("delete from invoice_master where IM_Prefix = 'AC' and IM_SuppId = @p0", Supp);
            // The same order again for the commission-on-payment bills ('ACP').
            TestDb.Exec("delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_Prefix = 'ACP' and IM_SuppId = @p0)", Supp);
            TestDb.Exec("delete from vouchers where V_Id in (select IM_Id from invoice_master where IM_Prefix = 'ACP' and IM_SuppId = @p0)", Supp);
            TestDb.Exec("delete from invoice_master where IM_Prefix = 'ACP' and IM_SuppId = @p0", Supp);
            // These are the sale and payment that only the payment test inserts; Bank is removed
            // with the other accounts below.
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", Inv3);
            TestDb.Exec("delete from reference where R_Id in (@p0, @p1)", Inv3, Pymt);
            TestDb.Exec("delete from reference_transaction where R_Id = @p0", Pymt);
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from reference where R_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Supp, Cust, CommAcc, TdsAcc, Bank);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Supp, Cust, CommAcc, TdsAcc);
            // Written back last. In the constructor's early call this just restores the values
            // that were read a moment before.
            Program.oGlobal.CommissionAcc = companyCommAcc;
            Program.oGlobal.GrpSupplier = companySuppliers;
        }

        // A paid agency sale: the payment (IM_Chrg1Amt) and the commission percent the commission
        // report puts on it (IM_CommPer); its 'IC' reference as the agency sales keep them.
        static void Add_Sale(long id, string no, double pymt, double commPer)
        {
            // Bill, Chrg1 and net amounts all carry the payment. The customer is also the agent
            // and the party. Type and prefix are 'IC'.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_RcvdDate, IM_Year, IM_NoOfBale, IM_CPartyId, IM_CustId, IM_SuppId, IM_SPartyId, IM_SalesAccId, IM_SalesDrAccId, IM_AgentId, IM_SubAgentId, IM_HasteId, IM_GrAmt, " +
                "IM_RndOff, IM_BillAmt, IM_GST, IM_Chrg1Amt, IM_Chrg2Amt, IM_Chrg3Amt, IM_Chrg4Amt, IM_Chrg5Amt, IM_Chrg6Amt, IM_Chrg7Amt, IM_Chrg8Amt, IM_Chrg9Amt, IM_Chrg10Amt, IM_NetAmt, IM_VoucherId, IM_PymtDays, IM_CommPer) values " +
                "(@p0, 1, 1, 1, 'IC', 'IC', '', 1, @p1, '2024-06-10', '2024-06-20', '2024-2025', 0, @p2, @p2, @p3, @p3, 0, 0, @p2, 0, 0, 0, 0, @p4, 0, @p4, 0, 0, 0, 0, 0, 0, 0, 0, 0, @p4, 0, 0, @p5)",
                id, no, Cust, Supp, pymt, commPer);
            // A single transaction line of 4 pcs under the sale.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_Pcs) values (@p0, 1, 4)", id);
            // The customer's 'IC' reference is for the payment amount and is already cleared
            // ('T').
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_Amt, R_Clear) values (@p0, 'IC', @p1, @p2, 'T')", id, Cust, pymt);
        }

        /// <summary>
        /// Opens the commission bill in direct mode for the test supplier over the comma-separated
        /// sale ids. An empty string is used below to see which sales the form still offers.
        /// </summary>
        static frmAgentcommNewAgency Open(string ids)
        {
            var form = new frmAgentcommNewAgency { DirectFlag = "T", strChallanId = ids, SupplierId = Supp, FromDate_Rcvd = DateTime.Now, ToDate_Rcvd = DateTime.Now };
            form.Show();
            Application.DoEvents();
            // The bill date is set only after Show and DoEvents have let the form load, and it
            // falls at the end of the sales' month.
            FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 30);
            return form;
        }

        [Fact]
        public void Commission_bill_of_the_ticked_sales_is_saved_less_TDS_and_posted_to_the_supplier()
        {
            // With both sales ticked, the total is 20 + 15 = 35.00.
            var form = Open(Inv1 + "," + Inv2);
            try
            {
                Assert.Equal("35.00", FormsDriver.Get<TextBox>(form, "txtTotal").Text);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTDS"), TdsAcc);
                // TDS of 10% on 35 is 3.50, so the net is 35 − 3.50 = 31.50.
                FormsDriver.Get<TextBox>(form, "txtTdsPer").Text = "10";
                Assert.Equal("31.50", FormsDriver.Get<TextBox>(form, "txtNetAmt").Text);
                // The Save handler is invoked by name. An empty Said() means the save raised no
                // message box.
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }

            // Only one 'AC' bill exists for the supplier, because the constructor's Dispose
            // cleared any earlier ones.
            long id = Convert.ToInt64(TestDb.Scalar("select IM_Id from invoice_master where IM_Prefix = 'AC' and IM_SuppId = @p0", Supp));
            Assert.Equal(31.5m, Convert.ToDecimal(TestDb.Scalar("select IM_BillAmt from invoice_master where IM_Id = @p0", id)));
            // IM_Charges05Amt holds the TDS amount, 3.5.
            Assert.Equal(3.5m, Convert.ToDecimal(TestDb.Scalar("select IM_Charges05Amt from invoice_master where IM_Id = @p0", id)));
            // Each ticked sale is a line keyed by IT_RefId. Inv1 carries its payment of 1000 as
            // IT_InvQty, and Inv2 its commission 500 × 3% = 15 as IT_SubTotal.
            Assert.Equal(1000m, Convert.ToDecimal(TestDb.Scalar("select IT_InvQty from invoice_transaction where IT_Id = @p0 and IT_RefId = @p1 and IT_RefType = 'AC'", id, Inv1)));
            Assert.Equal(15m, Convert.ToDecimal(TestDb.Scalar("select IT_SubTotal from invoice_transaction where IT_Id = @p0 and IT_RefId = @p1 and IT_RefType = 'AC'", id, Inv2)));
            // The supplier owes the bill: the commission receipt's pending 'AC' reference, and the
            // "Comm" voucher (supplier and TDS debited, commission credited) balances.
            Assert.Equal(31.5m, Convert.ToDecimal(TestDb.Scalar("select R_Amt from reference where R_Id = @p0 and R_Type = 'AC' and R_AccId = @p1 and R_Clear = 'F'", id, Supp)));
            // Debits minus credits come to zero: 31.5 supplier + 3.5 TDS − 35 commission = 0.
            Assert.Equal(0m, Convert.ToDecimal(TestDb.Scalar("select sum(if(V_Sign = 'D', V_Amt, -V_Amt)) from vouchers where V_Id = @p0 and V_Type = 'Comm'", id)));
            Assert.Equal(35m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_Type = 'Comm' and V_AccId = @p1", id, CommAcc)));

            // The bills on it are offered for no other bill; reopened from the list it shows them
            // ticked with its TDS percent.
            var again = Open("");
            // Both sales are now billed, so a fresh bill with no ids lists no rows.
            try { Assert.Equal(0, FormsDriver.Get<DataGridView>(again, "dataGridView1").Rows.Count); }
            finally { again.Close(); }
            // Opened as an edit of the saved bill. GvId and GvEditId both carry its id before
            // Fill_ControlsWithData loads it.
            var edit = new frmAgentcommNewAgency { SaveFlag = "Edit", Flag = "N", GvId = id, GvEditId = id };
            edit.Show();
            try
            {
                edit.Fill_ControlsWithData(id);
                // Both sales come back as lines, and the TDS percent and net amount are read back
                // from the saved bill.
                Assert.Equal(2, FormsDriver.Get<DataGridView>(edit, "dataGridView1").Rows.Count);
                Assert.Equal("10", FormsDriver.Get<TextBox>(edit, "txtTdsPer").Text);
                Assert.Equal("31.50", FormsDriver.Get<TextBox>(edit, "txtNetAmt").Text);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { edit.Close(); }
        }

        [Fact]
        public void Commission_report_gives_a_paid_sale_its_commission_and_marks_it_once_billed()
        {
            // Before billing, the report gives Inv1 its commission of 1000 × 2% = 20.
            Assert.Equal("20", Report_Row(Inv1, "NetComm"));
            var form = Open(Inv1.ToString());
            try
            {
                // Saved with a TDS account but no TDS percent.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTDS"), TdsAcc);
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            // After the save, the report flags Inv1 as billed.
            Assert.Equal("T", Report_Row(Inv1, "CommFlag"));
        }

        // The commission report (frmCommissionAgency) over June 2024: the cell of sale id.
        static string Report_Row(long id, string column)
        {
            // A fresh report is made on each call and closed in finally, whatever is returned.
            var report = new ABM_6.Reports.FinalAccounts.frmCommissionAgency();
            report.Show();
            Application.DoEvents();
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(report, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                // Clears messages raised while the period was set, so only the fill's messages
                // follow.
                FormsDriver.Said();
                report.Fill_InviceGridView();
                // The report then writes its totals into the bound grid's new row, which Mono's
                // DataGridView refuses, so its messages are not checked here.
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(report, "dataGridView1");
                // The grid's last row is skipped as its new row. The first row whose IM_Id matches
                // gives the cell, and null means the sale is not listed.
                for (int i = 0; i < dg.Rows.Count - 1; i++)
                    if (Convert.ToString(dg["IM_Id", i].Value) == id.ToString())
                        return Convert.ToString(dg[column, i].Value);
                return null;
            }
            finally { report.Close(); }
        }

        [Fact]
        public void Agency_commission_list_shows_the_bill_with_its_TDS_percent()
        {
            // Same bill as the first test: 35 gross, 10% TDS and 31.50 net.
            var form = Open(Inv1 + "," + Inv2);
            try
            {
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTDS"), TdsAcc);
                FormsDriver.Get<TextBox>(form, "txtTdsPer").Text = "10";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            var list = new frmAgentcomm1GPAList();
            list.Show();
            Application.DoEvents();
            try
            {
                // The Activated handler is run by name so the list loads as it would on
                // activation.
                FormsDriver.Click(list, "frmAgentcomm1GPAList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // The period spans the whole financial year the bill is in.
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Said();
                list.Fill_InviceGridView();
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                // The row is found by the supplier's name in the CustName column. The last match
                // wins, and -1 means there is none.
                for (int i = 0; i < dg.Rows.Count; i++)
                    if (Convert.ToString(dg["CustName", i].Value) == "S7 Comm Supp") row = i;
                Assert.True(row >= 0);
                // TdsPer is 10, IM_TotalAmt01 holds the gross 35, and the whole net of 31.5 is
                // still pending.
                Assert.Equal("10", Convert.ToString(dg["TdsPer", row].Value));
                Assert.Equal(35m, Convert.ToDecimal(dg["IM_TotalAmt01", row].Value));
                Assert.Equal(31.5m, Convert.ToDecimal(dg["PendingAmt", row].Value));
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Commission_on_a_payment_is_saved_listed_and_reopened()
        {
            // Sale 988823 of 1000 at 2% (its 'IS' reference), of which 800 came in by payment
            // voucher 988831 into bank account 988815.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S7 Comm Bank', 'A', @p1, 'F')", Bank, Program.oGlobal.GrpBank);
            // Sale Inv3 has prefix 'IS' and a bill of 1000 at 2%.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Type, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_BillAmt, IM_CommPer) values (@p0, 'IS', 'IS', 3, 'S7C-3', '2024-06-12', '2024-2025', @p1, @p2, 1000, 2)", Inv3, Cust, Supp);
            // The sale's 'IS' reference is on the supplier, with the customer as second account.
            // The 800 'PYMT' reference is on the bank, also with the customer, and points back at
            // the sale through R_RefId.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_Amt, R_RefId) values (@p0, 'IS', 'S7C-3', '2024-06-12', @p1, @p2, 1000, 0), (@p3, 'PYMT', 'S7P-1', '2024-06-25', @p4, @p2, 800, @p0)", Inv3, Supp, Cust, Pymt, Bank);
            // The payment's transaction settles 800 against the 'IS' sale.
            TestDb.Exec("insert into reference_transaction (R_Id, R_Type, R_RefId, R_RefType, R_AccId, R_Amt) values (@p0, 'PYMT', @p1, 'IS', @p2, 800)", Pymt, Inv3, Bank);
            // The form is given the payment id as strChallanId, not a sale id.
            var form = new ABM_6.Forms.Voucher.frmAgentcommPymtNew { DirectFlag = "T", strChallanId = Pymt.ToString(), SupplierId = Supp };
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 30);
                // Commission is on the 800 received, not the 1000 billed: 800 × 2% = 16.00.
                Assert.Equal("16.00", FormsDriver.Get<TextBox>(form, "txtTotal").Text);
                // No TDS percent is entered, so the net stays 16.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTDS"), TdsAcc);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select IM_Id from invoice_master where IM_Prefix = 'ACP' and IM_SuppId = @p0", Supp));
            // The bill keeps the payment's id in IM_ChallanIds, and its line's IT_Pcs holds the 2%
            // rate.
            Assert.Equal(Pymt.ToString(), Convert.ToString(TestDb.Scalar("select IM_ChallanIds from invoice_master where IM_Id = @p0", id)));
            Assert.Equal(2m, Convert.ToDecimal(TestDb.Scalar("select IT_Pcs from invoice_transaction where IT_Id = @p0 and IT_RefId = @p1 and IT_RefType = 'ACP'", id, Pymt)));
            // The bill is posted as an 'AC' reference of 16 on the supplier, like the commission
            // bill on sales.
            Assert.Equal(16m, Convert.ToDecimal(TestDb.Scalar("select R_Amt from reference where R_Id = @p0 and R_Type = 'AC' and R_AccId = @p1", id, Supp)));

            var list = new ABM_6.Forms.Voucher.frmAgentcommPymtList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmAgentcommPymtList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Said();
                list.Fill_InviceGridView();
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                // The row is found by the bill's id; -1 means it is not listed.
                for (int i = 0; i < dg.Rows.Count; i++)
                    if (Convert.ToString(dg["IM_Id", i].Value) == id.ToString()) row = i;
                Assert.True(row >= 0);
                // Nothing has been received against the bill, so the whole 16 is pending.
                Assert.Equal(16m, Convert.ToDecimal(dg["PendingAmt", row].Value));
            }
            finally { list.Close(); }

            var edit = new ABM_6.Forms.Voucher.frmAgentcommPymtNew { SaveFlag = "Edit", Flag = "N", GvId = id, GvEditId = id };
            edit.Show();
            try
            {
                edit.Fill_ControlsWithData(id);
                // The reopened bill has one line, for its single payment.
                Assert.Equal(1, FormsDriver.Get<DataGridView>(edit, "dataGridView1").Rows.Count);
                Assert.Equal("16.00", FormsDriver.Get<TextBox>(edit, "txtNetAmt").Text);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { edit.Close(); }
        }

        // Party 988841, item 988842 and a second item 988843 (group 988844), colour 988845.
        const long Party = 988841, Item = 988842, Batch = 988843, Grp = 988844, Colour = 988845;

        [Fact]
        public void Batch_wise_stock_voucher_keeps_each_line_s_batch_item()
        {
            // The batch item Batch is entered as the line's second cell and must come back from
            // S_ItemId2.
            Assert.Equal(Batch, Stock_Line_Saved_And_Reopened(new ABM_6.Forms.Voucher.frmStockVoucheBatchWiseInOutNew(), Batch, "S_ItemId2"));
        }

        [Fact]
        public void Stock_voucher_by_colour_keeps_each_line_s_colour()
        {
            // The colour id is entered in the same cell and must come back from S_ColorIds.
            Assert.Equal(Colour, Stock_Line_Saved_And_Reopened(new ABM_6.Forms.Voucher.frmStockVoucheInOutBarcodeNew(), Colour, "S_ColorIds"));
        }

        static void Stock_Masters()
        {
            // Cleaned first so that rows from an interrupted run do not clash with the fixed ids.
            Stock_Cleanup();
            // The party's group number is its own id.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S7 Stock Party', @p0, 'A', 'F')", Party);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Party);
            // Item and Batch are items ('I') under Grp, which is itself a group row ('G') in the
            // items table.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'S7 Stock Cloth', @p2, 'I', 'F'), (@p1, 'S7 Stock B1', @p2, 'I', 'F'), (@p2, 'S7 Stock Group', @p2, 'G', 'F')", Item, Batch, Grp);
            TestDb.Exec("insert into color_master (CM_Id, CM_ColorName, CM_DeleteFlag) values (@p0, 'S7 Red', 'F')", Colour);
        }

        static void Stock_Cleanup()
        {
            // Stock rows of the party are removed first, then the masters.
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Party);
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Party);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1, @p2)", Item, Batch, Grp);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Party);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Party);
            TestDb.Exec("delete from color_master where CM_Id = @p0", Colour);
        }

        // Enters on the stock entry screen form one line of Item with the cells given, saved as
        // its Save button saves behind the licence check.
        static void Stock_Saved(Form form, Action<StockMaster, List<StockMaster>> save, params object[] cells)
        {
            form.Show();
            Application.DoEvents();
            try
            {
                // Sets the party, the date and one grid row from cells, then Set_DataObject copies
                // them into ObjStockMaster and lstStock.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbAccount"), Party);
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 15);
                FormsDriver.Get<DataGridView>(form, "dataGridView1").Rows.Add(cells);
                FormsDriver.Call(form, "Set_DataObject");
                // save is called with the form's non-public objects, which are read by name.
                save(FormsDriver.Get<StockMaster>(form, "ObjStockMaster"), FormsDriver.Get<List<StockMaster>>(form, "lstStock"));
                // An empty Said() means the save raised no message.
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Piece_wise_stock_inward_saves_a_row_per_piece_and_catalogue_inward_its_own_voucher_type()
        {
            Stock_Masters();
            try
            {
                // The second cell is the quantity. The piece-wise save under type 'S' turns 3
                // pieces into rows of quantity 1.
                Stock_Saved(new ABM_6.Forms.Voucher.frmStockInwardZENVATECNew1(), (o, l) => o.SaveFor_StockVoucher_ZENVATEC(l, "New", "S", 0, 0, 0), Item, "3", "", "5");
                // The 3 pieces give 3 distinct serial numbers.
                Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select count(distinct S_SerialNo) from stock_master where S_AccId = @p0 and S_VoucherType = 'S' and S_Qty = 1", Party)));
                // Catalogue inward saves through SaveFor_StockVoucher under 'CS', and its quantity
                // of 4 stays on one row.
                Stock_Saved(new ABM_6.Forms.Voucher.frmStockInwardCatalogueNew(), (o, l) => o.SaveFor_StockVoucher(l, "New", "CS", 0, 0, 0), Item, "4", "", "5");
                Assert.Equal(4m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_AccId = @p0 and S_VoucherType = 'CS'", Party)));
            }
            finally { Stock_Cleanup(); }
        }

        // 10 of Item in with the second value "value" (the line's column in stock_master), saved
        // on the screen form; the second value the screen shows when the voucher is reopened.
        static long Stock_Line_Saved_And_Reopened(Form form, long value, string column)
        {
            // The masters are made here and removed in finally, whatever the assertions do.
            Stock_Masters();
            try
            {
                // The cells are Item, the value, 10, an empty cell and 5, saved as type 'S'.
                Stock_Saved(form, (o, l) => o.SaveFor_StockVoucher(l, "New", "S", 0, 0, 0), Item, value, "10", "", "5");
                // The column name is joined into the SQL text. The saved inward line is found by
                // party, item, the value in that column, sign '+' and quantity 10.
                long id = Convert.ToInt64(TestDb.Scalar("select S_Id from stock_master where S_AccId = @p0 and S_ItemId = @p1 and " + column + " = @p2 and S_QtySign = '+' and S_Qty = 10", Party, Item, value));
                // A second instance of the same form type is made. It is put in edit mode by name
                // because the type is known only at run time.
                var edit = (Form)Activator.CreateInstance(form.GetType());
                FormsDriver.Set(edit, "SaveFlag", "Edit");
                edit.Show();
                try
                {
                    FormsDriver.Call(edit, "Fill_ControlsWithData", id);
                    Assert.Equal("", FormsDriver.Said());
                    // The value is read from column 1 of the first grid row, the cell it was
                    // entered in.
                    return Convert.ToInt64(FormsDriver.Get<DataGridView>(edit, "dataGridView1")[1, 0].Value);
                }
                finally { edit.Close(); }
            }
            finally { Stock_Cleanup(); }
        }
    }
}
