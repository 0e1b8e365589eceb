using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The sales invoice screens of Forms/Invoice (frmInvoice*): an agency invoice filled into the
    /// screen and saved through its own objects (what its save handler does behind the licence
    /// check) is found by the agency invoice list's read and deleted by the list's delete; the
    /// save button itself stays behind the licence check.
    /// </summary>
    public class InvoiceFormsTests
    {
        const long CustParty = 987101, Customer = 987102, SuppParty = 987103, Supplier = 987104, Agent = 987105;

        public InvoiceFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from invoice_master where IM_CustRefNo = 'INV1-T1'");
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", CustParty, Agent);
            foreach (long id in new[] { CustParty, Customer, SuppParty, Supplier, Agent })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 'F')", id, "Inv1 Acc " + id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", id);
            }
        }

        static void Pick(Form form, string name, long id)
        {
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, Convert.ChangeType(id, c.GetType().GetProperty("SelId").PropertyType));
            c.GetType().GetProperty("SelText").SetValue(c, "Inv1 Acc " + id);
        }

        static frmInvoiceAgencyWELNEFENNew Open_Filled()
        {
            var form = new frmInvoiceAgencyWELNEFENNew();
            form.Show();
            Application.DoEvents();
            Pick(form, "alstCustParty", CustParty);
            Pick(form, "alstCustomer1", Customer);
            Pick(form, "alstSupplierParty", SuppParty);
            Pick(form, "alstSupplier1", Supplier);
            Pick(form, "alstAgent", Agent);
            FormsDriver.Get<TextBox>(form, "txtInvNo").Text = Program.ObjInvoiceDL.GetInvNo().ToString();
            FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = "INV1-T1";
            FormsDriver.Get<TextBox>(form, "txtRate").Text = "1000";
            FormsDriver.Get<TextBox>(form, "txtQty").Text = "1";
            FormsDriver.Get<ComboBox>(form, "cmbStation").Text = "Local";
            return form;
        }

        [Fact]
        public void Agency_invoice_saved_is_listed_and_deleted()
        {
            var form = Open_Filled();
            try
            {
                FormsDriver.Call(form, "Set_DataObject");
                var invoice = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice");
                invoice.SaveFlag = "New";
                invoice.WhereCondition = "";
                long id = Program.ObjInvoiceDL.Save_Agency(invoice);
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.True(id > 0);

                // The agency invoice list reads it back by its id.
                var filter = new Weldano.InvoiceFilter { EditId = id, FromDate = DateTime.Today.AddYears(-1), ToDate = DateTime.Today };
                DataTable dt = null;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(filter, "I", "IC", ref dt);
                Assert.Equal("INV1-T1", Assert.Single(dt.Rows.Cast<DataRow>())["IM_CustRefNo"].ToString());

                Program.ObjInvoiceDL.DeleteInvoice_Agency(id);
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", id)));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Agency_invoice_keeps_its_entry_when_the_screen_is_activated_again()
        {
            var form = new frmInvoiceAgencyWELNEFENNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmInvoiceAgencyWELNEFENNew_Activated");
                string invNo = (Program.ObjInvoiceDL.GetInvNo() + 5).ToString();
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = invNo;
                FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = "INV1-T1";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "1000";
                FormsDriver.Get<ComboBox>(form, "cmbStation").Text = "Local";
                // Coming back from a list or a message box activates the screen again.
                FormsDriver.Click(form, "frmInvoiceAgencyWELNEFENNew_Activated");
                Assert.Equal(invNo, FormsDriver.Get<TextBox>(form, "txtInvNo").Text);
                Assert.Equal("INV1-T1", FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text);
                Assert.Equal("1000", FormsDriver.Get<TextBox>(form, "txtRate").Text);
                Assert.Equal("Local", FormsDriver.Get<ComboBox>(form, "cmbStation").Text);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Save_button_writes_nothing_without_a_licence()
        {
            var form = Open_Filled();
            try
            {
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Licence", FormsDriver.Said());
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_CustRefNo = 'INV1-T1'")));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
