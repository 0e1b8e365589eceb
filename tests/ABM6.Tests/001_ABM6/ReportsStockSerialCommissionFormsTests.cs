/*
 * Tests two report screens against a customer, a supplier and an agent whose ids the constants
 * fix. The constructor opens the company, runs Dispose to clear rows under those ids, and inserts
 * the three accounts. xUnit builds a fresh instance for each test and calls Dispose after it, so
 * the same rows are cleared both before and after every test. One test opens the stock report
 * through the main window's menu and filters serial numbers. The other adds two bills with
 * Add_Bill and fills the commission grid twice, the second time for a month without bills.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Report screens audited: the stock report (frmStockReport1), which the
    /// Reports menu's "Stock Report" row now opens, and the commission report (frmCommission)
    /// filled again after its first fill.
    /// </summary>
    public class ReportsStockSerialCommissionFormsTests : IDisposable
    {
        /// <summary>
        /// Item is the item whose serials are listed; Inv1 and Inv2 serve as the ids of both the
        /// bills and their receipt references.
        /// </summary>
        const long Cust = 580001, Supp = 580002, Agent = 580003, Item = 580021, Inv1 = 580011, Inv2 = 580012;

        static ReportsStockSerialCommissionFormsTests() { MessageBoxes.CloseAll(); }

        public ReportsStockSerialCommissionFormsTests()
        {
            FormsDriver.Open_Company();
            // Dispose runs before the inserts, so rows an earlier failed run left cannot make the
            // inserts fail or double up.
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S10R Cust', 'A', 0, 'F'), (@p1, 'S10R Supp', 'A', 0, 'F'), (@p2, 'S10R Agent', 'A', 0, 'F')", Cust, Supp, Agent);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, 'Surat'), (@p2, 'Surat')", Cust, Supp, Agent);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from stock_reference where SR_ItemId = @p0", Item);
            // 580022 is the item group the stock report test inserts, removed together with the
            // item.
            TestDb.Exec("delete from items where IM_ItemId in (@p0, 580022)", Item);
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from reference where R_Id in (@p0, @p1)", Inv1, Inv2);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Cust, Supp, Agent);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Cust, Supp, Agent);
        }

        [Fact]
        public void Stock_report_row_opens_the_serial_stock_report_which_lists_inward_serials_with_their_bills()
        {
            // An item group in the company: its combo lists it (and the grid is not filled while
            // the screen opens, after which Mono showed the rows bound blank).
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (580022, 'S10R Group', 'G', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'S10R Shirt', 'I', 0, 'F')", Item);
            // A1 and A2 come in on P-1 with 2 and 3; A1 goes out on S-7 with 2, so only A2 stays
            // pending.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_AccId, SR_ItemId, SR_Serialno, SR_Type, SR_ProcessType, SR_Date, SR_Year, SR_InvNo, SR_Qty) values " +
                "(580031, @p0, @p1, 'A1', 'P', '+', '2024-06-05', '2024-2025', 'P-1', 2), (580032, @p0, @p1, 'A2', 'P', '+', '2024-06-05', '2024-2025', 'P-1', 3), " +
                "(580033, @p0, @p1, 'A1', 'S', '-', '2024-06-09', '2024-2025', 'S-7', 2)", Cust, Item);
            var mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                // DoEvents lets the shown window process its queued messages before the menu
                // item's Available state is checked.
                Application.DoEvents();
                Assert.True(FormsDriver.Get<ToolStripMenuItem>(mdi, "mnustockreport").Available);
                FormsDriver.Click(mdi, "mnustockreport_Click");
                // Clicking the menu must open exactly one MDI child, and it must be a
                // frmStockReport1.
                var form = Assert.IsType<ABM_6.Reports.FinalAccounts.frmStockReport1>(Assert.Single(mdi.MdiChildren));
                FormsDriver.Click(form, "frmStockReport1_Activated");
                // Index 0 selects the first group in the combo.
                FormsDriver.Get<ComboBox>(form, "cmbGroup").SelectedIndex = 0;
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                // SelId takes an int, hence the cast of the long constant.
                FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem").SelId = (int)Item;
                // The value of this Said call is discarded, so the check after the filter judges
                // only what Said returns then.
                FormsDriver.Said();

                FormsDriver.Click(form, "btnFilter_Click");
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
                // Each inward serial is listed with the bill it went out on: A1 with S-7, and A2
                // with an empty bill number.
                Assert.Equal(new[] { "A1 S-7", "A2 " }, rows.Select(r => r.Cells["SR_SerialNo"].Value + " " + r.Cells["BillNo"].Value));
                // The last row holds the total quantity, 2 + 3 = 5 for the two inward serials.
                Assert.Equal(5m, Convert.ToDecimal(grid["SR_Qty", grid.Rows.Count - 1].Value));

                // Pending: only the serial no sale has taken out.
                FormsDriver.Get<ComboBox>(form, "cmbPaidType").Text = "Pending";
                FormsDriver.Click(form, "btnFilter_Click");
                Assert.Equal(new[] { "A2" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["SR_SerialNo"].Value)));
            }
            finally
            {
                // Disposing the main window takes its MDI children with it, and the static
                // Program.frmZStockReport is then set back to null.
                mdi.Dispose();
                Program.frmZStockReport = null;
            }
        }

        /// <summary>
        /// Inserts one bill dated 10 June 2024 for the customer, supplier and agent, with bill and
        /// net amount 1000, IM_CommPer 2 and the given first charge. It adds one transaction line
        /// of 4 pieces and a receipt reference whose R_Id and R_RefId both equal the bill id.
        /// </summary>
        static void Add_Bill(long id, string no, double chrg1)
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_NoOfBale, IM_CPartyId, IM_CustId, IM_Cust2Id, IM_SuppId, IM_SPartyId, IM_SalesAccId, IM_SalesDrAccId, IM_AgentId, IM_SubAgentId, IM_HasteId, IM_GrAmt, " +
                "IM_RndOff, IM_BillAmt, IM_GST, IM_Chrg1Amt, IM_Chrg2Amt, IM_Chrg3Amt, IM_Chrg4Amt, IM_Chrg5Amt, IM_Chrg6Amt, IM_Chrg7Amt, IM_Chrg8Amt, IM_Chrg9Amt, IM_Chrg10Amt, IM_NetAmt, IM_VoucherId, IM_PymtDays, IM_CommPer, IM_AgentCommPer) values " +
                "(@p0, 1, 1, 1, 'IS', 'IS', '', 1, @p1, '2024-06-10', '2024-2025', 0, @p2, @p2, @p2, @p3, @p3, 0, 0, @p4, 0, 0, 0, 0, 1000, 0, @p5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1000, 0, 0, 2, 0)",
                id, no, Cust, Supp, Agent, chrg1);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_Pcs, IT_Desc1) values (@p0, 1, 4, 0)", id);
            // Paid by receipt 5.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_RefType, R_RefId, R_AccId, R_Amt, R_No) values (@p0, 'RCPT', 'IS', @p0, @p1, 1000, '5')", id, Cust);
        }

        [Fact]
        public void Commission_report_filled_again_keeps_every_bill_and_its_totals_row_and_an_empty_period_gives_no_error()
        {
            Add_Bill(Inv1, "S10R-1", 600);
            Add_Bill(Inv2, "S10R-2", 400);
            var form = new ABM_6.Reports.FinalAccounts.frmCommission();
            form.Show();
            // DoEvents runs the form's pending start-up messages before the period and agent are
            // set.
            Application.DoEvents();
            try
            {
                FormsDriver.Said();
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstAgent").SelId = (int)Agent;
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstAgent").SelText = "S10R Agent";
                // Fill_InviceGridView is called directly rather than through a button; the said
                // text is passed as the failure message, so any text shows in the test output.
                form.Fill_InviceGridView();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Every row but the last holds a bill, S10R-1 then S10R-2, in column 6.
                Assert.Equal(new[] { "S10R-1", "S10R-2" }, Enumerable.Range(0, grid.Rows.Count - 1).Select(i => Convert.ToString(grid[6, i].Value)));
                // Column 4 shows the 2024-06-10 bill date as 10/06/2024 on both bill rows, and
                // Total on the last row.
                Assert.Equal(new[] { "10/06/2024", "10/06/2024", "Total" }, Enumerable.Range(0, grid.Rows.Count).Select(i => Convert.ToString(grid[4, i].Value)));
                // Commission: 2 % of each bill's 1000.
                Assert.Equal(new[] { 20d, 20d }, Enumerable.Range(0, 2).Select(i => Convert.ToDouble(grid[42, i].Value)));
                // Print hands the ticked bill with its commission to the report.
                grid[0, 1].Value = 1;
                FormsDriver.Click(form, "btnPrint_Click");
                foreach (Form viewer in Application.OpenForms.OfType<ABM_6.Reports.Master.rptViewerCustomer>().ToList()) viewer.Close();
                Assert.Equal("", FormsDriver.Said());
                // rpt_invoice must then hold S10R-2 with its commission of 20 in IM_TotalAmt01,
                // under this machine's MacId.
                Assert.Equal("S10R-2 20", Convert.ToString(TestDb.Scalar("select concat(IM_InvoiceNo, ' ', round(IM_TotalAmt01)) from rpt_invoice where IM_MacId = @p0", Program.oGlobal.MacId)));

                // May holds neither bill, so the second fill runs over an empty period on a grid
                // already filled once, and Said must still stay empty.
                period.FromDate = new DateTime(2024, 5, 1);
                period.ToDate = new DateTime(2024, 5, 31);
                form.Fill_InviceGridView();
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                form.Close();
                Program.frmCommission = null;
            }
        }
    }
}
