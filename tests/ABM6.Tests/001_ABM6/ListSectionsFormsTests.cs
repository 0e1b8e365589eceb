using System;
using System.Windows.Forms;
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Lists whose grid layout comes from a section of the shipped AMI.ini: a saved record shows
    /// in the columns the screen fills by number.
    /// </summary>
    public class ListSectionsFormsTests
    {
        const long Cust = 986001, Vch = 986001;

        public ListSectionsFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Cust);
            TestDb.Exec("delete from vouchers where V_Id = @p0", Vch);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Sections Agency Party', 'A', 0, 'F')", Cust);
            TestDb.Exec("insert into vouchers (V_Id, V_MacId, V_RecId, V_UserId, V_Year, V_Type, V_EntryType, V_SrNo, V_Date, V_AccId, V_Amt, V_Sign, " +
                "V_Prefix, V_Suffix, V_VchNo, V_VoucherNo, V_RefNo, V_RefType, V_Remarks) values " +
                "(@p0, 1, 1, 1, @p1, 'Receipt', 'RCPT', 9, '2024-06-10', @p2, 750, 'C', '', '', 41, '41', '', '', 'sections test')", Vch, Program.CurrentYear, Cust);
        }

        [Fact]
        public void Agency_receipt_list_shows_a_saved_receipt_in_its_columns()
        {
            var form = new ABM_6.Forms.Voucher.frmReceiptAgencyList();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "frmReceiptAgencyList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                // With no cash or bank account the filter has no default: "---All---" is picked.
                FormsDriver.Get<ComboBox>(form, "cmbCashBank").SelectedIndex = 0;
                form.FillGV(0);
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(22, dg.Columns.Count);
                int row = -1;
                for (int i = 0; i < dg.Rows.Count; i++)
                    if (Convert.ToString(dg[2, i].Value) == Vch.ToString()) row = i;
                Assert.True(row >= 0);
                Assert.Equal("41", Convert.ToString(dg[4, row].Value));
                Assert.Equal("Sections Agency Party", dg[6, row].Value);
                Assert.Equal("Customer", dg.Columns[6].HeaderText);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }
    }
}
