/*
 * Runs three report screens as a user would, through FormsDriver. Each test seeds accounts, items,
 * vouchers or jobwork entries under fixed ids, sets the period and party, clicks a handler by name
 * and checks the result. The bank and cash register hands its rows to an rptViewer, whose
 * parameters and bound tables are read back; the dupta screen fills its own grid, which is read by
 * column index. Dispose clears the seeded rows and is called at the start of each test as well as
 * by xUnit after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Report screens of the main window's menus mended in an audit: each computes its
    /// figures from entered bills.
    /// </summary>
    public class ReportsBankCashDuptaFormsTests : IDisposable
    {
        /// <summary>
        /// A static constructor runs once, before the first test of the class, so
        /// MessageBoxes.CloseAll is called once for the whole class.
        /// </summary>
        static ReportsBankCashDuptaFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        /// <summary>
        /// Deletes only by the fixed test ids, so other data in the test database is untouched;
        /// when the rows are absent, nothing is deleted.
        /// </summary>
        public void Dispose()
        {
            // A single V_Id covers both voucher lines, one per account, so this one delete removes
            // the whole voucher.
            TestDb.Exec("delete from vouchers where V_Id = 978801");
            TestDb.Exec("delete from account_master where AM_AccId in (978802, 978803)");
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (978811, 978812)");
            TestDb.Exec("delete from jobwork_master where IM_Id in (978811, 978812)");
            TestDb.Exec("delete from items where IM_ItemId = 978813");
        }

        [Fact]
        public void Bank_and_cash_registers_hand_the_vouchers_of_their_account_to_the_report()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNO, AM_DeleteFlag) values (978802, 'Desai Bank', 0, 'F'), (978803, 'Desai Cash', 0, 'F')");
            TestDb.Exec("insert into vouchers (V_Id, V_SrNo, V_Date, V_AccId, V_Amt, V_Sign, V_Type, V_Year) values (978801, 1, '2024-08-12', 978802, 2100, 'D', 'RC', '2024-2025'), (978801, 2, '2024-08-12', 978803, 300, 'C', 'RC', '2024-2025')");

            var form = new ABM_6.Reports.MISAccount.frmMISBankCashRegister();
            form.Show();
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 8, 1);
                period.ToDate = new DateTime(2024, 8, 31);
                // The same screen is run twice: rdInvoice selects the bank register and rdPurchase
                // the cash register, as the expected headers show, each with its own account.
                foreach (bool bank in new[] { true, false })
                {
                    FormsDriver.Get<RadioButton>(form, bank ? "rdInvoice" : "rdPurchase").Checked = true;
                    FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustParty").SelId = bank ? 978802 : 978803;
                    FormsDriver.Click(form, "btnPrint_Click");

                    Assert.Equal("", FormsDriver.Said());
                    // The viewer from the bank pass is still open during the cash pass, so Last
                    // takes the viewer that was just opened.
                    var viewer = Application.OpenForms.Cast<Form>().OfType<ABM_6.Reports.Master.rptViewer>().Last();
                    Assert.Equal(bank ? "BANK REGISTER" : "CASH REGISTER", viewer.ParameterList.Single(p => p.Text == "Header").Text2);
                    // Filtering by V_Id picks this voucher out from any other rows the query
                    // returns; Single then needs one row per account, because each account holds
                    // only one line of the voucher.
                    DataRow vch = Tables(viewer).Single(t => t.TableName == "StrQuery").Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["V_Id"]) == 978801);
                    Assert.Equal(bank ? "Desai Bank" : "Desai Cash", vch["CustName"]);
                    // Each register shows only its own account's line: the bank row has 2100 debit
                    // and no credit, and the cash row has 300 credit and no debit.
                    Assert.Equal(bank ? 2100m : 0m, Convert.ToDecimal(vch["Debit"]));
                    Assert.Equal(bank ? 0m : 300m, Convert.ToDecimal(vch["Credit"]));
                }
            }
            finally
            {
                // ToList copies the open viewers first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is ABM_6.Reports.Master.rptViewer).ToList())
                    f.Close();
                form.Close();
            }
        }

        [Fact]
        public void Dupta_process_report_lists_the_worker_issues_beside_his_receipts()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNO, AM_DeleteFlag) values (978803, 'Ramesh Dyer', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (978813, 'Chiffon Dupatta', 'I', 0, 'F')");
            // Two entries for one worker inside the period: prefix DP is the issue, shown as DP-7,
            // and prefix DO is the receipt, shown as DO-8.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_InvoiceNo, IM_Date, IM_CustId, IM_Year) values " +
                "(978811, 'DP', 7, '2024-09-03', 978803, '2024-2025'), (978812, 'DO', 8, '2024-09-10', 978803, '2024-2025')");
            // The issue line sends out 120 metres; the receipt line brings back 45 metres, with 40
            // pieces received and sorted, 5 damaged, at a rate of 12.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_ItemId, IT_Mtrs, IT_InvQty, IT_DamagedPcs, IT_Cut, IT_RcvdPcs, IT_SortedPcs, IT_Rate) values " +
                "(978811, 978813, 120, 0, 0, 0, 0, 0, 0), (978812, 978813, 45, 40, 5, 1, 40, 40, 12)");
            // The numbers a saved entry carries (the report reads every one of them).
            SetNumbersToZero("jobwork_master", "IM_Id");
            SetNumbersToZero("jobwork_transaction", "IT_Id");

            var form = new ABM_6.Forms.Process.frmDupttaListReportBELSAREX();
            form.Show();
            FormsDriver.Click(form, "frmDupttaListReportBELSAREX_Activated");
            try
            {
                Assert.Equal("", FormsDriver.Said());
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 9, 1);
                period.ToDate = new DateTime(2024, 9, 30);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelId = 978803;
                FormsDriver.Click(form, "btnFilter_Click");

                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Issues and receipts sit side by side in the grid: column 3 holds the issue
                // number, 6 the item and 11 its metres, while column 17 holds the receipt number
                // and columns 24 and 28 hold the receipt metres.
                DataGridViewRow issue = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[3].Value) == "DP-7");
                Assert.Equal("Chiffon Dupatta", issue.Cells[6].Value);
                Assert.Equal(120m, Convert.ToDecimal(issue.Cells[11].Value));
                DataGridViewRow receipt = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[17].Value) == "DO-8");
                Assert.Equal(45m, Convert.ToDecimal(receipt.Cells[24].Value));
                Assert.Equal(45m, Convert.ToDecimal(receipt.Cells[28].Value));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Dupta_process_report_counts_a_receive_side_opening_in_the_receive_total()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNO, AM_DeleteFlag) values (978803, 'Ramesh Dyer', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (978813, 'Chiffon Dupatta', 'I', 0, 'F')");
            // 50 metres received in August, before the period: the opening is on the receive side.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_InvoiceNo, IM_Date, IM_CustId, IM_Year) values " +
                "(978811, 'DP', 7, '2024-09-03', 978803, '2024-2025'), (978812, 'DO', 8, '2024-08-20', 978803, '2024-2025')");
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_ItemId, IT_Mtrs, IT_InvQty, IT_DamagedPcs, IT_Cut, IT_RcvdPcs, IT_SortedPcs, IT_Rate) values " +
                "(978811, 978813, 120, 0, 0, 0, 0, 0, 0), (978812, 978813, 50, 50, 0, 1, 50, 50, 12)");
            SetNumbersToZero("jobwork_master", "IM_Id");
            SetNumbersToZero("jobwork_transaction", "IT_Id");

            var form = new ABM_6.Forms.Process.frmDupttaListReportBELSAREX();
            form.Show();
            FormsDriver.Click(form, "frmDupttaListReportBELSAREX_Activated");
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 9, 1);
                period.ToDate = new DateTime(2024, 9, 30);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker").SelId = 978803;
                FormsDriver.Click(form, "btnFilter_Click");

                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Row 0 carries that opening: 50 in the receive metres column.
                Assert.Equal(50m, Convert.ToDecimal(grid[28, 0].Value));
                DataGridViewRow total = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[3].Value) == "Total");
                // The period total row sets the 120 metres issued against 50 on the receive side,
                // and that 50 includes the opening.
                Assert.Equal("120|50", Convert.ToDecimal(total.Cells[11].Value) + "|" + Convert.ToDecimal(total.Cells[28].Value));
                // Closing 70 on the receive side brings both grand totals to 120.
                DataGridViewRow grand = grid.Rows[grid.Rows.Count - 1];
                // The closing line sits two rows above the last row: 120 issued less 50 received
                // leaves 70, and adding it on the receive side gives 50 + 70 = 120, matching the
                // issue grand total of 120.
                Assert.Equal("70|120|120", Convert.ToDecimal(grid[28, grid.Rows.Count - 3].Value) + "|" + Convert.ToDecimal(grand.Cells[11].Value) + "|" + Convert.ToDecimal(grand.Cells[28].Value));
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Reads from information_schema the decimal, int, tinyint and double columns of the table
        /// in the current database, then sets each null one to 0 for the rows with ids 978811 and
        /// 978812. Columns of other types are left as they are, and non-null values are kept.
        /// </summary>
        static void SetNumbersToZero(string table, string id)
        {
            var columns = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal', 'int', 'tinyint', 'double')", cn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read()) columns.Add(dr.GetString(0));
            }
            // For jobwork_transaction this builds update jobwork_transaction set IT_Rate =
            // coalesce(IT_Rate, 0), and so on for each column, where IT_Id in (978811, 978812).
            TestDb.Exec("update " + table + " set " + string.Join(", ", columns.Select(c => c + " = coalesce(" + c + ", 0)")) + " where " + id + " in (978811, 978812)");
        }

        // The tables the report stand-in shows, one grid each.
        static List<DataTable> Tables(Control control)
        {
            // This is the same depth-first walk as in ReportViewerTests, so grids nested inside
            // other controls are found too.
            var tables = new List<DataTable>();
            foreach (Control child in control.Controls)
            {
                DataGridView grid = child as DataGridView;
                if (grid != null && grid.DataSource is DataTable)
                    tables.Add((DataTable)grid.DataSource);
                tables.AddRange(Tables(child));
            }
            return tables;
        }
    }
}
