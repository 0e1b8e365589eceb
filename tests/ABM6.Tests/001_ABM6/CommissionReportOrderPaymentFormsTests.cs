/*
 * Drives two accounting screens against the test database through FormsDriver and TestDb. The
 * constructor opens the company, clears leftovers by calling Dispose, then inserts a customer, a
 * supplier and a cash account under the company's own customer, supplier and cash groups. Dispose
 * deletes every row either test may write under these ids and puts back the three Program form
 * references captured when the instance was built. The first test seeds a paid sale with its
 * cleared reference, ticks it in the commission report and checks that generating writes a COMR
 * reference. The second saves a payment against an order through the advance voucher data layer,
 * deletes it from the payment list and checks that the order is open again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Two slips mended: the commission report (frmCommissionAgency) generating the
    /// commission entries of ticked paid bills, and the order payment list
    /// (frmPaymentCALRIVIOOrderList) deleting a payment made against an order.
    /// </summary>
    public class CommissionReportOrderPaymentFormsTests : IDisposable
    {
        // The sale id has twelve digits: the generate takes digits 8 to 12 as the record number.
        const long Cust = 490001, Supp = 490002, Cash = 490003, Order = 490011, Sale = 490001000021;

        /// <summary>
        /// Runs once, before the first test of this class, closing any message boxes still open
        /// from earlier work.
        /// </summary>
        static CommissionReportOrderPaymentFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// Captured when each instance is built so Dispose can write these three Program form
        /// references back after the screens under test have run.
        /// </summary>
        readonly Form commReport = Program.frmZGenerateCommReport, pymtNew = Program.frmZPaymentNew, pymtList = Program.frmZPaymentList;

        public CommissionReportOrderPaymentFormsTests()
        {
            FormsDriver.Open_Company();
            // Dispose runs before the inserts as well as after the test, so rows left under the
            // same ids by an earlier run are removed first and cannot collide with the inserts.
            Dispose();
            var g = Program.oGlobal;
            // The accounts go under the group ids held in the company's global settings, which the
            // screens use when they list customers, suppliers and cash accounts.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S10C Cust', 'A', @p3, 'F'), (@p1, 'S10C Supp', 'A', @p4, 'F'), (@p2, 'S10C Cash', 'A', @p5, 'F')",
                Cust, Supp, Cash, g.GrpCustomer, g.GrpSupplier, g.GrpCash);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PartyId, AD_PrintingAddress) values (@p0, 'Surat', @p0, ''), (@p1, 'Vapi', @p1, ''), (@p2, '', @p2, '')", Cust, Supp, Cash);
        }

        public void Dispose()
        {
            // References are removed both by the sale id and by the three account ids, which
            // covers the IC and COMR rows of the first test and the PYMTO row the second test
            // writes for the supplier.
            TestDb.Exec("delete from reference where R_Id = @p0 or R_AccId in (@p1, @p2, @p3)", Sale, Cust, Supp, Cash);
            // Both voucher tables are cleared by account id.
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1, @p2)", Cust, Supp, Cash);
            TestDb.Exec("delete from vouchers_advance where V_AccId in (@p0, @p1, @p2)", Cust, Supp, Cash);
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", Sale);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", Sale);
            TestDb.Exec("delete from order_master where IM_Id = @p0", Order);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Cust, Supp, Cash);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Cust, Supp, Cash);
            // The captured form references are restored last, after the data is gone.
            Program.frmZGenerateCommReport = commReport;
            Program.frmZPaymentNew = pymtNew;
            Program.frmZPaymentList = pymtList;
        }

        [Fact]
        public void Generate_commission_bill_makes_the_commission_entry_of_a_ticked_paid_bill()
        {
            // A paid agency sale of 1000 at 2 %, as AgencyCommissionBillFormsTests keeps them.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_CustRefNo, IM_Date, IM_RcvdDate, IM_Year, IM_NoOfBale, IM_CPartyId, IM_CustId, IM_SuppId, IM_SPartyId, IM_SalesAccId, IM_SalesDrAccId, IM_AgentId, IM_SubAgentId, IM_HasteId, IM_GrAmt, " +
                "IM_RndOff, IM_BillAmt, IM_GST, IM_Chrg1Amt, IM_Chrg2Amt, IM_Chrg3Amt, IM_Chrg4Amt, IM_Chrg5Amt, IM_Chrg6Amt, IM_Chrg7Amt, IM_Chrg8Amt, IM_Chrg9Amt, IM_Chrg10Amt, IM_NetAmt, IM_VoucherId, IM_PymtDays, IM_CommPer) values " +
                "(@p0, 1, 1, 1, 'IC', 'IC', '', 1, 'S10C-1', 'R-1', '2024-06-10', '2024-06-20', '2024-2025', 0, @p1, @p1, @p2, @p2, 0, 0, @p1, 0, 0, 0, 0, 1000, 0, 1000, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1000, 0, 0, 2)",
                Sale, Cust, Supp);
            // One transaction line of 4 pieces belongs to the sale.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_Pcs) values (@p0, 1, 4)", Sale);
            // The bill's own IC reference for the full 1000, with R_Clear set to 'T'.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_Amt, R_Clear) values (@p0, 'IC', @p1, 1000, 'T')", Sale, Cust);
            var report = new ABM_6.Reports.FinalAccounts.frmCommissionAgency();
            report.Show();
            Application.DoEvents();
            try
            {
                // The period has to cover the bill's IM_Date or Fill_InviceGridView leaves the
                // sale out and the Single below fails.
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(report, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                report.Fill_InviceGridView();
                // The totals the report writes into the bound grid's new row Mono refuses.
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(report, "dataGridView1");
                // Count - 1 skips the grid's trailing new row; Single fails the test if the sale
                // is listed no times or more than once.
                int row = Enumerable.Range(0, dg.Rows.Count - 1).Single(i => Convert.ToString(dg["IM_Id", i].Value) == Sale.ToString());
                // A paid bill not yet billed: CommFlag "F" (the report's query fills no CommFlag
                // column, so the cell is written here), commission 2 %.
                Assert.Equal(2d, Convert.ToDouble(dg[42, row].Value));
                dg["CommFlag", row].Value = "F";
                // Column 0 is the tick box the generate goes by.
                dg[0, row].Value = true;
                FormsDriver.Click(report, "btngenerateBill_Click");
                // The message box text is compared exactly, spelling and trailing dots included;
                // only surrounding spaces are trimmed.
                Assert.Equal("SuccessFully Created......", FormsDriver.Said().Trim());
                // Generating turns the row's CommFlag from 'F' to 'T'.
                Assert.Equal("T", Convert.ToString(dg["CommFlag", row].Value));
            }
            finally { report.Close(); }
            // The COMR reference carries the bill amount of 1000, not the 20 that 2 % of it would
            // give, with the customer in R_AccId and the supplier in R_Acc2Id.
            Assert.Equal(1000m, Convert.ToDecimal(TestDb.Scalar("select R_Amt from reference where R_Id = @p0 and R_Type = 'COMR' and R_AccId = @p1 and R_Acc2Id = @p2", Sale, Cust, Supp)));
        }

        [Fact]
        public void Deleting_a_payment_made_against_an_order_opens_the_order_again()
        {
            // An open order billed at 60: IM_RMClear 'F' and 0 paid in IM_GrAmt.
            TestDb.Exec("insert into order_master (IM_Id, IM_BillAmt, IM_GrAmt, IM_RMClear) values (@p0, 60, 0, 'F')", Order);
            var f = (Form)Activator.CreateInstance(typeof(frmPaymentCALRIVIOOrder));
            f.Show();
            Application.DoEvents();
            // The Activated handler is run here, and Said then discards any message it showed, so
            // the check after the save sees only messages raised by the save.
            FormsDriver.Click(f, "frmPaymentCALRIVIOOrder_Activated");
            FormsDriver.Said();
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = new DateTime(2024, 6, 3);
                var party = FormsDriver.Get<object>(f, "alstcustomerNew");
                // SelId takes an int, so the supplier's long id is narrowed; 490002 fits.
                party.GetType().GetProperty("SelId").SetValue(party, (int)Supp);
                party.GetType().GetProperty("SelText").SetValue(party, "S10C Supp");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbPymtType"), Cash);
                // Both amount boxes hold 60, the order's bill amount, so the payment covers the
                // order in full.
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "60";
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "60";
                // Called before ObjAvouchers and ObjreferenceMLst are fetched below, so the values
                // set above are in place when the test reads and completes them.
                FormsDriver.Call(f, "Set_DataObject");
                // The order's line as Set_TransactionData makes it from a ticked order row.
                var voucher = FormsDriver.Get<ABM6_Voucher.vouchersAdvance>(f, "ObjAvouchers");
                var refs = FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(f, "ObjreferenceMLst");
                // The 'O' on the voucher goes with the PYMTO reference below.
                voucher.Extra3__V_Extra3 = "O";
                // The reference ties the payment to the order through RefId and RefType 'O', for
                // 60, signed 'D'.
                refs.Add(new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal)
                {
                    Type__R_Type = "PYMTO", RefId__R_RefId = Order, RefType__R_RefType = "O", MacId__R_MacId = Program.oGlobal.MacId, UserId__R_UserId = Program.UserId,
                    Year__R_Year = Program.CurrentYear, No__R_No = "1", Date__R_Date = new DateTime(2024, 6, 3), AccId__R_AccId = Supp, Amount__R_Amt = 60, Flag__R_Flag = "PAYMENT", Sign__R_Sign = 'D'
                });
                voucher.SaveFlag = "New";
                // The data layer's Save_Payment is called directly with the 'New' flag; the id it
                // returns is the V_Id looked up in the list below.
                id = FormsDriver.Get<ABM6_Voucher.DataLayer.AdvanceVoucherDL>(f, "objAVoucherDL").Save_Payment(voucher, "New", refs);
                // An empty Said means no message box came up during the save.
                Assert.Equal("", FormsDriver.Said());
            }
            finally { f.Close(); }
            // Paying the full 60 has cleared the order.
            Assert.Equal("T", Convert.ToString(TestDb.Scalar("select IM_RMClear from order_master where IM_Id = @p0", Order)));

            var list = new frmPaymentCALRIVIOOrderList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmPaymentCALRIVIOOrderList_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // DATEWISE with a range spanning the whole year makes FillGV_New list the payment
                // whatever its date within that year.
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(list, "FillGV_New");
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The new row is skipped because its cells hold no V_Id; the payment's row is
                // found by the id Save_Payment returned.
                int row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString()).Index;
                // GvId and intRow are set by hand as the id and row that DELETE_Function works
                // from.
                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Set(list, "intRow", row);
                // Any pending message is drained so the next Said reads only the delete's answer.
                FormsDriver.Said();
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal("Record Deleted Successfully.", FormsDriver.Said().Trim());
            }
            finally { list.Close(); }
            // The order is no longer paid: cleared flag off, paid amount back to nothing.
            Assert.Equal("F", Convert.ToString(TestDb.Scalar("select IM_RMClear from order_master where IM_Id = @p0", Order)));
            // The paid amount goes back from 60 to 0.
            Assert.Equal(0m, Convert.ToDecimal(TestDb.Scalar("select IM_GrAmt from order_master where IM_Id = @p0", Order)));
        }
    }
}
