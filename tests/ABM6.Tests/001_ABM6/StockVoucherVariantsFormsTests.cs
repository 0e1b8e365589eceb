/*
 * Drives voucher entry and list screens through reflection to show that a voucher saved on one
 * screen appears in a list and can be deleted there. The constructor seeds five accounts and takes
 * a snapshot of the Program fields that hold the menu's screens. Dispose removes every row tied to
 * those accounts and writes the snapshots back. Within a test, Open shows a screen and runs its
 * activation handler, and Sel and the form's controls take the input. Save builds the form's data
 * objects and calls the data layer. Listed_then_deleted widens the list's period, fills its grid,
 * finds the id and deletes it. Stock vouchers take the same path through
 * Stock_saved_listed_and_deleted, which also seeds and removes its own party and items.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Voucher variants no menu row opens, audited: each saved on its entry screen
    /// (the code behind btnSave_Click's licence check: Set_DataObject, then the data layer's save
    /// the button calls), found by its list in the 2024-25 period and deleted there.
    /// </summary>
    public class StockVoucherVariantsFormsTests : IDisposable
    {
        /// <summary>
        /// The constructor inserts these account ids. Each one is also spelled out in the literal
        /// list Dispose deletes by, so changing one here means changing it there too.
        /// </summary>
        const long Cash = 580101, Bank = 580102, Cust = 580103, Supp = 580104, Exp = 580105;
        /// <summary>
        /// Every entry screen gets this voucher date. Each list's period is later set to a
        /// date-wise range that contains it, so the saved voucher falls inside the listing.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 3);

        /// <summary>
        /// As a static constructor, this runs MessageBoxes.CloseAll once, before any test in the
        /// class builds its first instance.
        /// </summary>
        static StockVoucherVariantsFormsTests() { MessageBoxes.CloseAll(); }

        // The menu's screens, which these screens replace with fresh ones of their own when closed.
        static readonly string[] MenuScreens = { "frmZReceiptNew", "frmZReceiptList", "frmZJournalNew", "frmZJournalList", "frmZExpenseNew", "frmZExpenseList",
            "frmZStockCatalogueList", "frmZStockVoucherList", "frmZStockVoucherNew", "frmZPaymentNew", "frmZPaymentList", "frmZCreditNoteList", "frmZCreditNoteNew" };
        /// <summary>
        /// Holds the values the MenuScreens fields had just after Open_Company, in the same order
        /// as MenuScreens. Dispose writes them back by index.
        /// </summary>
        readonly object[] menuScreens;

        public StockVoucherVariantsFormsTests()
        {
            FormsDriver.Open_Company();
            // Each name is read as a static field of ABM_6.Program through GetValue(null).
            // GetField returns null for a name that is not a public field, and the call on it
            // would then throw, so every entry of MenuScreens must match such a field.
            menuScreens = MenuScreens.Select(n => typeof(ABM_6.Program).GetField(n).GetValue(null)).ToArray();
            // Clears any rows these ids still have from an earlier run, so the inserts below start
            // clean. The screen fields it writes back are the ones just read, so they stay as they
            // are.
            Dispose();
            var g = ABM_6.Program.oGlobal;
            // Each account goes under the company's own group for its role (cash, bank, customer,
            // supplier, direct expense). The groups are read from oGlobal rather than fixed as
            // numbers.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S10V Cash', 'A', @p1, 'F'), (@p2, 'S10V Bank', 'A', @p3, 'F'), (@p4, 'S10V Customer', 'A', @p5, 'F'), (@p6, 'S10V Supplier', 'A', @p7, 'F'), (@p8, 'S10V Expense', 'A', @p9, 'F')",
                Cash, g.GrpCash, Bank, g.GrpBank, Cust, g.GrpCustomer, Supp, g.GrpSupplier, Exp, g.GrpDirectExp);
            // Every seeded account also gets an account_detail row with a city.
            foreach (long a in new[] { Cash, Bank, Cust, Supp, Exp })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", a);
        }

        public void Dispose()
        {
            // The list also includes Party (580201). Stock_saved_listed_and_deleted inserts that
            // account but leaves its account rows for this method; it removes its items and stock
            // rows itself.
            const string ours = "(580101, 580102, 580103, 580104, 580105, 580201)";
            // The ids are spliced into the SQL as text, so ours must stay a literal, parenthesised
            // list of numbers.
            TestDb.Exec("delete from reference where R_AccId in " + ours);
            TestDb.Exec("delete from vouchers where V_AccId in " + ours);
            TestDb.Exec("delete from vouchers_advance where V_AccId in " + ours);
            TestDb.Exec("delete from account_master where AM_AccId in " + ours);
            TestDb.Exec("delete from account_detail where AD_AccId in " + ours);
            // Undoes any replacement made by screens closed during the test, index by index,
            // against the snapshot taken in the constructor.
            for (int i = 0; i < MenuScreens.Length; i++)
                typeof(ABM_6.Program).GetField(MenuScreens[i]).SetValue(null, menuScreens[i]);
        }

        /// <summary>
        /// Builds the screen through its parameterless constructor, shows it and pumps pending
        /// messages. It then invokes the handler named after the type plus _Activated, for example
        /// frmGSTJournalNew_Activated for frmGSTJournalNew. Whatever Said returns after that is
        /// dropped unchecked.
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
        /// Sets a picker's selection through its SelId and SelText properties rather than by
        /// typing. SelId is handed an int, and every seeded id fits in one (e.g. 580103).
        /// </summary>
        static void Sel(Form form, string name, long id, string text)
        {
            object list = FormsDriver.Get<object>(form, name);
            list.GetType().GetProperty("SelId").SetValue(list, (int)id);
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        /// <summary>
        /// An empty Said result is required. The text itself is the assertion message, so any stray
        /// prompt or error shows up in the test output.
        /// </summary>
        static void Said_nothing()
        {
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        /// <summary>Set_DataObject, then the data layer's method with the form's own objects
        /// (arguments named Obj... or obj... are the form's fields of that name).</summary>
        static long Save(Form form, string dl, string method, params object[] args)
        {
            // Copies the controls into the form's data objects first, so the objects passed below
            // hold what the test entered.
            FormsDriver.Call(form, "Set_DataObject");
            object d = FormsDriver.Get<object>(form, dl);
            // Any string starting with Obj, in either case, is swapped for the form field of that
            // name, so objExpense and ObjAvouchers are fetched too, while New stays a plain
            // string. Example: ("ObjJournal", "New") becomes (the form's ObjJournal, "New").
            object[] a = args.Select(x => x is string s && s.StartsWith("Obj", StringComparison.OrdinalIgnoreCase) ? FormsDriver.Get<object>(form, s) : x).ToArray();
            // Takes the first public method with this name and argument count. Overloads that
            // differ only in parameter types are not told apart, and if no method matches, First
            // throws.
            var m = d.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == a.Length);
            // The data layer's return value is taken as the new voucher id.
            long id = Convert.ToInt64(m.Invoke(d, a));
            Said_nothing();
            return id;
        }

        /// <summary>The list screen, in the 2024-25 period, shows the voucher; its delete removes it.</summary>
        static void Listed_then_deleted(Type screen, string fill, object[] fillArgs, string idColumn, long id, string delete, string count, params object[] deleteArgs)
        {
            var list = Open(screen);
            try
            {
                // Every instance field of the period type, public or not, gets the same date-wise
                // range, so a list with more than one period control is covered.
                foreach (var fi in screen.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Where(x => x.FieldType == typeof(AmisysPeriodL.AmisysPeriodL)))
                {
                    var p = (AmisysPeriodL.AmisysPeriodL)fi.GetValue(list);
                    p.Period = "DATEWISE";
                    p.FromDate = new DateTime(2024, 4, 1);
                    p.ToDate = new DateTime(2025, 3, 31);
                }
                // The fill method and its arguments differ by screen: FillGV with 0L, with false
                // or with none, or filInvoiceGrid.
                FormsDriver.Call(list, fill, fillArgs);
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Compares cell text with the id's text, so the column's numeric type does not
                // matter. The blank new row is skipped.
                Assert.Contains(gv.Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow && Convert.ToString(r.Cells[idColumn].Value) == id.ToString());
                // The list's delete reads its target from GvId, which is set directly instead of
                // by clicking a row.
                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Call(list, delete, deleteArgs);
                // The count query runs with the id as @p0 and must find no row, which shows the
                // delete reached the database and not only the grid.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(count, id)));
            }
            finally { list.Close(); }
        }

        /// <summary>
        /// Saves a receipt on its entry screen and returns its id. Each list test calls this, so
        /// every test deletes a receipt of its own.
        /// </summary>
        static long Receipt_saved()
        {
            var f = Open(typeof(frmReceiptBRIBERIONew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCustomer", Cust, "S10V Customer");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "65";
                id = Save(f, "ObjReceiptAgencyDL", "SaveBRIBERIO", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst");
                // Reads the bank account's line for the new id and expects the 65 typed into
                // txtBankAmt.
                Assert.Equal(65m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Bank)));
            }
            finally { f.Close(); }
            return id;
        }

        [Fact]
        public void Receipt_BRIBERIO_saved_on_its_entry_is_listed_and_deleted()
        {
            // The count looks only at RCPTD entries of the id, on any account line.
            Listed_then_deleted(typeof(frmReceiptBRIBERIOList), "FillGV", new object[] { 0L }, "V_Id", Receipt_saved(), "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPTD'");
        }

        [Fact]
        public void Receipt_BRIBERIO_is_listed_and_deleted_by_the_VT_list()
        {
            Listed_then_deleted(typeof(frmReceiptsVTList1), "FillGV", new object[] { 0L }, "V_Id", Receipt_saved(), "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPTD'");
        }

        static long Payment_saved()
        {
            var f = Open(typeof(frmPaymentBRIBERIONew));
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstSupp", Supp, "S10V Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "75";
                // The id is computed before finally closes the form, so the value returned is
                // already fixed.
                return Save(f, "ObjPYMTAgencyDL", "SaveBRIBERIO", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceCLst", "ObjreferenceGRLst");
            }
            finally { f.Close(); }
        }

        /// <summary>
        /// Payment lists' deletes are checked against the PYMT entries of the id, on any account
        /// line.
        /// </summary>
        const string PaymentCount = "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'PYMT'";

        [Fact]
        public void Payment_BRIBERIO_is_listed_and_deleted_by_the_Torverex_list()
        {
            long id = Payment_saved();
            // This list's delete also takes the id as an argument, passed through deleteArgs.
            Listed_then_deleted(typeof(frmPaymentTorverexList), "FillGV", new object[] { 0L }, "V_Id", id, "DELETE_Function", PaymentCount, id);
        }

        [Fact]
        public void Torverex_list_writes_no_deleted_payment_over_a_row_when_activated_again()
        {
            // Two payments are saved. One is deleted; the other keeps a row in the grid
            // afterwards, so the check after reactivation has a row to inspect.
            long gone = Payment_saved();
            Payment_saved();
            var list = Open(typeof(frmPaymentTorverexList));
            try
            {
                // Only the field amPeriod is set here, not every period field as in
                // Listed_then_deleted.
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(list, "FillGV", 0L);
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The row the delete button picks.
                FormsDriver.Set(list, "intRow", gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == gone.ToString()).Index);
                // Cell 2 is taken to hold the voucher id, so intRow and the id passed here point
                // at the same row.
                FormsDriver.Call(list, "DELETE_Function", gone);
                // The delete's message is read and dropped.
                FormsDriver.Said();
                // The user switches to another window and back.
                FormsDriver.Click(list, "frmPaymentTorverexList_Activated");
                Said_nothing();
                // An id cell reading "0" is what this check treats as the deleted payment written
                // over a remaining row.
                Assert.DoesNotContain(gv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[2].Value) == "0");
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Payment_BRIBERIO_is_listed_and_deleted_by_the_ITA_list()
        {
            // This list and the WELNEFEN one fill with FillGV(false) and delete with no arguments.
            Listed_then_deleted(typeof(frmPaymentITAList), "FillGV", new object[] { false }, "V_Id", Payment_saved(), "DELETE_Function", PaymentCount);
        }

        [Fact]
        public void Payment_BRIBERIO_is_listed_and_deleted_by_the_WELNEFEN_list()
        {
            Listed_then_deleted(typeof(frmPaymentWELNEFENList), "FillGV", new object[] { false }, "V_Id", Payment_saved(), "DELETE_Function", PaymentCount);
        }
            [Fact]
        public void GST_journal_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmGSTJournalNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstDebit", Exp, "S10V Expense");
                Sel(f, "alstCredit", Supp, "S10V Supplier");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "120";
                // One Save call posts both sides of the journal.
                id = Save(f, "ObjJournalDL", "Save", "ObjJournal", "New");
                // The supplier gets the credit line and the expense account the debit line, both
                // under the same V_Id. V_Amt reads back with three decimals, so the 120 typed
                // becomes 120.000.
                Assert.Equal(new[] { "C 120.000", "D 120.000" }, new[] { Supp, Exp }.Select(a => Convert.ToString(TestDb.Scalar("select concat(V_Sign, ' ', V_Amt) from vouchers where V_Id = @p0 and V_AccId = @p1", id, a))));
            }
            finally { f.Close(); }
            // The count checks only the expense account's line of the id.
            Listed_then_deleted(typeof(frmGSTJournalList), "FillGV", new object[0], "V_Id", id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_AccId = 580105");
        }
            [Fact]
        public void Expense_CALRIVIO_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmExpenseCALRIVIONew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstExpense", Exp, "S10V Expense");
                // With Cash picked as the payment type, Cash is the credited account, as the check
                // below expects.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbPymtType"), Cash);
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "75";
                id = Save(f, "ObjExpenseDL", "Save", "objExpense", "New");
                Assert.Equal(new[] { "C 75.000", "D 75.000" }, new[] { Cash, Exp }.Select(a => Convert.ToString(TestDb.Scalar("select concat(V_Sign, ' ', V_Amt) from vouchers where V_Id = @p0 and V_AccId = @p1", id, a))));
            }
            finally { f.Close(); }
            Listed_then_deleted(typeof(frmExpenseCALRIVIOList), "FillGV", new object[0], "V_Id", id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_AccId = 580105");
        }
            /// <summary>
            /// Party is also in Dispose's id list. Item and Grp are not, so
            /// Stock_saved_listed_and_deleted deletes them itself.
            /// </summary>
            const long Party = 580201, Item = 580202, Grp = 580203;

        /// <summary>One line of Item saved on the stock entry screen (its save behind the licence
        /// check), then found by its list in the 2024-25 period and deleted there.</summary>
        static void Stock_saved_listed_and_deleted(Form entry, Action<ABM6_Voucher.Defination.StockMaster, System.Collections.Generic.List<ABM6_Voucher.Defination.StockMaster>> save, string type, Type list, params object[] cells)
        {
            // The party is inserted as its own group, since @p0 fills AM_GrpNo as well.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S10V Stock Party', @p0, 'A', 'F')", Party);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Party);
            // Two items rows: the item itself under group Grp, and the group row Grp, flagged G
            // and pointing to itself.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'S10V Cloth', @p1, 'I', 'F'), (@p1, 'S10V Group', @p1, 'G', 'F')", Item, Grp);
            try
            {
                // The entry screen is shown without running its Activated handler, unlike Open.
                entry.Show();
                Application.DoEvents();
                try
                {
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbAccount"), Party);
                    FormsDriver.Get<DateTimePicker>(entry, "dtpDate").Value = Day;
                    // cells fill the grid's columns in order, so their count and order must match
                    // the screen's column layout.
                    FormsDriver.Get<DataGridView>(entry, "dataGridView1").Rows.Add(cells);
                    FormsDriver.Call(entry, "Set_DataObject");
                    // The delegate receives the form's ObjStockMaster and lstStock after
                    // Set_DataObject has filled them, and calls the save for its voucher type.
                    save(FormsDriver.Get<ABM6_Voucher.Defination.StockMaster>(entry, "ObjStockMaster"), FormsDriver.Get<System.Collections.Generic.List<ABM6_Voucher.Defination.StockMaster>>(entry, "lstStock"));
                    Said_nothing();
                }
                finally { entry.Close(); }
                // The delegate returns no id, so the highest S_Id for the party and voucher type
                // is read back instead. That is the row just saved.
                long id = Convert.ToInt64(TestDb.Scalar("select max(S_Id) from stock_master where S_AccId = @p0 and S_VoucherType = @p1", Party, type));
                Listed_then_deleted(list, "filInvoiceGrid", new object[0], "S_Id", id, "Delete_Function", "select count(*) from stock_master where S_Id = @p0 and S_AccId = 580201");
            }
            finally
            {
                // Runs even when a step fails, so stock rows and items do not outlive the test.
                // The party's account rows are left for Dispose.
                TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Party);
                TestDb.Exec("delete from stock_master where S_AccId = @p0", Party);
                TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Item, Grp);
            }
        }

        [Fact]
        public void Catalogue_stock_inward_is_listed_and_deleted_by_its_list()
        {
            // The type given to the save and the type argument must agree, because the id is
            // looked up by that type.
            Stock_saved_listed_and_deleted(new frmStockInwardCatalogueNew(), (o, l) => o.SaveFor_StockVoucher(l, "New", "CS", 0, 0, 0), "CS", typeof(frmStockInwardCatalogueList), Item, "4", "", "5");
        }

        [Fact]
        public void Piece_wise_stock_inward_is_listed_and_deleted_by_its_list()
        {
            // This screen saves through SaveFor_StockVoucher_ZENVATEC rather than
            // SaveFor_StockVoucher.
            Stock_saved_listed_and_deleted(new frmStockInwardZENVATECNew1(), (o, l) => o.SaveFor_StockVoucher_ZENVATEC(l, "New", "S", 0, 0, 0), "S", typeof(frmStockInwardZENVATECList1), Item, "4", "", "5");
        }
            [Fact]
        public void Batch_wise_stock_voucher_is_listed_and_deleted_by_its_list()
        {
            // This screen's grid takes Item twice ahead of the trailing values, so the cells are
            // shifted by one column against the inward screens.
            Stock_saved_listed_and_deleted(new frmStockVoucheBatchWiseInOutNew(), (o, l) => o.SaveFor_StockVoucher(l, "New", "S", 0, 0, 0), "S", typeof(frmStockVoucheBatchWiseInOutList), Item, Item, "10", "", "5");
        }

        [Fact]
        public void Colour_wise_stock_voucher_is_listed_and_deleted_by_its_list()
        {
            // Here the second cell is 0L instead of a second Item.
            Stock_saved_listed_and_deleted(new frmStockVoucheInOutBarcodeNew(), (o, l) => o.SaveFor_StockVoucher(l, "New", "S", 0, 0, 0), "S", typeof(frmStockVoucheInOutBarcodeList), Item, 0L, "10", "", "5");
        }
            [Fact]
        public void Stock_voucher_is_listed_and_deleted_by_the_ZALDANO_list()
        {
            Stock_saved_listed_and_deleted(new frmStockVoucheNew(), (o, l) => o.SaveFor_StockVoucher(l, "New", "S", 0, 0, 0), "S", typeof(frmStockVoucherZALDANOList), Item, "10", "", "5");
        }
            [Fact]
        public void Credit_note_is_listed_and_deleted_by_the_DB_credit_note_list()
        {
            var f = Open(typeof(frmCreditNoteNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCredit", Cust, "S10V Customer");
                Sel(f, "alstDebit", Exp, "S10V Expense");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "140";
                // The taxable amount is entered as well as the amount.
                FormsDriver.Get<TextBox>(f, "txtTaxableAmt").Text = "140";
                id = Save(f, "ObjCreditNoteDL", "Save", "ObjCreditNote", "New", "ObjreferenceMLst");
            }
            finally { f.Close(); }
            // The count checks the customer's line of the id.
            Listed_then_deleted(typeof(CreditNoteList), "FillGV", new object[0], "V_Id", id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_AccId = 580103");
        }
            [Fact]
        public void Multi_line_journal_keeps_its_lines_when_the_screen_is_activated_again()
        {
            var f = Open(typeof(frmJournalZENVATECNew));
            try
            {
                // No date is set, because only the grid line is checked.
                Sel(f, "alstAccount", Cust, "S10V Customer");
                FormsDriver.Get<TextBox>(f, "txtDebitAmount").Text = "130";
                FormsDriver.Click(f, "btnAdd_Click");
                // Reactivating the screen must leave in place the line added by btnAdd_Click. The
                // check expects column 6 of the first row to hold the 130 typed as debit.
                FormsDriver.Click(f, "frmJournalZENVATECNew_Activated");
                Assert.Equal("130", Convert.ToString(FormsDriver.Get<DataGridView>(f, "dataGridView1")[6, 0].Value));
            }
            finally { f.Close(); }
        }
            [Fact]
        public void Multi_line_journal_is_listed_and_deleted_by_the_ZENVATEC_journal_list()
        {
            var f = Open(typeof(frmJournalZENVATECNew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstAccount", Cust, "S10V Customer");
                FormsDriver.Get<TextBox>(f, "txtDebitAmount").Text = "130";
                FormsDriver.Click(f, "btnAdd_Click");
                Sel(f, "alstAccount", Exp, "S10V Expense");
                // Cleared so the second line is a credit only, which balances the first line's 130
                // debit.
                FormsDriver.Get<TextBox>(f, "txtDebitAmount").Text = "";
                FormsDriver.Get<TextBox>(f, "txtCreditAmount").Text = "130";
                FormsDriver.Click(f, "btnAdd_Click");
                // Saved through the multi-line journal save, together with the reference list.
                id = Save(f, "ObjJournalDL", "Save_MulipleJN_Againreference", "ObjJournal", "New", "ObjreferenceMLst");
            }
            finally { f.Close(); }
            Listed_then_deleted(typeof(frmJournalZENVATECList), "FillGV", new object[0], "V_Id", id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'JN'");
        }
            [Fact]
        public void Payment_BRIBERIO_is_listed_and_deleted_by_the_agency_payment_list()
        {
            Listed_then_deleted(typeof(frmPaymentAgencyList), "FillGV", new object[] { 0L }, "V_Id", Payment_saved(), "DELETE_Function", PaymentCount);
        }
            [Fact]
        public void Payment_CALRIVIO_saved_on_its_entry_is_listed_and_deleted()
        {
            var f = Open(typeof(frmPaymentCALRIVIOOrder));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstcustomerNew", Supp, "S10V Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbPymtType"), Cash);
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "60";
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "60";
                ((LorraTor.AmiData)FormsDriver.Get<object>(f, "ObjAvouchers")).SaveFlag = "New";
                id = Save(f, "objAVoucherDL", "Save_Payment", "ObjAvouchers", "New", "ObjreferenceMLst");
                // The payment is stored in vouchers_advance, not vouchers, on the supplier's line.
                Assert.Equal(60m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers_advance where V_Id = @p0 and V_AccId = @p1", id, Supp)));
            }
            finally { f.Close(); }
            // Listed and deleted inline, because this list fills through FillGV_New and its delete
            // needs intRow as well as GvId.
            var list = Open(typeof(frmPaymentCALRIVIOOrderList));
            try
            {
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(list, "FillGV_New");
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString()).Index;
                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Set(list, "intRow", row);
                FormsDriver.Call(list, "DELETE_Function");
                // The delete must remove every vouchers_advance row of the id.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers_advance where V_Id = @p0", id)));
            }
            finally { list.Close(); }
        }
            [Fact]
        public void Receipt_CALRIVIO_is_saved_on_its_entry()
        {
            // No screen lists or reopens these receipts (nothing calls its Fill_ControlsWithData).
            var f = Open(typeof(frmReceiptCALRIVIOOrder));
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstcustomerNew", Cust, "S10V Customer");
                // Bank is the payment type here. The check reads the customer's line in
                // vouchers_advance.
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbPymtType"), Bank);
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "55";
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "55";
                ((LorraTor.AmiData)FormsDriver.Get<object>(f, "ObjAvouchers")).SaveFlag = "New";
                long id = Save(f, "objAVoucherDL", "Save_Receipt", "ObjAvouchers", "New", "ObjreferenceMLst");
                Assert.Equal(55m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers_advance where V_Id = @p0 and V_AccId = @p1", id, Cust)));
            }
            finally { f.Close(); }
        }
    }
}
