/*
 * Tests the cash split dialog on payment 985001, which has one saved cash entry. The constructor
 * resets that entry before each test. Each test sets SaveFlag, Id and Type before Show so that
 * loading reads the saved rows. The test then adds or re-adds rows and checks TotalAmt and the
 * lstRefD list that save hands back.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The cash split dialog that the payment screen opens: payment 985001 already has one cash
    /// entry of 250 (type PYMTC); the dialog loads it, takes one more and hands both back on save.
    /// </summary>
    public class VoucherCashAmtTests
    {
        const long PymtId = 985001;

        public VoucherCashAmtTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from reference_details where RD_Id = @p0", PymtId);
            // RD_Type PYMTC and the Id match what the tests pass in, which is how the Edit load
            // finds this row.
            TestDb.Exec("insert into reference_details (RD_Id, RD_SrNo, RD_Type, RD_Date, RD_Amt, RD_Amt1, RD_Amt2, RD_Remarks, RD_RefType, RD_ChqNo) " +
                "values (@p0, 1, 'PYMTC', '2024-06-03', 250, 0, 0, 'first', 'Z', 'Cash')", PymtId);
        }

        [Fact]
        public void Saved_cash_entries_load_and_come_back_with_the_new_one()
        {
            var form = new frmCashAmt { SaveFlag = "Edit", Id = PymtId, Type = "PYMTC" };
            form.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal(250.0, form.TotalAmt);
                FormsDriver.Get<TextBox>(form, "txtAmt").Text = "100";
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "second";
                FormsDriver.Click(form, "btnAdd_Click");
                // 250 loaded + 100 added = 350.
                Assert.Equal(350.0, form.TotalAmt);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal(2, form.lstRefD.Count);
                // The saved entry comes first in lstRefD, ahead of the one just added.
                Assert.Equal(250.0, form.lstRefD[0].Amt__RD_Amt);
                Assert.Equal(PymtId, form.lstRefD[0].Id__RD_Id);
                Assert.Equal(100.0, form.lstRefD[1].Amt__RD_Amt);
                Assert.Equal("second", form.lstRefD[1].Remarks__RD_Remarks);
                Assert.Equal("PYMTC", form.lstRefD[1].Type__RD_Type);
                // The new entry takes its type from the dialog's Type and gets "Cash" as its
                // cheque number, as the saved row has.
                Assert.Equal("Cash", form.lstRefD[1].ChqNo__RD_ChqNo);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void A_row_double_clicked_twice_and_added_unchanged_keeps_the_total()
        {
            var form = new frmCashAmt { SaveFlag = "Edit", Id = PymtId, Type = "PYMTC" };
            form.Show();
            Application.DoEvents();
            try
            {
                var gv = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                gv.CurrentCell = gv[0, 0];
                FormsDriver.Click(form, "dataGridView1_DoubleClick");
                FormsDriver.Click(form, "dataGridView1_DoubleClick");
                FormsDriver.Click(form, "btnAdd_Click");
                // After the row is double-clicked twice and added back unchanged, the total stays
                // at 250, not 500, so the entry is counted once.
                Assert.Equal(250.0, form.TotalAmt);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
