/*
 * Drives the Voucher menu's entry and list pairs against the test database. Each test fills an
 * entry screen and saves through Save, which calls Set_DataObject and then the named data-layer
 * method with the form's own objects. The test checks the rows written and hands the id to
 * Listed_then_deleted, which finds the voucher on the list and deletes it. The constructor seeds
 * seven accounts, the TDS group account among them, and Dispose removes every row keyed to them.
 * The payment screens are resolved through m_menumaster, so the pair tested is whichever the menu
 * rows name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The voucher pairs the main window's Voucher menu opens (entry, then its list), each saved
    /// on its entry screen (btnSave_Click past MyString.Validate_Date_License: Set_DataObject, then
    /// the data layer's save the button calls), found by its list screen in the 2024-25 period and
    /// deleted there: receipt (frmReceiptAgencyNew / List), payment (the pair its menu rows name),
    /// TDS voucher (frmjobworkNew / List), advance payment (frmAdvancePymtMDSNew / List), commission
    /// receipt (frmAgentCommReceiptNewAgency / ListAgency) and the multi-line journal
    /// (frmJournalZENVATECNew / frmJournalMultiList). The stock voucher entry the menu keeps in
    /// Program.frmZStockVoucherNew is replaced by a fresh one when closed, so the menu can open it again.
    /// </summary>
    public class VoucherMenuPairsFormsTests : IDisposable
    {
        /// <summary>
        /// The seeded account ids; TdsGroup lies outside the 999301 run and appears separately in
        /// Dispose's list.
        /// </summary>
        const long Cash = 999301, Bank = 999302, Cust = 999303, Supp = 999304, Exp = 999305, Inc = 999306, TdsGroup = 20100011;
        static readonly DateTime Day = new DateTime(2024, 6, 3);

        /// <summary>
        /// Closes any message boxes still open before the first instance is built.
        /// </summary>
        static VoucherMenuPairsFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// Dispose runs first, so rows left by an interrupted run cannot collide with the inserts
        /// below on the fixed ids.
        /// </summary>
        public VoucherMenuPairsFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            var g = ABM_6.Program.oGlobal;
            // The TDS group account goes into group 0 rather than one of the company's groups.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S9 Cash', 'A', @p1, 'F'), (@p2, 'S9 Bank', 'A', @p3, 'F'), (@p4, 'S9 Customer', 'A', @p5, 'F'), (@p6, 'S9 Supplier', 'A', @p7, 'F'), (@p8, 'S9 Expense', 'A', @p9, 'F'), (@p10, 'S9 TDS Group', 'A', 0, 'F')",
                Cash, g.GrpCash, Bank, g.GrpBank, Cust, g.GrpCustomer, Supp, g.GrpSupplier, Exp, g.GrpDirectExp, TdsGroup);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S9 Income', 'A', @p1, 'F')", Inc, g.grpdirectInc);
            // Each seeded account gets an account_detail row.
            foreach (long a in new[] { Cash, Bank, Cust, Supp, Exp, Inc, TdsGroup })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", a);
        }

        /// <summary>
        /// Removes the rows keyed to the seeded accounts. The reference rows the payment list test
        /// inserts carry the supplier's R_AccId, so they go too.
        /// </summary>
        public void Dispose()
        {
            // Literal copy of the account constants, which must be kept in step with them.
            const string ours = "(999301, 999302, 999303, 999304, 999305, 999306, 20100011)";
            TestDb.Exec("delete from vouchers where V_AccId in " + ours);
            TestDb.Exec("delete from vouchers_advance where V_AccId in " + ours);
            TestDb.Exec("delete from reference where R_AccId in " + ours);
            TestDb.Exec("delete from account_master where AM_AccId in " + ours);
            TestDb.Exec("delete from account_detail where AD_AccId in " + ours);
        }

        /// <summary>
        /// Shows the screen, pumps the message loop, calls its "&lt;type name&gt;_Activated"
        /// handler by name, and drops whatever it said while opening.
        /// </summary>
        static Form Open(Type screen)
        {
            var form = (Form)Activator.CreateInstance(screen);
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, screen.Name + "_Activated");
            FormsDriver.Said();
            return form;
        }

        /// <summary>
        /// Sets the picker's SelId, as an int, and its SelText through reflection.
        /// </summary>
        static void Sel(Form form, string name, long id, string text)
        {
            object list = FormsDriver.Get<object>(form, name);
            list.GetType().GetProperty("SelId").SetValue(list, (int)id);
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        /// <summary>Set_DataObject, then the data layer's method with the form's own objects
        /// (arguments named Obj... are the form's fields of that name).</summary>
        static long Save(Form form, string dl, string method, params object[] args)
        {
            FormsDriver.Call(form, "Set_DataObject");
            object d = FormsDriver.Get<object>(form, dl);
            // Only an exact, case-sensitive "Obj" prefix is replaced by a form field here, so
            // field arguments must start with a capital O, as Objjobwork does.
            object[] a = args.Select(x => x is string s && s.StartsWith("Obj") ? FormsDriver.Get<object>(form, s) : x).ToArray();
            // The first public method with that name and argument count is invoked, and its result
            // is read as the voucher id.
            var m = d.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == a.Length);
            long id = Convert.ToInt64(m.Invoke(d, a));
            // Nothing may have been said during the save.
            Assert.Equal("", FormsDriver.Said());
            return id;
        }

        /// <summary>The list screen, in the 2024-25 period, shows the voucher; its delete removes it.</summary>
        static void Listed_then_deleted(Type screen, string fill, object[] fillArgs, long id, string delete, string count)
        {
            var list = Open(screen);
            try
            {
                // Only FromDate and ToDate are set; the period mode stays as the screen has it.
                foreach (var fi in screen.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Where(x => x.FieldType == typeof(AmisysPeriodL.AmisysPeriodL)))
                {
                    var p = (AmisysPeriodL.AmisysPeriodL)fi.GetValue(list);
                    p.FromDate = new DateTime(2024, 4, 1);
                    p.ToDate = new DateTime(2025, 3, 31);
                }
                FormsDriver.Call(list, fill, fillArgs);
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // At least one grid row must show the id in its V_Id column.
                Assert.Contains(gv.Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
                FormsDriver.Set(list, "GvId", id);
                // The delete routine is called by name once GvId holds the id, and count must then
                // return zero.
                FormsDriver.Call(list, delete);
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(count, id)));
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Stock_voucher_entry_closed_leaves_a_fresh_one_for_the_menu()
        {
            // The form is placed in Program's field here, so closing it must leave a different,
            // live instance in that field.
            var form = new frmStockVoucheNew();
            ABM_6.Program.frmZStockVoucherNew = form;
            form.Show();
            Application.DoEvents();
            form.Close();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
            Assert.NotSame(form, ABM_6.Program.frmZStockVoucherNew);
            Assert.False(ABM_6.Program.frmZStockVoucherNew.IsDisposed);
        }

        [Fact]
        public void Receipt_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmReceiptAgencyNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCustomer", Cust, "S9 Customer");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "65";
                id = Save(f, "ObjReceiptAgencyDL", "Save", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst");
                Assert.Equal(65m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1 and V_EntryType = 'RCPT'", id, Bank)));
            }
            finally { f.Close(); }
            Listed_then_deleted(typeof(frmReceiptAgencyList), "FillGV", new object[] { 0L }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPT'");
        }

        [Fact]
        public void Payment_saved_on_its_entry_moves_the_money_is_listed_and_deleted_whole()
        {
            // Reads M_Form for the menu item and resolves it as a type in ABM_6.Forms.Voucher of
            // the program's assembly. A missing row or class gives null, and Open then fails.
            Func<string, Type> menu = item => typeof(frmPYMTAgencyNew).Assembly.GetType("ABM_6.Forms.Voucher." + TestDb.Scalar("select M_Form from m_menumaster where M_Name = @p0", item));
            var f = Open(menu("mnuVoucherPaymentNew"));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstSupp", Supp, "S9 Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "75";
                // The payment's Save takes the receipt, the flag and three of the form's lists,
                // with ObjInvLst last.
                id = Save(f, "ObjPYMTAgencyDL", "Save", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst", "ObjInvLst");
                // The 75 leaves the bank as a credit and reaches the supplier as a debit, and
                // neither account gets a row of another entry type.
                Assert.Equal("C", TestDb.Scalar("select V_Sign from vouchers where V_Id = @p0 and V_AccId = @p1 and V_Amt = 75 and V_EntryType = 'PYMT'", id, Bank));
                Assert.Equal("D", TestDb.Scalar("select V_Sign from vouchers where V_Id = @p0 and V_AccId = @p1 and V_Amt = 75 and V_EntryType = 'PYMT'", id, Supp));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0 and V_AccId in (@p1, @p2) and V_EntryType <> 'PYMT'", id, Bank, Supp)));
            }
            finally { f.Close(); }
            // The delete must remove the voucher's rows on both the bank and the supplier.
            Listed_then_deleted(menu("mnuVoucherPaymentList"), "FillGV", new object[] { 0L }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_AccId in (999302, 999304)");
        }

        [Fact]
        public void Payment_list_shows_the_amount_under_Total_and_the_bills_under_Bills()
        {
            Func<string, Type> menu = item => typeof(frmPYMTAgencyNew).Assembly.GetType("ABM_6.Forms.Voucher." + TestDb.Scalar("select M_Form from m_menumaster where M_Name = @p0", item));
            var f = Open(menu("mnuVoucherPaymentNew"));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstSupp", Supp, "S9 Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "2500";
                FormsDriver.Get<TextBox>(f, "txtRemarks").Text = "S9 rent";
                id = Save(f, "ObjPYMTAgencyDL", "Save", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst", "ObjInvLst");
            }
            finally { f.Close(); }
            // The supplier's bill S9-B1 that the payment settles.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_AccId, R_Amt, R_RefId) values (999307, 'Is', 'S9-B1', @p0, 2500, 0), (@p1, 'PYMT', (select V_VoucherNo from vouchers where V_Id = @p1 and V_EntryType = 'PYMT' limit 1), @p0, 2500, 999307)", Supp, id);
            var list = Open(menu("mnuVoucherPaymentList"));
            try
            {
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                // The list is narrowed to the supplier and refreshed through its filter button
                // handler.
                Sel(list, "alstsupp", Supp, "S9 Supplier");
                FormsDriver.Click(list, "btnfilter_Click");
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // under maps a header text to its column index, and Single requires exactly one
                // column with that header.
                Func<string, int> under = h => gv.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == h).Index;
                // The first row must show the id, 2500 under Total and S9-B1 under Bills, and the
                // row whose V_VchNo is Total must add up to 2500.
                Assert.Equal(new object[] { id.ToString(), "2500", "S9-B1", "2500" }, new object[] { Convert.ToString(gv["V_Id", 0].Value), Convert.ToString(gv[under("Total"), 0].Value), gv[under("Bills"), 0].Value, Convert.ToString(gv.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["V_VchNo"].Value, "Total")).Cells[under("Total")].Value) });
            }
            finally { list.Close(); }
        }

        [Fact]
        public void TDS_voucher_saved_on_its_entry_is_listed_and_deleted()
        {
            // The TDS account list is the company's TDS group account when the company says so.
            ClassLibrary1.INIAccess.INIWrite(ABM_6.Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupFlag", "T");
            // Its read parses these numbers of the account.
            TestDb.Exec("update account_master set AM_MacId = 0, AM_RecId = 0, AM_UserId = 0, AM_Opening = 0 where AM_AccId = @p0", TdsGroup);
            // The detail row's id fields are zeroed too, for the same read.
            TestDb.Exec("update account_detail set AD_UserId = 0, AD_AgentId1 = 0, AD_AgentId2 = 0, AD_HasteId = 0, AD_PartyId = 0 where AD_AccId = @p0", TdsGroup);
            // The INI flag stays set until the finally below removes it, even if the save fails.
            var f = Open(typeof(frmjobworkNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // The TDS group and the TDS type are picked by account id; the expense account
                // serves as the type.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbTDSGroup"), TdsGroup);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbTDSType"), Exp);
                // The group amount of 1000 less the 10 deducted gives 990 for the supplier, which
                // is the amount asserted below.
                FormsDriver.Get<TextBox>(f, "txtTDSGroupAmt").Text = "1000";
                FormsDriver.Get<TextBox>(f, "txtTdsAmt").Text = "10";
                FormsDriver.Get<TextBox>(f, "txtAccountAmt").Text = "990";
                Sel(f, "alstAccountName", Supp, "S9 Supplier");
                id = Save(f, "ObjTDSDL", "Save", "Objjobwork", "New");
                Assert.Equal(990m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1 and V_EntryType = 'TDS'", id, Supp)));
            }
            finally
            {
                f.Close();
                // The flag is removed after the screen closes, so later tests read the company
                // settings without it.
                ClassLibrary1.INIAccess.INIDelete(ABM_6.Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupFlag");
            }
            // The TDS voucher is found on frmjobworkList through FillGV(0L) and deleted there.
            Listed_then_deleted(typeof(frmjobworkList), "FillGV", new object[] { 0L }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'TDS'");
        }

        [Fact]
        public void TDS_voucher_entry_keeps_its_date_when_activated_again_and_takes_a_lone_point()
        {
            var f = Open(typeof(frmjobworkNew));
            try
            {
                // A message box closing activates the screen again.
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // The date is set before the second activation, and its date part must be
                // unchanged afterwards.
                FormsDriver.Click(f, "frmjobworkNew_Activated");
                Assert.Equal(Day, FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value.Date);
                // The deduction box's key filter lets a lone decimal point in.
                FormsDriver.Get<TextBox>(f, "txtTdsAmt").Text = ".";
                // After the lone point the screen must have said something rather than stayed
                // silent.
                Assert.NotEqual("", FormsDriver.Said());
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Advance_payment_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmAdvancePymtMDSNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstExpense", Supp, "S9 Supplier");
                var type = FormsDriver.Get<ComboBox>(f, "cmbPymtType");
                for (int i = 0; i < type.Items.Count; i++)
                    if (Convert.ToInt64(((DataRowView)type.Items[i])["am_accid"]) == Cash) type.SelectedIndex = i;
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "90";
                ((LorraTor.AmiData)FormsDriver.Get<object>(f, "ObjAvouchers")).SaveFlag = "New";
                // Save_MDS takes the advance voucher as its only argument.
                id = Save(f, "objAVoucherDL", "Save_MDS", "ObjAvouchers");
                Assert.Equal(90m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers_advance where V_Id = @p0 and V_AccId = @p1", id, Supp)));
            }
            finally { f.Close(); }
            // The MDS list fills through Fill_InviceGridView, which takes no arguments, and its
            // delete is Delete_Function.
            Listed_then_deleted(typeof(frmAdvancePymtMDSList), "Fill_InviceGridView", new object[0], id, "Delete_Function", "select count(*) from vouchers_advance where V_Id = @p0");
        }

        [Fact]
        public void Commission_receipt_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmAgentCommReceiptNewAgency));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCustomer", Supp, "S9 Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbCashBank"), Cash);
                // The income account is the second account, and both amount boxes hold 50.
                Sel(f, "alstAccount2", Inc, "S9 Income");
                FormsDriver.Get<TextBox>(f, "txtAmt2").Text = "50";
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "50";
                id = Save(f, "ObjReceiptDL", "Save_ForComm", "ObjReceipt", "New", "ObjreferenceMLst");
                // The 50 must appear on the cash row of the RCPTC voucher.
                Assert.Equal(50m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1 and V_EntryType = 'RCPTC'", id, Cash)));
            }
            finally { f.Close(); }
            Listed_then_deleted(typeof(frmAgentCommReceiptListAgency), "FillGV_New", new object[] { false }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPTC'");
        }

        [Fact]
        public void Journal_lines_added_on_the_multi_line_entry_are_saved_listed_and_deleted()
        {
            var f = Open(typeof(frmJournalZENVATECNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstAccount", Cust, "S9 Customer");
                FormsDriver.Get<TextBox>(f, "txtDebitAmount").Text = "130";
                // Each click adds the current account and amount as one line: 130 debit to the
                // customer, then 130 credit to the expense after the debit box is emptied.
                FormsDriver.Click(f, "btnAdd_Click");
                Sel(f, "alstAccount", Exp, "S9 Expense");
                FormsDriver.Get<TextBox>(f, "txtDebitAmount").Text = "";
                FormsDriver.Get<TextBox>(f, "txtCreditAmount").Text = "130";
                FormsDriver.Click(f, "btnAdd_Click");
                id = Save(f, "ObjJournalDL", "Save_MulipleJN_Againreference", "ObjJournal", "New", "ObjreferenceMLst");
                // group_concat in V_SrNo order returns the lines in the order they were entered,
                // with amounts as the database formats them, here D:130.000 then C:130.000.
                Assert.Equal("D:130.000,C:130.000", Convert.ToString(TestDb.Scalar("select group_concat(concat(V_Sign, ':', V_Amt) order by V_SrNo) from vouchers where V_Id = @p0 and V_EntryType = 'JN' and V_AccId in (@p1, @p2)", id, Cust, Exp)));
            }
            finally { f.Close(); }
            // The multi-line journal is found on frmJournalMultiList through FillGV with no
            // arguments and deleted there.
            Listed_then_deleted(typeof(frmJournalMultiList), "FillGV", new object[0], id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'JN'");
        }
    }
}
