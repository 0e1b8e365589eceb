using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Screens of the Voucher menu: the credit and debit note entries' amount, the journal list's
    /// delete with no row, and the stock voucher entry its list opens for edit.
    /// </summary>
    public class NoteJournalStockVoucherFormsTests : IDisposable
    {
        static NoteJournalStockVoucherFormsTests() { MessageBoxes.CloseAll(); }

        public NoteJournalStockVoucherFormsTests()
        {
            FormsDriver.Open_Company();
        }

        public void Dispose() { }

        static Form Open(Type screen)
        {
            var form = (Form)Activator.CreateInstance(screen);
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, screen.Name + "_Activated");
            FormsDriver.Said();
            return form;
        }

        /// <summary>The lists of the Voucher menu lay out the date, voucher number, account
        /// names and amount, not the voucher's raw fields.</summary>
        [Theory]
        [InlineData(typeof(frmExpenseList), "V_Amt,V_Date,V_Remarks,V_VchNo,ExpenseName,CashBankName,ChqNo")]
        [InlineData(typeof(frmGSTJournalList), "V_Amt,V_Date,V_Remarks,V_VchNo,DebitAccountName,CreditAccountName")]
        [InlineData(typeof(frmCreditNoteList), "V_Amt,V_Date,V_Remarks,V_VchNo,CreditAccountName,DebitAccountName")]
        [InlineData(typeof(frmDebitNoteList), "V_Amt,V_Date,V_Remarks,V_VchNo,DebitAccountName,CreditAccountName")]
        [InlineData(typeof(frmAdvancePymtMDSList), "V_Date,V_Amt,V_Remarks,V_VoucherNo,AccName,Acc2Name")]
        public void Voucher_list_shows_the_names_and_voucher_number(Type screen, string columns)
        {
            var list = Open(screen);
            try
            {
                var shown = FormsDriver.Get<DataGridView>(list, "dataGridView1").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Skip(1).Select(c => c.Name);
                Assert.Equal(columns, string.Join(",", shown));
            }
            finally { list.Close(); }
        }

        [Theory]
        [InlineData(typeof(frmCreditNoteNew))]
        [InlineData(typeof(frmDebitNoteNew))]
        public void Note_amount_follows_the_taxable_amount_typed_with_no_GST(Type screen)
        {
            var f = Open(screen);
            try
            {
                var taxable = FormsDriver.Get<TextBox>(f, "txtTaxableAmt");
                foreach (string typed in new[] { "1", "10", "100" })
                    taxable.Text = typed;
                Assert.Equal("100", FormsDriver.Get<TextBox>(f, "txtAmt").Text);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Journal_list_delete_with_no_row_asks_for_one()
        {
            var list = Open(typeof(frmGSTJournalList));
            try
            {
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.FromDate = new DateTime(2030, 4, 1);
                p.ToDate = new DateTime(2031, 3, 31);
                FormsDriver.Call(list, "FillGV");
                FormsDriver.Said();
                FormsDriver.Click(list, "btnDelete_Click");
                Assert.Equal("Please select one record.", FormsDriver.Said());
            }
            finally { list.Close(); }
        }

        [Fact]
        public void Stock_voucher_opened_for_edit_as_its_list_opens_it_shows_its_grid_on_the_screen()
        {
            // The list's Edit and View show the entry in its own size (the menu maximizes it first).
            var edit = new frmStockVoucheNew { SaveFlag = "Edit" };
            edit.Show();
            Application.DoEvents();
            try
            {
                var box = FormsDriver.Get<GroupBox>(edit, "gbWork");
                int left = box.Left + FormsDriver.Get<DataGridView>(edit, "dataGridView1").Left;
                Assert.True(left >= 0, "the grid's left edge at " + left);
            }
            finally { edit.Close(); }
        }
    }
}
