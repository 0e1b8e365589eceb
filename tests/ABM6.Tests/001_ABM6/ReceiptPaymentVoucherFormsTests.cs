/*
 * Drives the receipt and payment voucher screens against a live test database by reflection. Each
 * test builds a form, fills its controls, and calls the form's own Set_DataObject followed by a
 * data-layer save method picked by name. The test then reads back the new voucher id and checks it
 * in SQL or on the matching list screen. The constructor opens the company, clears leftovers
 * through Dispose and seeds five accounts with fixed ids; Dispose removes vouchers and accounts
 * with those ids and closes any form whose namespace is ABM_6.Reports.Master. Open has to run
 * first on any screen, and FormsDriver.Said is asserted empty after each driven step, so any text
 * it returns fails the test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The receipt (frmReceiptAgencyNew / List) and payment (frmPaymentBRIBERIONew / List) the
    /// Voucher menu opens, each saved on its entry screen (the code behind btnSave_Click's licence
    /// check: Set_DataObject, then the data layer's save), then seen on its list in the 2024-25
    /// period: their ids, their list columns and the receipt list's print.
    /// </summary>
    public class ReceiptPaymentVoucherFormsTests : IDisposable
    {
        /// <summary>
        /// The five seeded account ids; Ours repeats them as a literal SQL list, so changing one
        /// means changing both.
        /// </summary>
        const long Cash = 748101, Bank = 748102, Cust = 748103, Supp = 748104, Exp = 748105;
        /// <summary>
        /// Spliced into Dispose's delete statements as the IN list for vouchers, account_master and
        /// account_detail.
        /// </summary>
        const string Ours = "(748101, 748102, 748103, 748104, 748105)";
        static readonly DateTime Day = new DateTime(2024, 6, 3);

        /// <summary>
        /// A static constructor runs once, before the first instance of this class is created.
        /// </summary>
        static ReceiptPaymentVoucherFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so this seeding
        /// and the cleanup in Dispose bracket every test.
        /// </summary>
        public ReceiptPaymentVoucherFormsTests()
        {
            FormsDriver.Open_Company();
            // Running the cleanup before inserting removes rows left by an earlier run that
            // stopped before Dispose, so the inserts do not meet existing rows with the same ids.
            Dispose();
            var g = ABM_6.Program.oGlobal;
            // Each account takes its group number from the global settings: cash, bank, customer,
            // supplier and direct expense, in that order.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'RP Cash', 'A', @p1, 'F'), (@p2, 'RP Bank', 'A', @p3, 'F'), (@p4, 'RP Customer', 'A', @p5, 'F'), (@p6, 'RP Supplier', 'A', @p7, 'F'), (@p8, 'RP Expense', 'A', @p9, 'F')",
                Cash, g.GrpCash, Bank, g.GrpBank, Cust, g.GrpCustomer, Supp, g.GrpSupplier, Exp, g.GrpDirectExp);
            // Each seeded account gets one detail row with a city.
            foreach (long a in new[] { Cash, Bank, Cust, Supp, Exp })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", a);
        }

        public void Dispose()
        {
            // Removes every voucher row booked against a seeded account, including the placeholder
            // rows the id tests insert against Exp.
            TestDb.Exec("delete from vouchers where V_AccId in " + Ours);
            TestDb.Exec("delete from account_master where AM_AccId in " + Ours);
            TestDb.Exec("delete from account_detail where AD_AccId in " + Ours);
            // ToList takes a snapshot first, because closing a form changes Application.OpenForms
            // while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Reports.Master").ToList())
                f.Close();
        }

        /// <summary>
        /// Creates the screen through its parameterless constructor and pumps messages so loading
        /// runs. It then invokes the handler named after the type plus "_Activated"; whatever Said
        /// returns here is discarded.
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
        /// Sets SelId (narrowed to int) and SelText on the named account picker. Callers that need
        /// the picker's change handler, such as the GPA test, invoke it separately.
        /// </summary>
        static void Sel(Form form, string name, long id, string text)
        {
            object list = FormsDriver.Get<object>(form, name);
            list.GetType().GetProperty("SelId").SetValue(list, (int)id);
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        /// <summary>
        /// Any string argument starting with "Obj" is replaced by the form's member of that name,
        /// and everything else passes through as is. For the receipt, ("ObjReceipt", "New",
        /// "ObjreferenceMLst", "ObjreferenceDLst") becomes three form objects plus the literal
        /// "New". The method is then chosen by name and that count of four.
        /// </summary>
        static long Save(Form form, string dl, string method, params object[] args)
        {
            FormsDriver.Call(form, "Set_DataObject");
            object d = FormsDriver.Get<object>(form, dl);
            object[] a = args.Select(x => x is string s && s.StartsWith("Obj") ? FormsDriver.Get<object>(form, s) : x).ToArray();
            // First throws if the data layer has no method with this name and parameter count.
            var m = d.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == a.Length);
            long id = Convert.ToInt64(m.Invoke(d, a));
            Assert.Equal("", FormsDriver.Said());
            return id;
        }

        /// <summary>
        /// Saves a receipt dated Day from the seeded customer, with 65 taken through the seeded
        /// bank, and returns its voucher id. The form is closed even when saving fails.
        /// </summary>
        static long Receipt_saved()
        {
            var f = Open(typeof(frmReceiptAgencyNew));
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCustomer", Cust, "RP Customer");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "65";
                return Save(f, "ObjReceiptAgencyDL", "Save", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst");
            }
            finally { f.Close(); }
        }

        /// <summary>
        /// Same as Receipt_saved but for a payment to the seeded supplier of 75, saved through
        /// SaveBRIBERIO with six arguments.
        /// </summary>
        static long Payment_saved()
        {
            var f = Open(typeof(frmPaymentBRIBERIONew));
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstSupp", Supp, "RP Supplier");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "75";
                return Save(f, "ObjPYMTAgencyDL", "SaveBRIBERIO", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceCLst", "ObjreferenceGRLst");
            }
            finally { f.Close(); }
        }

        /// <summary>The list screen filled for the 2024-25 period, and the grid row of voucher id.</summary>
        static Form Listed(Type screen, long id, out DataGridViewRow row)
        {
            var list = Open(screen);
            // Every period field of the list form, public or not, is set to the span holding Day,
            // so the saved voucher falls inside the filter before FillGV runs.
            foreach (var fi in screen.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Where(x => x.FieldType == typeof(AmisysPeriodL.AmisysPeriodL)))
            {
                var p = (AmisysPeriodL.AmisysPeriodL)fi.GetValue(list);
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
            }
            FormsDriver.Call(list, "FillGV", 0L);
            Assert.Equal("", FormsDriver.Said());
            // Single fails if the voucher shows up on no row or on more than one. Ids are compared
            // as strings, since the cell's value type is not fixed here.
            row = FormsDriver.Get<DataGridView>(list, "dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
            return list;
        }

        [Fact]
        public void Payment_saved_after_a_receipt_keeps_its_own_id_and_its_delete_leaves_the_receipt()
        {
            // The next payment and the next receipt of this machine would have the same record number.
            int mac = ABM_6.Program.oGlobal.MacId;
            string year = ABM_6.Program.MyCmp2.CurrentYear.ToString();
            // The highest record number of either type for this machine and year, or 0 when there
            // is none.
            long last = Convert.ToInt64(TestDb.Scalar("select coalesce(max(V_RecId), 0) from vouchers where V_MacId = @p0 and V_Year = @p1 and V_EntryType in ('PYMT', 'RCPT')", mac, year));
            // Adds one PYMT and one RCPT placeholder, both carrying that highest number, with V_Id
            // 0 and booked against Exp so Dispose removes them. For example, a maximum of 17 puts
            // both at 17.
            TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_MacId, V_RecId, V_Year, V_AccId, V_SrNo) values (0, 'PYMT', @p0, @p1, @p2, @p3, 0), (0, 'RCPT', @p0, @p1, @p2, @p3, 0)", mac, last, year, Exp);

            long receipt = Receipt_saved();
            long payment = Payment_saved();
            Assert.NotEqual(receipt, payment);
            const string ReceiptRows = "select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPT'";
            // The saved receipt is expected to have exactly two RCPT rows under its id.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar(ReceiptRows, receipt)));

            DataGridViewRow row;
            var list = Listed(typeof(frmPaymentBRIBERIOList), payment, out row);
            try
            {
                // Setting GvId directly makes DELETE_Function act on the payment, whatever row the
                // grid has selected.
                FormsDriver.Set(list, "GvId", payment);
                FormsDriver.Call(list, "DELETE_Function");
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'PYMT'", payment)));
            // Deleting the payment must leave both receipt rows in place.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar(ReceiptRows, receipt)));
        }

        [Fact]
        public void GPA_payment_saved_after_a_receipt_keeps_its_own_id()
        {
            // The next payment and the next receipt of this machine would have the same record number.
            int mac = ABM_6.Program.oGlobal.MacId;
            string year = ABM_6.Program.MyCmp2.CurrentYear.ToString();
            long last = Convert.ToInt64(TestDb.Scalar("select coalesce(max(V_RecId), 0) from vouchers where V_MacId = @p0 and V_Year = @p1 and V_EntryType in ('PYMT', 'RCPT')", mac, year));
            TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_MacId, V_RecId, V_Year, V_AccId, V_SrNo) values (0, 'PYMT', @p0, @p1, @p2, @p3, 0), (0, 'RCPT', @p0, @p1, @p2, @p3, 0)", mac, last, year, Exp);

            long receipt = Receipt_saved();
            long payment;
            // The GPA screen keeps its date in dateTimePicker2, and each picker's change handler
            // is invoked by hand after Sel.
            var f = Open(typeof(frmPaymentGPANew));
            try
            {
                FormsDriver.Get<DateTimePicker>(f, "dateTimePicker2").Value = Day;
                Sel(f, "alstSupp", Supp, "RP Supplier");
                FormsDriver.Call(f, "alstSupp_SelIndexChanged");
                Sel(f, "alstCustomer", Cust, "RP Customer");
                FormsDriver.Call(f, "alstCustomer_SelIndexChanged");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "40";
                // Saved through SaveWELNEFEN, which takes five arguments, with no
                // ObjreferenceCLst.
                payment = Save(f, "ObjPYMTAgencyDL", "SaveWELNEFEN", "ObjReceipt", "New", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceGRLst");
            }
            finally { f.Close(); }
            // An id of 0 would mean the save did not hand back a voucher.
            Assert.NotEqual(0L, payment);
            Assert.NotEqual(receipt, payment);
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0 and V_EntryType = 'RCPT'", receipt)));
        }

        [Fact]
        public void Receipt_and_payment_lists_show_the_columns_their_layouts_name()
        {
            DataGridViewRow row;
            var list = Listed(typeof(frmReceiptAgencyList), Receipt_saved(), out row);
            try
            {
                var shown = row.DataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).ToList();
                // The first visible column is skipped, so the check covers the remaining columns
                // in their display order.
                Assert.Equal(new[] { "SrNo", "V_Date", "V_VchNo", "CustName", "CashBankName", "BankAmt", "CashAmt", "CustAmt", "V_Remarks", "InvNo" }, shown.Skip(1));
                // BankAmt is converted to double, so the check holds whatever numeric type the
                // cell holds.
                Assert.Equal(new object[] { "RP Customer", "RP Bank", 65.0 }, new[] { row.Cells["CustName"].Value, row.Cells["CashBankName"].Value, Convert.ToDouble(row.Cells["BankAmt"].Value) });
            }
            finally { list.Close(); }

            list = Listed(typeof(frmPaymentBRIBERIOList), Payment_saved(), out row);
            try
            {
                // The supplier's name column is visible while its id column is hidden.
                Assert.True(row.DataGridView.Columns["SuppName"].Visible && !row.DataGridView.Columns["SuppId"].Visible);
                Assert.Equal(new object[] { "RP Supplier", "RP Bank" }, new[] { row.Cells["SuppName"].Value, row.Cells["CashBankName"].Value });
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Receipt_list_row_is_ticked_by_one_click_on_its_tick()
        {
            DataGridViewRow row;
            // Two receipts are listed. The current cell is placed on the other receipt's row, so
            // the click on row's tick lands away from the current row.
            long first = Receipt_saved();
            var list = Listed(typeof(frmReceiptAgencyList), Receipt_saved(), out row);
            try
            {
                DataGridView grid = row.DataGridView;
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(x => !x.IsNewRow && Convert.ToString(x.Cells["V_Id"].Value) == first.ToString()).Cells[1];
                // The tick column starts out holding 0 for this row.
                Assert.Equal("0", Convert.ToString(row.Cells[0].Value));
                var r = grid.GetCellDisplayRectangle(0, row.Index, false);
                // The mouse position packs the cell centre with y in the high 16 bits and x in the
                // low 16. A cell at X 0, width 20, Y 25 and height 22 gives x 10 and y 36, so (36
                // << 16) | 10.
                var at = (IntPtr)(((r.Y + r.Height / 2) << 16) | (r.X + r.Width / 2));
                var wndProc = typeof(DataGridView).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // 0x201 and 0x202 are the Win32 left-button down and up messages, and wParam 1 on
                // the down marks the left button as held. They go straight to the grid's protected
                // WndProc.
                foreach (int msg in new[] { 0x201, 0x202 })
                    wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), at) });
                Application.DoEvents();
                Assert.Equal("", FormsDriver.Said());
                // One down-and-up pair must store 1 in the tick cell and format it as checked.
                Assert.Equal("1", Convert.ToString(row.Cells[0].Value));
                Assert.Equal(true, row.Cells[0].FormattedValue);
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Receipt_list_Print_button_prints_the_ticked_on_account_receipt()
        {
            long receipt = Receipt_saved();
            DataGridViewRow row;
            var list = Listed(typeof(frmReceiptAgencyList), receipt, out row);
            try
            {
                // The tick is set on the cell's value, and the current cell is moved to column 1
                // of the same row before Print is clicked.
                row.Cells[0].Value = true;
                row.DataGridView.CurrentCell = row.Cells[1];
                FormsDriver.Get<Button>(list, "btnPrint").PerformClick();
                Application.DoEvents();
                Assert.Equal("", FormsDriver.Said());
            }
            finally { list.Close(); }
            // Printing has to write the receipt into rpt_vouchers under its id. The amount comes
            // back with three decimals, as the database concatenates it.
            Assert.Equal("RP Customer RP Bank 65.000", Convert.ToString(TestDb.Scalar("select concat(R_CustName, ' ', R_Acc1Name, ' ', R_Amount) from rpt_vouchers where R_Id = @p0", receipt)));
        }

        /// <summary>A receipt opened for edit keeps what was loaded when its screen is activated again.</summary>
        [Fact]
        public void Receipt_opened_for_edit_keeps_its_data_when_activated_again()
        {
            // Edit mode and the id are set before Show, so the screen opens on the saved receipt.
            var f = new frmReceiptAgencyNew { SaveFlag = "Edit", ReceiptId = Receipt_saved() };
            try
            {
                f.Show();
                Application.DoEvents();
                // Loading the data before raising Activated lets the check show whether Activated
                // overwrites what was loaded.
                f.Fill_ControlsWithData();
                FormsDriver.Click(f, "frmReceiptAgencyNew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("65 RP Customer", FormsDriver.Get<TextBox>(f, "txtBankAmt").Text + " " + FormsDriver.Get<object>(f, "alstCustomer").GetType().GetProperty("SelText").GetValue(FormsDriver.Get<object>(f, "alstCustomer")));
            }
            finally { f.Close(); }
        }

        /// <summary>A payment opened for edit keeps what was loaded when its screen is activated again.</summary>
        [Fact]
        public void Payment_opened_for_edit_keeps_its_data_when_activated_again()
        {
            var f = new frmPaymentBRIBERIONew { SaveFlag = "Edit", ReceiptId = Payment_saved() };
            try
            {
                f.Show();
                Application.DoEvents();
                f.Fill_ControlsWithData();
                FormsDriver.Click(f, "frmPaymentBRIBERIONew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("75 RP Supplier", FormsDriver.Get<TextBox>(f, "txtBankAmt").Text + " " + FormsDriver.Get<object>(f, "alstSupp").GetType().GetProperty("SelText").GetValue(FormsDriver.Get<object>(f, "alstSupp")));
            }
            finally { f.Close(); }
        }

        /// <summary>
        /// Receipt New, on a new company's settings (a copy of AMI.ini), shows a caption beside each
        /// of its accounts 2 to 7 and their amounts: they were blank.
        /// </summary>
        [Fact]
        public void Receipt_new_shows_a_caption_beside_each_account_and_amount()
        {
            // Range(2, 6) yields 2 through 7, giving the keys Caption2 to Caption7.
            var keys = Enumerable.Range(2, 6).Select(i => "Caption" + i).ToList();
            // Each caption is copied from the common ini's ReceiptAgencyNew section into the
            // company ini, with an empty default when the common file lacks it.
            foreach (string k in keys)
                ClassLibrary1.INIAccess.INIWrite(ABM_6.Program.oGlobal.CompanyIni, "ReceiptAgencyNew", k, ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CommonIniPath, "ReceiptAgencyNew", k, ""));
            var f = Open(typeof(frmReceiptAgencyNew));
            try
            {
                // Joins the names of the blank labels, so an empty result means every label has
                // text and a failure lists the blank ones.
                Assert.Equal("", string.Join(",", Enumerable.Range(2, 6).Select(i => "lblAccount" + i).Where(n => FormsDriver.Get<Label>(f, n).Text.Trim() == "")));
            }
            finally
            {
                f.Close();
                // Deletes the copied keys from the company ini, even when the check failed.
                foreach (string k in keys) ClassLibrary1.INIAccess.INIDelete(ABM_6.Program.oGlobal.CompanyIni, "ReceiptAgencyNew", k);
            }
        }
    }
}
