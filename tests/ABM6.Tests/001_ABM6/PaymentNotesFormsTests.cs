using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The voucher screens the main window opens, as mended. The payment entry
    /// (frmPaymentBRIBERIONew, menu "Payment New") in a company whose settings name no accounts 2
    /// and 3: it opens without an error and offers the sales accounts (998801) in both lists. A
    /// credit note (frmCreditNoteNew) and a debit note (frmDebitNoteNew) of 140 between customer
    /// 998802 and account 998803 put the amount on both sides of the note.
    /// </summary>
    public class PaymentNotesFormsTests : IDisposable
    {
        const long Sales = 998801, Cust = 998802, Other = 998803;

        static PaymentNotesFormsTests() { MessageBoxes.CloseAll(); }

        public PaymentNotesFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S8 Sales', 'A', @p1, 'F'), (@p2, 'S8 Customer', 'A', @p2, 'F'), (@p3, 'S8 Other', 'A', @p3, 'F')",
                Sales, ABM_6.Program.oGlobal.GrpSales, Cust, Other);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, 'Surat'), (@p2, 'Surat')", Sales, Cust, Other);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from vouchers where V_Id in (select V_Id from (select V_Id from vouchers where V_AccId in (@p0, @p1)) x)", Cust, Other);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Sales, Cust, Other);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Sales, Cust, Other);
        }

        [Fact]
        public void Payment_entry_opens_with_its_sales_account_lists_when_no_account_2_or_3_is_set()
        {
            var form = new frmPaymentBRIBERIONew();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Said();
                FormsDriver.Click(form, "frmPaymentBRIBERIONew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Contains(FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstAccount2").Items, i => i.Value == Sales);
                Assert.Contains(FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstAccount3").Items, i => i.Value == Sales);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Theory]
        [InlineData(typeof(frmCreditNoteNew), "ObjCreditNote", "ObjCreditNoteDL")]
        [InlineData(typeof(frmDebitNoteNew), "ObjDebit", "ObjDebitNoteDL")]
        public void Note_puts_its_amount_on_both_sides(Type screen, string note, string dl)
        {
            var form = (Form)Activator.CreateInstance(screen);
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, screen.Name + "_Activated");
                var credit = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstCredit");
                credit.SelId = (int)Cust; credit.SelText = "S8 Customer";
                var debit = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstDebit");
                debit.SelId = (int)Other; debit.SelText = "S8 Other";
                FormsDriver.Get<TextBox>(form, "txtAmt").Text = "140";
                FormsDriver.Get<TextBox>(form, "txtTaxableAmt").Text = "140";
                FormsDriver.Said();
                // btnSave_Click past MyString.Validate_Date_License: Set_DataObject, then the DL's Save.
                FormsDriver.Call(form, "Set_DataObject");
                object o = FormsDriver.Get<object>(form, note), d = FormsDriver.Get<object>(form, dl);
                long id = Convert.ToInt64(d.GetType().GetMethod("Save").Invoke(d, new[] { o, "New", FormsDriver.Get<object>(form, "ObjreferenceMLst") }));
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(140m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Cust)));
                Assert.Equal(140m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Other)));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Theory]
        [InlineData(typeof(frmCreditNoteNew))]
        [InlineData(typeof(frmDebitNoteNew))]
        public void Note_keeps_what_was_entered_when_the_screen_is_activated_again(Type screen)
        {
            var form = (Form)Activator.CreateInstance(screen);
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, screen.Name + "_Activated");
                FormsDriver.Get<TextBox>(form, "txtAmt").Text = "140";
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "S8 note";
                // As when a message box or the voucher-flag picker closes.
                FormsDriver.Click(form, screen.Name + "_Activated");
                Assert.Equal(new[] { "140", "S8 note" }, new[] { FormsDriver.Get<TextBox>(form, "txtAmt").Text, FormsDriver.Get<TextBox>(form, "txtRemarks").Text });
                FormsDriver.Said();
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
