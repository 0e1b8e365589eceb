/*
 * Drives the GPA payment, CALRIVIO advance, commission receipt and OBDEZA commission list screens,
 * plus the Voucher menu's expense, income, credit note and debit note screens, against the test
 * database. It mostly calls their handlers and data layers by name through FormsDriver rather than
 * clicking save. Each test fills an entry screen, saves through the form's own data-layer object
 * and checks the written rows with TestDb.Scalar. Most then pass the new id to
 * Listed_then_deleted, which finds it on the list screen, may reopen it there and deletes it. The
 * constructor seeds six accounts with fixed ids and Dispose removes every row keyed to them, so
 * those ids must stay unused elsewhere. Program's static menu screens are captured at the start
 * and written back in Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Voucher screens audited: each saved through the code behind its save
    /// button's licence check, then found, reopened and deleted by its list. The GPA payment
    /// (frmPaymentGPANew), the CALRIVIO advance pair, the commission receipt frmAgentCommReceiptNew,
    /// the OBDEZA commission list, and the menu's expense, income, credit and debit note lists.
    /// </summary>
    public class VoucherGpaAdvanceCommissionFormsTests : IDisposable
    {
        /// <summary>
        /// Cash through Inc are the seeded account ids; Bill, Trailer and Order are the ids of the
        /// reference, vehicle and order rows that single tests insert. Every id passed through Sel
        /// is cast to int, so each must stay within int range.
        /// </summary>
        const long Cash = 660101, Bank = 660102, Cust = 660103, Supp = 660104, Exp = 660105, Inc = 660106, Bill = 660001, Trailer = 660201, Order = 660202;
        /// <summary>
        /// Every screen gets this voucher date, and it must fall inside the period
        /// Listed_then_deleted sets on the list screens or the saved row is filtered out of the
        /// grid.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 3);

        /// <summary>
        /// Closes any message boxes still open before the first instance is built, so a leftover
        /// modal window cannot block these screens.
        /// </summary>
        static VoucherGpaAdvanceCommissionFormsTests() { MessageBoxes.CloseAll(); }

        // The menu's screens, which these screens replace with fresh ones of their own when closed.
        static readonly string[] MenuScreens = { "frmZPaymentNew", "frmZPaymentList", "frmZAdvancePaymentNew", "frmZAdvancePaymentList", "frmZCommreceiptNew",
            "frmZExpenseNew", "frmZExpenseList", "frmZIncomesNew", "frmZIncomesList", "frmZCreditNoteNew", "frmZCreditNoteList", "frmZDebditNoteNew", "frmZDebditNoteList", "frmZPaymentCommList" };
        /// <summary>
        /// Holds the values of the Program fields named in MenuScreens, in the same order, so
        /// Dispose can write entry i back to field MenuScreens[i].
        /// </summary>
        readonly object[] menuScreens;

        /// <summary>
        /// Dispose is called right after the snapshot, so rows left by an interrupted earlier run
        /// are gone before the inserts below reuse the same fixed ids. At this point Dispose also
        /// writes back the snapshot just taken, which leaves the fields unchanged.
        /// </summary>
        public VoucherGpaAdvanceCommissionFormsTests()
        {
            FormsDriver.Open_Company();
            // GetField with only a name finds public fields, static ones included, so each name in
            // MenuScreens must be a public field of Program; otherwise GetValue is called on null
            // and throws.
            menuScreens = MenuScreens.Select(n => typeof(ABM_6.Program).GetField(n).GetValue(null)).ToArray();
            Dispose();
            var g = ABM_6.Program.oGlobal;
            // Each account takes the group number that the company's globals hold for its role:
            // cash, bank, customer, supplier and direct expense.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S11V Cash', 'A', @p1, 'F'), (@p2, 'S11V Bank', 'A', @p3, 'F'), (@p4, 'S11V Customer', 'A', @p5, 'F'), (@p6, 'S11V Supplier', 'A', @p7, 'F'), (@p8, 'S11V Expense', 'A', @p9, 'F')",
                Cash, g.GrpCash, Bank, g.GrpBank, Cust, g.GrpCustomer, Supp, g.GrpSupplier, Exp, g.GrpDirectExp);
            // The income account goes in on its own insert, in the group held by g.grpdirectInc.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S11V Income', 'A', @p1, 'F')", Inc, g.grpdirectInc);
            // Each seeded account gets an account_detail row whose AD_PartyId is its own id.
            foreach (long a in new[] { Cash, Bank, Cust, Supp, Exp, Inc })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PartyId) values (@p0, 'Surat', @p0)", a);
        }

        /// <summary>
        /// Runs after each test and also from the constructor. The deletes are keyed by account id,
        /// so they also remove the reference and voucher rows the screens write for the seeded
        /// accounts.
        /// </summary>
        public void Dispose()
        {
            // Literal copy of the six account constants; changing a constant without this list
            // leaves that account's rows behind.
            const string ours = "(660101, 660102, 660103, 660104, 660105, 660106)";
            // The trailer, jobwork and order rows are inserted only by some tests; deleting by a
            // fixed id does nothing when the row is absent.
            TestDb.Exec("delete from vehicle where V_Id = @p0", Trailer);
            TestDb.Exec("delete from jobwork_master where IM_Id = @p0", Order);
            TestDb.Exec("delete from order_master where IM_Id = @p0", Order);
            // Rows that name the accounts are removed before account_master and account_detail
            // themselves.
            TestDb.Exec("delete from reference_transaction where R_AccId in " + ours);
            TestDb.Exec("delete from reference where R_AccId in " + ours);
            TestDb.Exec("delete from vouchers where V_AccId in " + ours);
            TestDb.Exec("delete from vouchers_advance where V_AccId in " + ours);
            TestDb.Exec("delete from account_master where AM_AccId in " + ours);
            TestDb.Exec("delete from account_detail where AD_AccId in " + ours);
            // Writes each captured screen back into Program, undoing the fresh instances the
            // screens leave there when they close.
            for (int i = 0; i < MenuScreens.Length; i++)
                typeof(ABM_6.Program).GetField(MenuScreens[i]).SetValue(null, menuScreens[i]);
        }

        /// <summary>
        /// Creates the screen through its parameterless constructor, shows it and pumps the message
        /// loop so its Load handler runs. It then calls the "&lt;type name&gt;_Activated" handler
        /// by name, for example frmExpenseNew_Activated. The final Said reads and drops whatever
        /// opening produced, so later Said_nothing checks see only what the test itself causes.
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
        /// Sets the picker's SelId and SelText through reflection, as if a party had been chosen.
        /// Tests that need the screen to react to the choice call its _SelIndexChanged handler
        /// themselves afterwards.
        /// </summary>
        static void Sel(Form form, string name, long id, string text)
        {
            object list = FormsDriver.Get<object>(form, name);
            list.GetType().GetProperty("SelId").SetValue(list, (int)id);
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        /// <summary>The list screen, in the 2024-25 period, shows the voucher; its edit (when an
        /// entry screen is given) reopens it with its amount; its delete removes it.</summary>
        static void Listed_then_deleted(Type screen, string fill, object[] fillArgs, long id, string delete, string count, Type entry = null, string amount = null)
        {
            // The list is closed in the finally even when an assertion fails, so a failing case
            // does not leave it open for the next one.
            var list = Open(screen);
            try
            {
                // Finding the period controls by type rather than by name covers every list
                // screen, whatever its control is called and however many it holds. Each one is
                // switched to DATEWISE over a financial year that contains Day.
                foreach (var fi in screen.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Where(x => x.FieldType == typeof(AmisysPeriodL.AmisysPeriodL)))
                {
                    var p = (AmisysPeriodL.AmisysPeriodL)fi.GetValue(list);
                    p.Period = "DATEWISE";
                    p.FromDate = new DateTime(2024, 4, 1);
                    p.ToDate = new DateTime(2025, 3, 31);
                }
                // fillArgs must match the fill method's parameters, for example { false } for
                // FillGV on the payment lists and an empty array for the expense and income lists.
                FormsDriver.Call(list, fill, fillArgs);
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails when the id is missing or appears on more than one row, so the list
                // must show the voucher exactly once. The V_Id cells and the id are compared as
                // text.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
                if (entry != null)
                {
                    // Ticks the row's first column and then makes a cell of that row current
                    // before clicking edit.
                    gv[0, row.Index].Value = true;
                    // CurrentCell accepts only a visible cell, so the first visible cell of the
                    // row is taken rather than column 0.
                    gv.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    FormsDriver.Click(list, "btnEdit_Click");
                    Said_nothing();
                    // The screen opened by edit is taken as the last open form of the entry type;
                    // Last fails if edit opened none.
                    var edit = Application.OpenForms.Cast<Form>().Last(x => x.GetType() == entry);
                    // The amounts are compared as doubles, so "85" matches a box that shows
                    // 85.000. The edit screen is closed whether or not they agree.
                    try { Assert.Equal(Convert.ToDouble(amount), Convert.ToDouble(FormsDriver.Get<TextBox>(edit, "txtAmt").Text)); }
                    finally { edit.Close(); }
                }
                // The delete routine is called by name after GvId holds the voucher id, rather
                // than through the grid selection.
                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Call(list, delete);
                // count takes the id as @p0, and the test passes only when it returns zero after
                // the delete.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(count, id)));
            }
            finally { list.Close(); }
        }

        /// <summary>Set_DataObject, then the data layer's method with the form's own objects
        /// (arguments named Obj... or obj... are the form's fields of that name).</summary>
        static long Save(Form form, string dl, string method, params object[] args)
        {
            // Set_DataObject runs before the data layer and the arguments are read, so the objects
            // passed are whatever that call leaves in the form's fields.
            FormsDriver.Call(form, "Set_DataObject");
            object d = FormsDriver.Get<object>(form, dl);
            // Strings that start with Obj in any case, such as objExpense or ObjreferenceMLst, are
            // replaced by the form field of that name, while values like "New" are passed as they
            // are. For example, Save(f, "ObjExpenseDL", "Save", "objExpense", "New") calls
            // f.ObjExpenseDL.Save(f.objExpense, "New").
            object[] a = args.Select(x => x is string s && s.StartsWith("Obj", StringComparison.OrdinalIgnoreCase) ? FormsDriver.Get<object>(form, s) : x).ToArray();
            // The first public method with that name and argument count is used, so overloads with
            // the same count are chosen only by reflection order. Its result is read as the new
            // voucher id.
            long id = Convert.ToInt64(d.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == a.Length).Invoke(d, a));
            Said_nothing();
            return id;
        }

        /// <summary>
        /// Any text the screens have reported fails the assertion and is shown as its message.
        /// </summary>
        static void Said_nothing()
        {
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        /// <summary>
        /// Seeds an uncleared IS bill of 100 for the supplier, with the customer as its second
        /// account, and pays 40 of it from the bank on the GPA screen. It then checks the voucher,
        /// the reference against the bill, the reopened grid and the delete on the list.
        /// </summary>
        [Fact]
        public void Payment_GPA_settles_a_pending_bill_of_the_grid()
        {
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, 'IS', 'S11V-1', @p1, @p2, @p3, 0, 100, 'C', 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, new DateTime(2024, 5, 1), Supp, Cust);
            var f = Open(typeof(frmPaymentGPANew));
            long id;
            try
            {
                // On the GPA screen the voucher date is dateTimePicker2, not the dtpDate the other
                // screens use.
                FormsDriver.Get<DateTimePicker>(f, "dateTimePicker2").Value = Day;
                Sel(f, "alstSupp", Supp, "S11V Supplier");
                // The supplier is picked and its handler run, then the same for the customer,
                // before the grid is read.
                FormsDriver.Call(f, "alstSupp_SelIndexChanged");
                Sel(f, "alstCustomer", Cust, "S11V Customer");
                FormsDriver.Call(f, "alstCustomer_SelIndexChanged");
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                // The bill row is found by its id in column 2; Single requires it exactly once.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString());
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "40";
                // The bank amount goes to the ticked bills only (column 26, which the save reads).
                Assert.Equal(0d, Convert.ToDouble(gv[26, row.Index].Value));
                // Ticking column 1 of the bill row is what moves the 40 into column 26, as the
                // assertions either side of it show.
                gv[1, row.Index].Value = true;
                Assert.Equal(40d, Convert.ToDouble(gv[26, row.Index].Value));
                Said_nothing();
                // The five arguments, SaveFlag among them, are form members read by name after
                // Set_DataObject. SaveWELNEFEN is found by its name and argument count.
                FormsDriver.Call(f, "Set_DataObject");
                Said_nothing();
                object dl = FormsDriver.Get<object>(f, "ObjPYMTAgencyDL");
                object[] args = new[] { "ObjReceipt", "SaveFlag", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceGRLst" }.Select(n => FormsDriver.Get<object>(f, n)).ToArray();
                id = Convert.ToInt64(dl.GetType().GetMethods().First(m => m.Name == "SaveWELNEFEN" && m.GetParameters().Length == args.Length).Invoke(dl, args));
                Said_nothing();
                // The 40 must appear on the bank's voucher row and as PYMT reference rows against
                // the bill, with R_RefType IS.
                Assert.Equal(40m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Bank)));
                Assert.Equal(40m, Convert.ToDecimal(TestDb.Scalar("select sum(R_Amt) from reference where R_Type = 'PYMT' and R_RefId = @p0 and R_RefType = 'IS'", Bill)));
            }
            finally { f.Close(); }
            // Reopened, the bill comes back ticked with its 40.
            var e = new frmPaymentGPANew { SaveFlag = "Edit", ReceiptId = id };
            // The edit screen gets SaveFlag and ReceiptId before Show, its opening messages are
            // dropped, and Fill_ControlsWithData is then called directly to load the payment.
            try
            {
                e.Show();
                Application.DoEvents();
                FormsDriver.Said();
                e.Fill_ControlsWithData();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(e, "dataGridView1");
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString());
                // The tick and the amount are compared together, so one failure shows both values.
                Assert.Equal(new object[] { true, 40d }, new[] { row.Cells[1].Value, Convert.ToDouble(row.Cells[26].Value) });
            }
            finally { e.Close(); }
            // No entry screen is passed, so the list only finds the payment through FillGV(false)
            // and deletes it; the edit step is skipped.
            Listed_then_deleted(typeof(frmPaymentWELNEFENList), "FillGV", new object[] { false }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'PYMT'");
        }
    
        /// <summary>A GPA payment being entered keeps its supplier and remarks when its screen is activated again.</summary>
        [Fact]
        public void Payment_GPA_keeps_its_entry_when_activated_again()
        {
            // Only the supplier and the remarks are set and nothing is saved, so this test writes
            // no rows.
            var f = Open(typeof(frmPaymentGPANew));
            try
            {
                Sel(f, "alstSupp", Supp, "S11V Supplier");
                FormsDriver.Get<TextBox>(f, "txtRemarks").Text = "half entered";
                // Activated is called again on the screen that is already open, as happens when
                // the user returns from another window.
                FormsDriver.Click(f, "frmPaymentGPANew_Activated");
                Said_nothing();
                object supp = FormsDriver.Get<object>(f, "alstSupp");
                // Both values are joined into one string so a single assertion reports the loss of
                // either.
                Assert.Equal("S11V Supplier half entered", supp.GetType().GetProperty("SelText").GetValue(supp) + " " + FormsDriver.Get<TextBox>(f, "txtRemarks").Text);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Advance_CALRIVIO_saved_against_the_trailers_order_is_listed_reopened_and_deleted()
        {
            // A trailer whose agent, owner and driver are all the seeded supplier.
            TestDb.Exec("insert into vehicle (V_Id, V_No, V_AgentId, V_OwnerId, V_DriverId, V_DeleteFlag) values (@p0, 'GJ05 S11', @p1, @p1, @p1, 'F')", Trailer, Supp);
            // An order for the customer, carried by that trailer and dated Day, with totals of
            // 500. The saved advance is expected to carry this order's id.
            TestDb.Exec("insert into order_master (IM_Id, IM_InvoiceNo, IM_Date, IM_CustId, IM_AgentId, IM_SubAgentId, IM_TransportId, IM_DeliveryPaidFlag, IM_Charges03Amt, IM_NetAmt, IM_BillAmt, IM_GrAmt, IM_TotalAmt05, IM_TotalAmt06, IM_CommAmt) values (@p0, 'S11-O1', @p1, @p2, @p3, @p3, @p4, 'F', 500, 0, 0, 0, 500, 500, 0)",
                Order, Day, Cust, Supp, Trailer);
            var f = Open(typeof(frmAdvancePymtCALRIVIONew));
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // The advance type is set as combo text, and the list is later filtered with the
                // same text, so the two must match.
                FormsDriver.Get<ComboBox>(f, "cmbTypeOfAdvance").Text = "7.CLIENT ADVANCE";
                Sel(f, "alstExpense", Cust, "S11V Customer");
                Sel(f, "alstvehicleNo", Trailer, "GJ05 S11");
                // The vehicle handler runs after the pick. Without an order for the trailer, the
                // screen refuses the entry, as the last test of this class shows.
                FormsDriver.Call(f, "alstvehicleNo_SelIndexChanged");
                var pay = FormsDriver.Get<ComboBox>(f, "cmbPymtType");
                // Cash is chosen by scanning the payment-type items, each a DataRowView, for an
                // am_accid equal to Cash. The loop keeps the last match and leaves the selection
                // unchanged if nothing matches.
                for (int i = 0; i < pay.Items.Count; i++)
                    if (Convert.ToInt64(((System.Data.DataRowView)pay.Items[i])["am_accid"]) == Cash) pay.SelectedIndex = i;
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "70";
                Said_nothing();
                FormsDriver.Call(f, "Set_DataObject");
                object v = FormsDriver.Get<object>(f, "ObjAvouchers");
                ((LorraTor.AmiData)v).SaveFlag = "New";
                id = FormsDriver.Get<ABM6_Voucher.DataLayer.AdvanceVoucherDL>(f, "objAVoucherDL").Save((ABM6_Voucher.vouchersAdvance)v);
                Said_nothing();
                // The row must match the id, the customer and an amount of 70, and it must carry
                // the trailer's order in V_OrderId.
                Assert.Equal(Order, Convert.ToInt64(TestDb.Scalar("select V_OrderId from vouchers_advance where V_Id = @p0 and V_AccId = @p1 and V_Amt = 70", id, Cust)));
            }
            finally { f.Close(); }
            var list = Open(typeof(frmAdvancePymtCALRIVIOList));
            try
            {
                // On this list the period control is the field amPeriod.
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Get<ComboBox>(list, "cmbTypeOfAdvance").Text = "7.CLIENT ADVANCE";
                FormsDriver.Call(list, "Fill_InviceGridView");
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
                gv[0, row.Index].Value = true;
                FormsDriver.Click(list, "btnEdit_Click");
                Said_nothing();
                // Single requires exactly one advance entry screen to be open, the one edit
                // opened; the screen used for saving was closed above.
                var edit = Application.OpenForms.OfType<frmAdvancePymtCALRIVIONew>().Single();
                // Trailing zeros are stripped and then the point, so a text such as 70.000 reads
                // 70.
                try { Assert.Equal("70", FormsDriver.Get<TextBox>(edit, "txtAmt").Text.TrimEnd('0').TrimEnd('.')); }
                finally { edit.Close(); }
                FormsDriver.Set(list, "GvId", id);
                // This list's delete also needs intRow, the grid index of the voucher's row,
                // besides GvId.
                FormsDriver.Set(list, "intRow", row.Index);
                FormsDriver.Call(list, "Delete_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers_advance where V_Id = @p0", id)));
            }
            finally { list.Close(); }
        }
    
        [Fact]
        public void Commission_receipt_ticked_against_a_commission_bill_saves_its_reference_and_is_listed_and_deleted()
        {
            // A COMR bill of 100 for the customer, with sign D and not cleared.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, 'COMR', 'S11C-1', @p1, @p2, 0, 0, 100, 'D', 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, new DateTime(2024, 5, 1), Cust);
            // The screen is built directly rather than through Open, so the Activated call below
            // is the first explicit one and its silence can be asserted.
            var f = new frmAgentCommReceiptNew();
            long id;
            try
            {
                f.Show();
                Application.DoEvents();
                FormsDriver.Said();
                // Opens without an [ReceiptNew] Account4 in the company's settings.
                FormsDriver.Click(f, "frmAgentCommReceiptNew_Activated");
                Said_nothing();
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbCashBank"), Cash);
                Sel(f, "alstCustomer", Cust, "S11V Customer");
                FormsDriver.Call(f, "alstCustomer_SelIndexChanged");
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "30";
                // checkamont_InGrid runs after the amount is typed and before the bill cell is
                // clicked.
                FormsDriver.Call(f, "checkamont_InGrid");
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                int row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString()).Index;
                // The cell-click handler gets its own event arguments for column 1 of the bill
                // row, and this puts the 30 into column 19.
                FormsDriver.Call(f, "dataGridView1_CellClick", gv, new DataGridViewCellEventArgs(1, row));
                Said_nothing();
                Assert.Equal(30d, Convert.ToDouble(gv[19, row].Value));
                FormsDriver.Call(f, "Set_DataObject");
                // Save_ForComm takes the receipt, the flag "New" and the form's reference list,
                // and it returns the new id.
                id = FormsDriver.Get<ABM6_Voucher.DataLayer.ReceiptDL>(f, "ObjReceiptDL").Save_ForComm(FormsDriver.Get<ABM6_Voucher.Receipt>(f, "ObjReceipt"), "New", FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(f, "ObjreferenceMLst"));
                Said_nothing();
                // The RCPTC reference rows against the bill must add up to 30.
                Assert.Equal(30m, Convert.ToDecimal(TestDb.Scalar("select sum(R_Amt) from reference where R_Type = 'RCPTC' and R_RefId = @p0", Bill)));
            }
            finally { f.Close(); }
            // The receipt is found on the agency commission list through FillGV_New(false) and
            // deleted there.
            Listed_then_deleted(typeof(frmAgentCommReceiptListAgency), "FillGV_New", new object[] { false }, id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPTC'");
        }
    
        [Fact]
        public void Commission_receipt_keeps_its_entry_when_activated_again()
        {
            var f = Open(typeof(frmAgentCommReceiptNew));
            try
            {
                // The date, the party and the amount are all set before the screen is activated
                // again.
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCustomer", Cust, "S11V Customer");
                FormsDriver.Get<TextBox>(f, "txtAmt1").Text = "30";
                // The user comes back from a message box or another window before saving.
                FormsDriver.Click(f, "frmAgentCommReceiptNew_Activated");
                Said_nothing();
                object party = FormsDriver.Get<object>(f, "alstCustomer");
                // Only the date part of the picker is compared; the party text and the amount text
                // are checked in the same assertion.
                Assert.Equal(new object[] { Day, "S11V Customer", "30" }, new object[] { FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value.Date,
                    party.GetType().GetProperty("SelText").GetValue(party), FormsDriver.Get<TextBox>(f, "txtAmt1").Text });
            }
            finally { f.Close(); }
        }

        /// <summary>Each entry of the Voucher menu, 2024-06-03 with the given party, cash and amount,
        /// saved behind its licence check; then listed, reopened and deleted by the menu's list.</summary>
        [Theory]
        [InlineData(typeof(frmExpenseNew), "alstCustomer", Exp, "cmbPymtType", "ObjExpenseDL", "objExpense", typeof(frmExpenseList), "select count(*) from vouchers where V_Id = @p0 and V_AccId = 660105")]
        [InlineData(typeof(frmIncomeNew), "alstIncome", Inc, "cmbReceiptType", "ObjIncomeDL", "ObjIncome", typeof(frmIncomeList), "select count(*) from vouchers where V_Id = @p0 and V_AccId = 660106")]
        public void Voucher_menu_entry_is_listed_reopened_and_deleted_by_its_list(Type screen, string party, long partyId, string cash, string dl, string obj, Type list, string count)
        {
            // Each data row gives the entry screen, its party picker and party id, its cash
            // picker, its data layer, its object field, its list screen and a count query that
            // writes out the party id.
            var f = Open(screen);
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // SelText is display text only; the id decides the party.
                Sel(f, party, partyId, "S11V Party");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, cash), Cash);
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "85";
                id = Save(f, dl, "Save", obj, "New");
                // The 85 must appear on the Cash account's row of the voucher.
                Assert.Equal(85m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Cash)));
            }
            finally { f.Close(); }
            // The list's edit reopens the voucher on the same entry screen, where txtAmt must show
            // 85.
            Listed_then_deleted(list, "FillGV", new object[0], id, "Delete_Function", count, screen, "85");
        }

        [Theory]
        [InlineData(typeof(frmCreditNoteNew), "ObjCreditNoteDL", "ObjCreditNote", typeof(frmCreditNoteList))]
        [InlineData(typeof(frmDebitNoteNew), "ObjDebitNoteDL", "ObjDebit", typeof(frmDebitNoteList))]
        public void Note_is_listed_reopened_and_deleted_by_the_menus_note_list(Type screen, string dl, string obj, Type list)
        {
            var f = Open(screen);
            long id;
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // On both note screens the credit account is the customer and the debit account is
                // the expense.
                Sel(f, "alstCredit", Cust, "S11V Customer");
                Sel(f, "alstDebit", Exp, "S11V Expense");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "140";
                // The amount and the taxable amount are both 140.
                FormsDriver.Get<TextBox>(f, "txtTaxableAmt").Text = "140";
                // Notes pass the form's reference list as a third argument to Save.
                id = Save(f, dl, "Save", obj, "New", "ObjreferenceMLst");
            }
            finally { f.Close(); }
            // The count query is keyed on 660103, the customer account that both notes post to.
            Listed_then_deleted(list, "FillGV", new object[0], id, "Delete_Function", "select count(*) from vouchers where V_Id = @p0 and V_AccId = 660103", screen, "140");
        }
    
        [Fact]
        public void Commission_voucher_of_jobwork_bills_is_listed_and_its_delete_unclears_the_bills()
        {
            // An uncleared jobwork bill that uses the Order id.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Cleared) values (@p0, 'F')", Order);
            // The voucher is built in code with no screen involved. Extra1 carries the jobwork
            // bill's id as text.
            var v = new ABM6_Voucher.Voucher
            {
                Prefix__V_Prefix = "C", EntryType__V_EntryType = "C", VchNo__V_VchNo = 1, VoucherNo__V_VoucherNo = "S11-C1", VoucherDate__V_Date = Day,
                Year__V_Year = ABM_6.Program.CurrentYear, AccountId__V_AccId = Supp, Amount__V_Amt = 55, AmountSign__V_Sign = "C", Extra1__V_Extra1 = Order.ToString(), Extra2__V_Extra2 = ""
            };
            // Save_Comm must return 1.
            Assert.Equal(1, ABM_6.Program.ObjVoucherDL.Save_Comm(v, "New"));
            // Saving marks the jobwork bill named in Extra1 as cleared.
            Assert.Equal("T", TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = @p0", Order));
            // v.ID__V_Id is read after Save_Comm, so finding the row on the list depends on the
            // save filling it in. FillGV takes 0L here.
            Listed_then_deleted(typeof(frmCommListOBDEZA), "FillGV", new object[] { 0L }, v.ID__V_Id, "DELETE_Function", "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'C'");
            // Deleting the voucher from the list sets the jobwork bill back to uncleared.
            Assert.Equal("F", TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = @p0", Order));
        }
    
        [Fact]
        public void Advance_CALRIVIO_is_refused_without_a_trailer_and_without_an_order_of_it()
        {
            // The trailer exists, but no order is carried by it.
            TestDb.Exec("insert into vehicle (V_Id, V_No, V_AgentId, V_OwnerId, V_DriverId, V_DeleteFlag) values (@p0, 'GJ05 S11', @p1, @p1, @p1, 'F')", Trailer, Supp);
            var f = Open(typeof(frmAdvancePymtCALRIVIONew));
            try
            {
                FormsDriver.Get<ComboBox>(f, "cmbTypeOfAdvance").Text = "7.CLIENT ADVANCE";
                Sel(f, "alstExpense", Cust, "S11V Customer");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "70";
                // ValidateNew returns false and reports the first missing item; Said then reads
                // exactly that message.
                Assert.False((bool)FormsDriver.Call(f, "ValidateNew"));
                Assert.Equal("Please Select Trailor No", FormsDriver.Said());
                Sel(f, "alstvehicleNo", Trailer, "GJ05 S11");
                FormsDriver.Call(f, "alstvehicleNo_SelIndexChanged");
                // Once a trailer is chosen but it has no order, the check moves on and refuses for
                // the missing order.
                Assert.False((bool)FormsDriver.Call(f, "ValidateNew"));
                Assert.Equal("Please Select Order", FormsDriver.Said());
            }
            finally { f.Close(); }
        }
    }
}
