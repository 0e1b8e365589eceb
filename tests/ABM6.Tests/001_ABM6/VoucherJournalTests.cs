/*
 * Checks the journal entry screen on its own. A filled journal saved through the form's JournalDL
 * writes one debit row and one credit row. A saved journal reopened for edit keeps its date after
 * activation. The save button refuses without a licence and writes nothing. Each test opens a
 * fresh screen with Open and fills it with Fill, then either calls Set_DataObject and the data
 * layer or clicks the button. The constructor first clears voucher rows of the two accounts, so
 * counts start at zero.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The journal entry screen: a journal of 500 from account 986001 (debit) to 986002 (credit)
    /// filled into the screen and saved through its own objects lands as a debit and a credit row;
    /// the save button itself stays behind the licence check.
    /// </summary>
    public class VoucherJournalTests
    {
        /// <summary>
        /// The journal's two accounts. Their vouchers are wiped before every test, so these ids
        /// must not belong to other data.
        /// </summary>
        const long Debit = 986001, Credit = 986002;

        public VoucherJournalTests()
        {
            // The screen writes dates as dd/MM/yyyy and parses them back with the current
            // culture, the one run.sh gives the program.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            // The culture is set before the company opens. xUnit builds a new instance for each
            // test, so every test runs under it.
            FormsDriver.Open_Company();
            // There is no Dispose, so rows written here stay until the next test's constructor
            // removes them.
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Debit, Credit);
        }

        /// <summary>
        /// The screen is shown and the message loop pumped once, without calling its Activated
        /// handler.
        /// </summary>
        static frmJournalNew Open()
        {
            var form = new frmJournalNew();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Fill(frmJournalNew form, long debit, long credit)
        {
            // The receipt number is set to 1 only when the screen left it empty.
            if (FormsDriver.Get<TextBox>(form, "txtRcptNo").Text.Length == 0)
                FormsDriver.Get<TextBox>(form, "txtRcptNo").Text = "1";
            // Both pickers are ObbeNix controls set directly through SelId and SelText, with the
            // long ids cast to int.
            ObbeNix.ObbeNix dr = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstDebit");
            dr.SelId = (int)debit; dr.SelText = "Debit A/c";
            ObbeNix.ObbeNix cr = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstCredit");
            cr.SelId = (int)credit; cr.SelText = "Credit A/c";
            FormsDriver.Get<TextBox>(form, "txtAmt").Text = "500";
            FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "test journal";
        }

        [Fact]
        public void Journal_saves_a_debit_and_a_credit_row()
        {
            frmJournalNew form = Open();
            try
            {
                Fill(form, Debit, Credit);
                FormsDriver.Call(form, "Set_DataObject");
                var journal = FormsDriver.Get<ABM6_Voucher.Journal>(form, "ObjJournal");
                // Save with "New" returns the journal id, which must be positive.
                long id = FormsDriver.Get<ABM6_Voucher.DataLayer.JournalDL>(form, "ObjJournalDL").Save(journal, "New");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.True(id > 0);
                // The debit row must carry 500, sign D, type JN and the remarks; the credit row is
                // checked the same way but without the remarks.
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_AccId = @p0 and V_Sign = 'D' and V_Amt = 500 and V_EntryType = 'JN' and V_Remarks = 'test journal'", Debit)));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_AccId = @p0 and V_Sign = 'C' and V_Amt = 500 and V_EntryType = 'JN'", Credit)));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>A journal opened for edit keeps its own date when the screen is activated.</summary>
        [Fact]
        public void Journal_opened_for_edit_keeps_its_loaded_date()
        {
            long id;
            frmJournalNew form = Open();
            try
            {
                Fill(form, Debit, Credit);
                // The date set before saving is the one the edit screen must still show after
                // activation.
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 3);
                FormsDriver.Call(form, "Set_DataObject");
                id = FormsDriver.Get<ABM6_Voucher.DataLayer.JournalDL>(form, "ObjJournalDL").Save(FormsDriver.Get<ABM6_Voucher.Journal>(form, "ObjJournal"), "New");
            }
            finally { if (!form.IsDisposed) form.Close(); }
            // SaveFlag and JournalId are set before Show; Fill_ControlsWithData then loads the
            // saved journal, and Activated runs after it.
            var edit = new frmJournalNew { SaveFlag = "Edit", JournalId = id };
            try
            {
                edit.Show();
                Application.DoEvents();
                edit.Fill_ControlsWithData();
                FormsDriver.Click(edit, "frmJournalNew_Activated");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal(new DateTime(2024, 6, 3), FormsDriver.Get<DateTimePicker>(edit, "dtpDate").Value.Date);
            }
            finally { if (!edit.IsDisposed) edit.Close(); }
        }

        [Fact]
        public void Save_button_writes_nothing_without_a_licence()
        {
            frmJournalNew form = Open();
            try
            {
                Fill(form, Debit, Credit);
                // The click goes through the real save handler. Said must contain Licence, and
                // neither account may have any voucher rows afterwards.
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Licence", FormsDriver.Said());
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_AccId in (@p0, @p1)", Debit, Credit)));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
