using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.GInvoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// GST invoices: the CALRIVIO GST invoice list (the GST Invoice List menu with
    /// M_Form frmGInvoiceCALRIVIOList) lists the invoices of its period, opens the CALRIVIO
    /// invoice entry to edit one and deletes one; frmGInvoiceNew's fields lie in its work area.
    /// </summary>
    public class GInvoiceCalrivioListFormsTests : IDisposable
    {
        const long Customer = 987521;
        const long InvId = 987522;

        static GInvoiceCalrivioListFormsTests() { MessageBoxes.CloseAll(); }

        public GInvoiceCalrivioListFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'GInv S5 Customer', 'A', 0, 'F')", Customer);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_InvoiceNo, IM_StrInvNo, IM_Date, IM_CustId, IM_BillAmt) values (@p0, 98752, '98752', @p1, @p2, 1180)", InvId, DateTime.Today, Customer);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", InvId);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", InvId);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Customer);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Customer);
        }

        static int Row_Of(DataGridView grid, long id)
        {
            for (int i = 0; i < grid.Rows.Count - 1; i++)
                if (Convert.ToString(grid["IM_Id", i].Value) == id.ToString()) return i;
            return -1;
        }

        static frmGInvoiceCALRIVIOList Open_List()
        {
            var list = new frmGInvoiceCALRIVIOList();
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmGInvoiceCALRIVIOList_Activated");
            return list;
        }

        [Fact]
        public void Calrivio_gst_list_finds_the_invoice_and_opens_the_calrivio_entry_to_edit_it()
        {
            var list = Open_List();
            try
            {
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = Row_Of(grid, InvId);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal("GInv S5 Customer", Convert.ToString(grid["CustName", row].Value));
                Assert.Equal(1180.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                // The company works on the ticked row (CurrentRowFlag T).
                grid[0, row].Value = true;
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<ABM_6.Forms.Invoice.frmInvoiceCALRIVIONew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("Edit", entry.SaveFlag);
                Assert.Equal(InvId, entry.EditId);
                entry.Close();
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void Calrivio_gst_list_deletes_the_invoice()
        {
            var list = Open_List();
            try
            {
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                Assert.True(Row_Of(grid, InvId) >= 0, FormsDriver.Said());
                // btnDelete_Click past its Yes/No question.
                FormsDriver.Set(list, "GvId", InvId);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", InvId)));
                Assert.Equal(-1, Row_Of(FormsDriver.Get<DataGridView>(list, "dataGridView1"), InvId));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void Calrivio_gst_list_sms_copies_an_unknown_placeholder_and_keeps_the_text_after_it()
        {
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Mobile1) values (@p0, '9800000521')", Customer);
            // The SMS read takes the customer's account numbers as numbers.
            TestDb.Exec("update account_master set AM_MacId = 0, AM_RecId = 0, AM_UserId = 0 where AM_AccId = @p0", Customer);
            TestDb.Exec("update invoice_master set IM_InvNo = 98752, IM_TransportId = 0 where IM_Id = @p0", InvId);
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SMS", "SMS1", "Bill @Invno from @Shop thanks");
            string folder = AppDomain.CurrentDomain.BaseDirectory + "SMS";
            string pattern = Program.CmpCode + "_*_98752.csv";
            if (System.IO.Directory.Exists(folder))
                foreach (string f in System.IO.Directory.GetFiles(folder, pattern)) System.IO.File.Delete(f);
            var list = Open_List();
            try
            {
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = Row_Of(grid, InvId);
                Assert.True(row >= 0, FormsDriver.Said());
                grid[0, row].Value = true;
                FormsDriver.Click(list, "btnSendSMS_Click");
                string said = FormsDriver.Said();
                string[] files = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, pattern) : new string[0];
                Assert.True(files.Length == 1, said);
                Assert.Equal("9800000521,Bill 98752  from @Shop thanks", System.IO.File.ReadAllText(files[0]).Trim());
            }
            finally
            {
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SMS", "SMS1");
                if (!list.IsDisposed) list.Close();
            }
        }

        [Fact]
        public void Gst_invoice_entry_shows_its_fields_inside_its_work_area()
        {
            var form = new frmGInvoiceNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGInvoiceNew_Activated");
                var gbWork = FormsDriver.Get<GroupBox>(form, "gbWork");
                // The theme stretches gbWork over the form: a field beside it would lie under it.
                foreach (Control c in form.Controls)
                    Assert.True(c == gbWork || !c.Bounds.IntersectsWith(gbWork.Bounds), c.Name + " lies under gbWork");
                foreach (var name in new[] { "txtInvNo", "txtRate", "txtPcs", "cmbSales", "dataGridView1", "btnSave" })
                {
                    var c = FormsDriver.Get<Control>(form, name);
                    Assert.Same(gbWork, c.Parent);
                    Assert.True(c.Bottom <= gbWork.Height, name + " below the work area");
                }
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
