/*
 * Drives the utility screens that the main window opens, using the test database. Each test first
 * deletes and then seeds rows with TestDb. It opens a form through Open so the form's Load code
 * runs, and sets controls by name through FormsDriver. It then fires click handlers or calls the
 * form's public methods. Finally it checks the shown message with FormsDriver.Said and the stored
 * rows with TestDb.Scalar. The tests that change Program.UserId, Program.oGlobal.smsFlag or
 * Weldano.sms.GatewayHost put the old values back in finally blocks, so a failing assert does not
 * leak them into later tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.SMS;
using ABM_6.Forms.Utilites;
using MySql.Data.MySqlClient;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The utility, version, e-way and mail screens the main window opens, on the test database.
    /// </summary>
    public class UtilitesMainWindowFormsTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every Fact, so FormsDriver.Open_Company
        /// runs before each test.
        /// </summary>
        public UtilitesMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
        }

        /// <summary>
        /// Show raises the form's Load event, and DoEvents then handles the pending window messages
        /// before the test reads or sets controls. The same form is returned, so a test can open it
        /// and keep it in one expression.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Adds an AmisysItem with the given text and value, then selects it as the last item.
        /// Setting SelectedIndex raises SelectedIndexChanged when the index changes, just as a pick
        /// in the list would. Items already in the box are kept.
        /// </summary>
        static void Pick(ComboBox cmb, string text, long value)
        {
            cmb.Items.Add(new AmisysItem(text, value));
            cmb.SelectedIndex = cmb.Items.Count - 1;
        }

        [Fact]
        public void Bank_slip_is_saved_with_its_cheques_listed_and_deleted()
        {
            // Both tables are cleared for these ids first, so the counts checked later only see
            // rows made by this run.
            const long Bank = 987001, Cust = 987002;
            TestDb.Exec("delete from u_reciept_transaction where RT_CustId = @p0", Cust);
            TestDb.Exec("delete from u_reciept_master where RM_BankId = @p0", Bank);
            frmBankSlip_New form = Open(new frmBankSlip_New());
            try
            {
                Pick(FormsDriver.Get<ComboBox>(form, "cmbBank"), "Test Slip Bank", Bank);
                // The customer is added to the column's item list so the cell's combo box can show
                // and accept the value 987002.
                FormsDriver.Get<DataGridViewComboBoxColumn>(form, "colCustomer").Items.Add(new AmisysItem("Test Slip Cust", Cust));
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvCheque");
                // the first line's customer picked from the cell's list, the second's written
                grid.CurrentCell = grid["colCustomer", 0];
                // BeginEdit(true) makes the grid create its ComboBox editing control for the
                // current cell. The first row's customer goes through that control, while the
                // second row's customer is written straight to Value.
                grid.BeginEdit(true);
                ComboBox combo = (ComboBox)grid.EditingControl;
                combo.SelectedIndex = combo.FindStringExact("Test Slip Cust");
                grid.EndEdit();
                foreach (string amt in new[] { "1000", "500" })
                {
                    // Row 0 already exists and took its customer above, so the 1000 cheque reuses
                    // it. The 500 cheque gets a new row from Rows.Add, which returns the new
                    // index, here 1. Only a row above 0 has its customer written as a raw value.
                    int r = amt == "1000" ? 0 : grid.Rows.Add();
                    if (r > 0)
                        grid["colCustomer", r].Value = Cust;
                    grid["colChqNo", r].Value = "CHQ" + amt;
                    grid["colChqDate", r].Value = "10/05/2024";
                    grid["colAmt", r].Value = amt;
                }
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            // The slip id is found by its bank because it is only known after saving. The total
            // must be 1000 + 500 = 1500, and both cheque lines carry the AmisysItem text as the
            // customer name.
            long Id = Convert.ToInt64(TestDb.Scalar("select RM_Id from u_reciept_master where RM_BankId = @p0", Bank));
            Assert.Equal(1500m, Convert.ToDecimal(TestDb.Scalar("select RM_TotalAmt from u_reciept_master where RM_Id = @p0", Id)));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from u_reciept_transaction where RT_Id = @p0 and RT_CustName = 'Test Slip Cust'", Id)));
            // reopened and saved again, the slip keeps its id
            form = Open(new frmBankSlip_New());
            try
            {
                // The column items and the bank pick are set before Fill_ControlsWithData, so the
                // loaded slip's customer and bank values have matching items.
                FormsDriver.Get<DataGridViewComboBoxColumn>(form, "colCustomer").Items.Add(new AmisysItem("Test Slip Cust", Cust));
                Pick(FormsDriver.Get<ComboBox>(form, "cmbBank"), "Test Slip Bank", Bank);
                form.Fill_ControlsWithData(Id);
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            // After the second save, the master row found by bank still has the first id.
            Assert.Equal(Id, Convert.ToInt64(TestDb.Scalar("select RM_Id from u_reciept_master where RM_BankId = @p0", Bank)));

            frmBankSlipList list = Open(new frmBankSlipList());
            try
            {
                // The from date is moved back to 2000 so the list's date range covers the saved
                // slip.
                FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = new DateTime(2000, 1, 1);
                Pick(FormsDriver.Get<ComboBox>(list, "cmbBank"), "Test Slip Bank", Bank);
                list.FillGv();
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dgvList");
                Assert.Equal(1, grid.Rows.Count);
                // The list shows the amount with two decimals, so 1500 reads "1500.00".
                Assert.Equal("1500.00", grid["colAmount", 0].Value);
                // Print_Slip writes the slip's cheques to rpt_bankreceipt under the slip number,
                // two rows here for the two cheques.
                list.Print_Slip(Id);
                Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_bankreceipt where R_No = @p0 and R_Customer = 'Test Slip Cust'", Id)));
                // Delete_Record leaves the list grid empty. The checks after closing confirm that
                // both the master row and its transaction rows are gone.
                list.Delete_Record(Id);
                Assert.Equal(0, grid.Rows.Count);
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from u_reciept_master where RM_Id = @p0", Id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from u_reciept_transaction where RT_Id = @p0", Id)));
        }

        [Fact]
        public void Bank_slips_cheques_each_get_their_own_receipt_voucher_of_the_year_and_user()
        {
            const long Bank = 987011, Cust = 987012;
            // Vouchers for both the bank and the customer are removed before the run. The
            // logged-in user is swapped for 987013 so the new vouchers can be matched to it, and
            // it is restored in finally.
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Bank, Cust);
            int loggedIn = Program.UserId;
            Program.UserId = 987013;
            try
            {
                // Two slips of two cheques each are saved, four cheques in all.
                foreach (string[] cheques in new[] { new[] { "1500", "2250" }, new[] { "800", "950" } })
                {
                    frmBankSlip_New form = Open(new frmBankSlip_New());
                    try
                    {
                        Pick(FormsDriver.Get<ComboBox>(form, "cmbBank"), "Test Slip Bank 2", Bank);
                        FormsDriver.Get<DataGridViewComboBoxColumn>(form, "colCustomer").Items.Add(new AmisysItem("Test Slip Cust 2", Cust));
                        DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvCheque");
                        foreach (string amt in cheques)
                        {
                            int r = grid.Rows.Add();
                            grid["colCustomer", r].Value = Cust;
                            grid["colChqNo", r].Value = "CHQ" + amt;
                            grid["colChqDate", r].Value = "10/05/2024";
                            grid["colAmt", r].Value = amt;
                        }
                        FormsDriver.Click(form, "btnSave_Click");
                        Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                    }
                    finally { form.Close(); }
                }
            }
            finally { Program.UserId = loggedIn; }
            // "4 4 4" means four distinct voucher ids, four distinct voucher numbers, and four
            // bank-side BANKRCPT rows with the current year and the test user. In MySQL a
            // comparison is 1 or 0, so the sum counts the rows where it holds.
            Assert.Equal("4 4 4", TestDb.Scalar("select concat(count(distinct V_Id), ' ', count(distinct V_VoucherNo), ' ', sum(V_Year = @p1 and V_UserId = 987013)) from vouchers where V_AccId = @p0 and V_RefType = 'BANKRCPT'", Bank, Program.CurrentYear));
        }

        [Fact]
        public void F4_in_the_bank_slip_grid_opens_the_customer_list()
        {
            frmBankSlip_New form = Open(new frmBankSlip_New());
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvCheque");
                grid.Focus();
                grid.CurrentCell = grid["colCustomer", 0];
                // ProcessCmdKey is protected, so reflection calls it with an empty Message and F4.
                // A true result means the form handled the key, and the open customer list shows
                // as a dropped-down editing ComboBox.
                object[] args = { new Message(), Keys.F4 };
                Assert.True((bool)typeof(frmBankSlip_New).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args));
                Assert.True(((ComboBox)grid.EditingControl).DroppedDown);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Version_is_numbered_saved_once_listed_and_deleted()
        {
            // All ASRP versions are removed so the first save gets serial number 1.
            TestDb.Exec("delete from version_master where V_PName = 'ASRP'");
            frmVersionNew form = Open(new frmVersionNew());
            try
            {
                FormsDriver.Get<ComboBox>(form, "cmbProduct").Text = "ASRP";
                FormsDriver.Get<TextBox>(form, "txtVersion").Text = "9.9.1";
                FormsDriver.Get<TextBox>(form, "txtUpdate").Text = "New ledger";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                // The same version name a second time is refused.
                FormsDriver.Get<TextBox>(form, "txtVersion").Text = "9.9.1";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("This version already exists", FormsDriver.Said());
                // After the refused second save, the serial box reads 2, one past the saved row,
                // and the table still holds just the one 9.9.1 row.
                Assert.Equal("2", FormsDriver.Get<TextBox>(form, "txtSrNo").Text);
            }
            finally { form.Close(); }
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from version_master where V_PName = 'ASRP' and V_Version = '9.9.1' and V_SrNo = 1 and V_Update = 'New ledger'")));

            frmVersionList list = Open(new frmVersionList());
            try
            {
                // A from date of yesterday keeps today's entry inside the range.
                FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = DateTime.Now.Date.AddDays(-1);
                FormsDriver.Get<ComboBox>(list, "cmbProduct").Text = "ASRP";
                list.FillGv();
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dgvList");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("9.9.1", grid["colVersion", 0].Value);
                // The id comes from the grid's colId cell of the listed row.
                list.Delete_Record(Convert.ToInt64(grid["colId", 0].Value));
                Assert.Equal(0, grid.Rows.Count);
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Eway_history_lists_the_failed_calls_without_the_token_rows()
        {
            // The history is kept in the local database Amisys.ini names ([Local] LocalDBName).
            MySqlConnection local = Program.MyCmp2.LocalConnectForReader();
            // Test rows are marked by bill numbers starting "UTIL-", so the cleanup deletes only
            // them. B1 has status '1', while B2 and the ACCESSTOKEN row T both have status '0'.
            new MySqlCommand("delete from ewayaapi_manager where e_billno like 'UTIL-%'", local).ExecuteNonQuery();
            new MySqlCommand("insert into ewayaapi_manager (e_type, e_status, e_entrydate, e_billno) values " +
                "('GENINVRBILL', '1', now(), 'UTIL-B1'), ('GENINVRBILL', '0', now(), 'UTIL-B2'), ('ACCESSTOKEN', '0', now(), 'UTIL-T')", local).ExecuteNonQuery();
            frmEwayManager form = Open(new frmEwayManager());
            try
            {
                // With the status entry at index 2, only UTIL-B2 must come back. The ACCESSTOKEN
                // row with the same status is left out.
                FormsDriver.Get<ComboBox>(form, "cmbStatus").SelectedIndex = 2;
                form.FillGv();
                DataTable dt = (DataTable)FormsDriver.Get<DataGridView>(form, "dgvList").DataSource;
                // The local table may hold other rows, so only the UTIL- bill numbers are
                // compared.
                Assert.Equal(new[] { "UTIL-B2" }, dt.Rows.Cast<DataRow>().Select(r => r["e_billno"].ToString()).Where(b => b.StartsWith("UTIL-")).ToArray());
            }
            finally
            {
                form.Close();
                // The cleanup runs in finally, so the UTIL- rows are removed even when the assert
                // fails.
                new MySqlCommand("delete from ewayaapi_manager where e_billno like 'UTIL-%'", Program.MyCmp2.LocalConnectForReader()).ExecuteNonQuery();
            }
        }

        [Fact]
        public void Merging_an_item_moves_its_bills_to_the_other_item()
        {
            // A single bill line with id 987100 is put on item 987011.
            TestDb.Exec("delete from invoice_transaction where IT_Id = 987100");
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_ItemId) values (987100, 987011)");
            frmMergedItem form = Open(new frmMergedItem());
            try
            {
                Pick(FormsDriver.Get<ComboBox>(form, "cmbFromItem"), "Old Bolt", 987011);
                Pick(FormsDriver.Get<ComboBox>(form, "cmbToItem"), "Old Bolt", 987011);
                // With the same item on both sides, Merge returns 0. Merge returns 1 once the
                // target is 987012, and the line then carries 987012.
                Assert.Equal(0, form.Merge());
                Pick(FormsDriver.Get<ComboBox>(form, "cmbToItem"), "Bolt", 987012);
                Assert.Equal(1, form.Merge());
            }
            finally { form.Close(); }
            Assert.Equal(987012L, Convert.ToInt64(TestDb.Scalar("select IT_ItemId from invoice_transaction where IT_Id = 987100")));
        }

        [Fact]
        public void Merging_a_customer_moves_its_bills_to_the_other_customer()
        {
            TestDb.Exec("delete from invoice_master where IM_Id = 987200");
            TestDb.Exec("insert into invoice_master (IM_Id, IM_CustId) values (987200, 987071)");
            frmmergedBill form = Open(new frmmergedBill());
            try
            {
                // The account type is set before the accounts are picked. The check after closing
                // reads IM_CustId of the seeded bill.
                FormsDriver.Get<ComboBox>(form, "cmbAccType").Text = "Customer";
                Pick(FormsDriver.Get<ComboBox>(form, "cmbFromAccount"), "Old Shah", 987071);
                Pick(FormsDriver.Get<ComboBox>(form, "cmbToAccount"), "Shah", 987072);
                Assert.Equal(1, form.Merge());
                Assert.Contains("Accounts Merged Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal(987072L, Convert.ToInt64(TestDb.Scalar("select IM_CustId from invoice_master where IM_Id = 987200")));
        }

        [Fact]
        public void Balance_sheet_sequence_is_saved_in_the_order_shown()
        {
            // Three groups are seeded with balance-sheet and trial-balance sequences 1, 2, 3.
            TestDb.Exec("delete from setting_finalacc where T_GrpId in (987021, 987022, 987023)");
            TestDb.Exec("insert into setting_finalacc (T_GrpId, T_GrpDisplayName, T_Type, T_Level, T_BLFlag, T_TBFlag, T_BLSeq, T_TBSeq) values " +
                "(987021, 'Capital', 'L', 1, 1, 1, 1, 1), (987022, 'Loans', 'L', 1, 1, 1, 2, 2), (987023, 'Assets', 'A', 1, 1, 1, 3, 3)");
            frmbalancesheetSeq form = Open(new frmbalancesheetSeq());
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvList");
                // The Assets row is found by group id because the grid may list other groups too.
                // The row directly above it must be Loans.
                int assets = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["colGrpId"].Value) == 987023).Index;
                Assert.Equal("987022", Convert.ToString(grid["colGrpId", assets - 1].Value));
                // btnUp moves the current row, Assets, above Loans. Saving then stores the
                // balance-sheet order as shown: 987021, 987023, 987022.
                grid.CurrentCell = grid["colGroup", assets];
                FormsDriver.Click(form, "btnUp_Click");
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { form.Close(); }
            Assert.Equal("987021,987023,987022", Convert.ToString(TestDb.Scalar(
                "select group_concat(T_GrpId order by T_BLSeq) from setting_finalacc where T_GrpId in (987021, 987022, 987023)")));
            // The trial-balance sequence of Assets stays 3 after the move.
            Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select T_TBSeq from setting_finalacc where T_GrpId = 987023")));
        }

        [Fact]
        public void Depreciation_is_the_rate_on_the_debit_less_credit_of_the_period()
        {
            TestDb.Exec("delete from vouchers where V_AccId = 987031");
            // The 2024 rows give 1000 debit and 200 credit. The 2023 debit of 5000 is left out of
            // the balance the form shows.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Amt, V_Sign, V_Date) values (987131, 987031, 1000, 'D', '2024-06-01'), " +
                "(987132, 987031, 200, 'C', '2024-09-01'), (987133, 987031, 5000, 'D', '2023-06-01')");
            frmDepreciationCalculator form = Open(new frmDepreciationCalculator());
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvList");
                // The grid is emptied so the added row is the only one.
                grid.Rows.Clear();
                int r = grid.Rows.Add();
                grid["colAccId", r].Value = 987031;
                grid["colRate", r].Value = "15";
                FormsDriver.Click(form, "btnCalculate_Click");
                // Balance 1000 − 200 = 800, depreciation 15% of 800 = 120, closing 800 − 120 =
                // 680, each shown with two decimals.
                Assert.Equal(new[] { "800.00", "120.00", "680.00" },
                    new[] { grid["colBalance", r].Value, grid["colDepreciation", r].Value, grid["colClosing", r].Value });
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Voucher_printing_lists_one_line_a_voucher_of_the_type_chosen()
        {
            TestDb.Exec("delete from vouchers where V_Id in (987141, 987142)");
            // Voucher 987141 has a 750 debit line and a 750 credit line of type TestJV. Voucher
            // 987142 is a single TestPV line.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Amt, V_Sign, V_Date, V_Type, V_VoucherNo) values " +
                "(987141, 1, 750, 'D', '2024-07-01', 'TestJV', 'J1'), (987141, 2, 750, 'C', '2024-07-01', 'TestJV', 'J1'), " +
                "(987142, 1, 90, 'D', '2024-07-01', 'TestPV', 'P1')");
            frmVoucherPrinting form = Open(new frmVoucherPrinting());
            try
            {
                FormsDriver.Get<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2024, 4, 1);
                // Filter is clicked after the from date changes, before the type is set and FillGv
                // runs.
                FormsDriver.Click(form, "btnFilter_Click");
                FormsDriver.Get<ComboBox>(form, "cmbType").Text = "TestJV";
                form.FillGv();
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvList");
                Assert.Equal(1, grid.Rows.Count);
                // The two lines of J1 make one grid row whose amount is 750, not 1500.
                Assert.Equal(new[] { "J1", "750.00" }, new[] { grid["colVoucherNo", 0].Value, grid["colAmount", 0].Value });
                grid["colSelect", 0].Value = true;
                // Selected_Ids gives the ticked rows' ids as text, here the single id 987141.
                Assert.Equal("987141", form.Selected_Ids());
            }
            finally { form.Close(); }
        }

        /// <summary>Sets every number of the rows chosen to 0, as a saved row has them filled.</summary>
        static void Zero_Numbers(string table, string key, string ids)
        {
            // Builds one SET list from information_schema: every decimal, int, bigint, tinyint or
            // double column of the table except the key becomes `name` = 0, joined by commas. For
            // columns A and B it gives "`A` = 0,`B` = 0". The lookup is parameterised, while
            // table, key and ids go straight into the update text.
            string zeros = Convert.ToString(TestDb.Scalar("select group_concat(concat('`', column_name, '` = 0')) from information_schema.columns " +
                "where table_schema = database() and table_name = @p0 and column_name != @p1 and data_type in ('decimal', 'int', 'bigint', 'tinyint', 'double')", table, key));
            TestDb.Exec("update " + table + " set " + zeros + " where " + key + " in (" + ids + ")");
        }

        [Fact]
        public void Complaint_and_solution_lists_show_their_own_type()
        {
            const long Cust = 987051, Engg = 987052, Category = 987053, CType = 987054;
            // Seeds a customer with an area, an engineer, a category and a complaint type for the
            // complaint rows to point at.
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Engg);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName) values (@p0, 'UC1', 'Util Cust'), (@p1, 'UE1', 'Util Engineer')", Cust, Engg);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area) values (@p0, 'Adajan')", Cust);
            TestDb.Exec("delete from comp_category where C_Id = @p0", Category);
            TestDb.Exec("insert into comp_category (C_Id, C_CategoryName) values (@p0, 'Software')", Category);
            TestDb.Exec("delete from comp_type where CT_Id = @p0", CType);
            TestDb.Exec("insert into comp_type (CT_Id, CT_CompType, CT_CategoryId, CT_Type) values (@p0, 'Wrong total', @p1, 'C')", CType, Category);
            TestDb.Exec("delete from comp_master where CM_Id in (987061, 987062)");
            TestDb.Exec("delete from solution_master where SL_CompId in (987061, 987062)");
            // The rows are inserted by id alone, their numeric columns are zeroed, and then the
            // fields the lists use are set. Row 987061 gets type 'C' and row 987062 gets type 'I'.
            TestDb.Exec("insert into comp_master (CM_Id) values (987061), (987062)");
            Zero_Numbers("comp_master", "CM_Id", "987061, 987062");
            TestDb.Exec("update comp_master set CM_Type = if(CM_Id = 987061, 'C', 'I'), CM_CompNo = if(CM_Id = 987061, 'UC/1', 'UI/1'), CM_Date = now(), " +
                "CM_CustId = @p0, CM_EnggId = @p1, CM_CategoryId = @p2, CM_CompTypeId = @p3, CM_Status = 'Pending', CM_ChkCustPymt = 'F', CM_ChkSuppPymt = 'F' where CM_Id in (987061, 987062)", Cust, Engg, Category, CType);
            // The solution rows follow the same steps, with report numbers UR-C and UR-I by type.
            TestDb.Exec("insert into solution_master (SL_CompId) values (987061), (987062)");
            Zero_Numbers("solution_master", "SL_CompId", "987061, 987062");
            TestDb.Exec("update solution_master set SL_Type = if(SL_CompId = 987061, 'C', 'I'), SL_ReportNo = if(SL_CompId = 987061, 'UR-C', 'UR-I'), " +
                "SL_EnggId = @p0, SL_AllocateDate = now(), SL_MasterStatus = 'Pending' where SL_CompId in (987061, 987062)", Engg);

            // The prefix "U" matches both UC/1 and UI/1, so the complaint list must leave out the
            // 'I' row. The solution list keeps only UR-C, and the inquiry solution list keeps only
            // UR-I.
            Assert.Equal(new[] { "UC/1" }, Column(Open(new frmComplainList1()), "colCompNo", "U"));
            Assert.Equal(new[] { "UR-C" }, Column(Open(new frmSolutionList()), "colReportNo", "UR-"));
            Assert.Equal(new[] { "UR-I" }, Column(Open(new ABM_6.Forms.Inquiry.FrmInquirySolutionList()), "colReportNo", "UR-"));
        }

        /// <summary>The texts of a list's column that start with prefix; the list is then closed.</summary>
        static string[] Column(Form list, string column, string prefix)
        {
            try
            {
                // FillGv is run by name through FormsDriver.Call, and Said must be empty
                // afterwards.
                FormsDriver.Call(list, "FillGv");
                Assert.Equal("", FormsDriver.Said());
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dgvList");
                // Convert.ToString turns a null cell into "", which fails StartsWith for any
                // prefix that is not empty.
                return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).Where(v => v.StartsWith(prefix)).ToArray();
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Sms_goes_to_the_ticked_numbers_through_the_gateway_set()
        {
            // The gateway host and the SMS flag are saved here and put back in finally.
            string host = Weldano.sms.GatewayHost, flag = Program.oGlobal.smsFlag;
            var posts = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var listener = new System.Net.HttpListener();
            // A local HttpListener on port 18765 queues each request body and answers "OK".
            listener.Prefixes.Add("http://127.0.0.1:18765/");
            listener.Start();
            var server = new System.Threading.Thread(() =>
            {
                try
                {
                    // The loop ends when listener.Stop makes GetContext throw, which the empty
                    // catch takes. IsBackground keeps the thread from holding the process open.
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        using (var reader = new StreamReader(ctx.Request.InputStream))
                            posts.Enqueue(reader.ReadToEnd());
                        byte[] ok = System.Text.Encoding.ASCII.GetBytes("OK");
                        // KeepAlive false closes the connection after each reply.
                        ctx.Response.KeepAlive = false;
                        ctx.Response.OutputStream.Write(ok, 0, ok.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();
            // Sends go to the listener with smsFlag "G", as the post checked at the end shows.
            Weldano.sms.GatewayHost = "127.0.0.1:18765";
            Program.oGlobal.smsFlag = "G";
            frmSMSNew form = Open(new frmSMSNew());
            try
            {
                DataGridView grid = FormsDriver.Get<DataGridView>(form, "dgvList");
                grid.Rows.Clear();
                foreach (string mobile in new[] { "9825011111", "9825022222" })
                {
                    int r = grid.Rows.Add();
                    // Only the number ending in 1 is ticked, so one message is expected and row 0
                    // gets the "OK" reply.
                    grid["colSelect", r].Value = mobile.EndsWith("1");
                    grid["colMobile", r].Value = mobile;
                }
                FormsDriver.Get<TextBox>(form, "txtMessage").Text = "Payment due";
                FormsDriver.Click(form, "btnSend_Click");
                Assert.Contains("Message sent to 1 number(s)", FormsDriver.Said());
                Assert.Equal("OK", grid["colReply", 0].Value);
            }
            finally
            {
                form.Close();
                Weldano.sms.GatewayHost = host;
                Program.oGlobal.smsFlag = flag;
                listener.Stop();
            }
            // Single fails unless exactly one request came in. The body is form-encoded, so the
            // space in the message arrives as "+".
            string post = posts.Single();
            Assert.Contains("mobilenumber=9825011111", post);
            Assert.Contains("message=Payment+due", post);
        }

        [Fact]
        public void Mail_is_kept_in_the_outbox_for_the_smtp_host()
        {
            // The folder is the base directory with "Outbox" appended, then "Mail". It is deleted
            // first so only the new .eml file is found.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Outbox", "Mail");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            frmEmailNew form = Open(new frmEmailNew());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtFrom").Text = "accounts@example.com";
                FormsDriver.Get<TextBox>(form, "txtTo").Text = "party@example.com";
                FormsDriver.Get<TextBox>(form, "txtSubject").Text = "Statement of May";
                FormsDriver.Click(form, "btnSend_Click");
                Assert.Contains("Mail Sent Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            // Single fails if the folder holds no .eml file or more than one.
            string mail = File.ReadAllText(Directory.GetFiles(folder, "*.eml").Single());
            Assert.Contains("party@example.com", mail);
            Assert.Contains("Statement of May", mail);
        }
    }
}
