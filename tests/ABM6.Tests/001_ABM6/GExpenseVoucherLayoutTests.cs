using System.Windows.Forms;
using ABM_6.Forms.GVoucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The tax expense voucher (frmGExpenseVoucherNew) keeps its fields inside gbWork, the work area
    /// that the theme stretches over the form when the screen is activated, and keeps what was
    /// entered when it is activated again.
    /// </summary>
    public class GExpenseVoucherLayoutTests
    {
        static GExpenseVoucherLayoutTests() { MessageBoxes.CloseAll(); }

        public GExpenseVoucherLayoutTests() { FormsDriver.Open_Company(); }

        [Fact]
        public void Expense_voucher_shows_its_fields_inside_its_work_area()
        {
            var form = new frmGExpenseVoucherNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGExpenseVoucherNew_Activated");
                FormsDriver.Said();
                var gbWork = FormsDriver.Get<GroupBox>(form, "gbWork");
                foreach (Control c in form.Controls)
                    Assert.True(c == gbWork || !c.Bounds.IntersectsWith(gbWork.Bounds), c.Name + " lies under gbWork");
                foreach (Control c in gbWork.Controls)
                {
                    Assert.True(c.Bottom <= gbWork.Height && c.Right <= gbWork.Width, c.Name + " outside the work area");
                    foreach (Control d in gbWork.Controls)
                        Assert.True(c == d || !c.Visible || !d.Visible || !c.Bounds.IntersectsWith(d.Bounds), c.Name + " covers " + d.Name);
                }
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Expense_voucher_keeps_what_was_entered_when_activated_again()
        {
            var form = new frmGExpenseVoucherNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGExpenseVoucherNew_Activated");
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "Office rent";
                // As when the transport list or a message box closes.
                FormsDriver.Click(form, "frmGExpenseVoucherNew_Activated");
                Assert.Equal("Office rent", FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
                FormsDriver.Said();
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
