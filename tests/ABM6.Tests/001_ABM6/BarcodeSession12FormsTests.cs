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
    /// GST invoices, session 12: the barcode invoice list finds a GST bill (saved through the
    /// entry frmGInvoiceNew behind the licence check of btnSave_Click, at the code it guards),
    /// opens it in its own entry frmGInvoiceBarcodeNew and deletes it; it refuses to edit a bill
    /// that is not of the GST tax type.
    /// </summary>
    public class BarcodeSession12FormsTests : IDisposable
    {
        const long Customer = 430001, SalesAcc = 430002, Item = 430005;

        static BarcodeSession12FormsTests() { MessageBoxes.CloseAll(); }

        public BarcodeSession12FormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Barcode S12 Customer', 'A', 0, 'F')", Customer);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, AD_CreditLimit, AD_Discount, AD_Distance, AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_CommRate, AD_TDSPer, AD_TaxPer, AD_InvTypeId, AD_Tax1AccId, AD_TaxTypeId) values (@p0, 'Surat', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 0, 10)", Customer);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_Type, AM_DeleteFlag) values (@p0, 'GST Sales B12', 'A', @p1, 'G', 'F')", SalesAcc, Program.oGlobal.GrpSales);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_TaxTypeId, AD_InvTypeId) values (@p0, 10, 2)", SalesAcc);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from z_taxtype where Z_Id = 10")) == 0)
                TestDb.Exec("insert into z_taxtype (Z_Flag, Z_Id, Z_InvType, z_taxtype) values ('Y', 10, '2', 'GST')");
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from z_invoicetype where Z_Id = 2")) == 0)
                TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (2, 'Local')");
            // The retail list fills its invoice type combo from these keys.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "1");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceType0", "Original,Invoice");
        }

        public void Dispose()
        {
            Program.frmZGInvoiceList = null;
            Program.frmZGInvoiceNew = null;
            Program.oGlobal.CurrentRowFlag = "F";
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount");
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceType0");
            TestDb.Exec("delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_CustId = @p0)", Customer);
            TestDb.Exec("delete from invoice_master where IM_CustId = @p0", Customer);
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Customer);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", Customer, SalesAcc);
            TestDb.Exec("delete from reference where R_AccId = @p0", Customer);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Customer, SalesAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Customer, SalesAcc);
        }

        /// <summary>Saves a bill of 2 pcs at 100 with CGST and SGST of 2.5% each through the GST entry.</summary>
        static long Save_Bill(string invNo)
        {
            var form = new frmGInvoiceNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGInvoiceNew_Activated");
                FormsDriver.Get<ComboBox>(form, "cmbtaxtype").SelectedIndex = 0;
                FormsDriver.Get<ComboBox>(form, "cmbInvType").SelectedIndex = 0;
                var sales = FormsDriver.Get<ComboBox>(form, "cmbSales");
                for (int i = 0; i < sales.Items.Count; i++)
                    if (Convert.ToInt64(((DataRowView)sales.Items[i])["AM_AccId"]) == SalesAcc) sales.SelectedIndex = i;
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
                cust.SelId = (int)Customer;
                cust.SelText = "Barcode S12 Customer";
                cust.SelectedItem = Program.ObjAccountDL.Readaccount_detail(Customer);
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = invNo;
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item;
                item.SelText = "Barcode S12 Item";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "100";
                FormsDriver.Get<TextBox>(form, "txtcgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtsgstper").Text = "2.5";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "2";
                FormsDriver.Click(form, "btnAdd_Click");
                // btnSave_Click past MyString.Validate_Date_License.
                FormsDriver.Call(form, "Set_DataObject");
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                return Program.ObjInvoiceDL.Save(inv);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        static DataGridView Open_List(Form list)
        {
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, list.Name + "_Activated");
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
            return FormsDriver.Get<DataGridView>(list, "dataGridView1");
        }

        static int Row_Of(DataGridView grid, long id)
        {
            for (int i = 0; i < grid.Rows.Count - 1; i++)
                if (Convert.ToString(grid["IM_Id", i].Value) == id.ToString()) return i;
            return -1;
        }

        /// <summary>
        /// The list finds the bill with its amount, its Edit (on the current row) opens the bill in
        /// the barcode GST entry and its delete removes it.
        /// </summary>
        static void Finds_edits_and_deletes(Form list, string invNo)
        {
            long id = Save_Bill(invNo);
            Assert.True(id > 0, FormsDriver.Said());
            frmGInvoiceBarcodeNew entry = null;
            try
            {
                var grid = Open_List(list);
                int row = Row_Of(grid, id);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(210.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                grid.CurrentCell = grid[1, row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                entry = Application.OpenForms.OfType<frmGInvoiceBarcodeNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                Assert.Equal(invNo, FormsDriver.Get<TextBox>(entry, "txtInvNo").Text);
                entry.Close();

                FormsDriver.Set(list, "GvId", id);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", id)));
            }
            finally
            {
                if (entry != null && !entry.IsDisposed) entry.Close();
                if (!list.IsDisposed) list.Close();
            }
        }

        [Fact]
        public void Barcode_list_finds_the_bill_opens_it_in_its_entry_and_deletes_it()
        {
            Finds_edits_and_deletes(new frmGInvoiceBarcodeList(), "4301");
        }

        [Fact]
        public void Barcode_list_refuses_to_edit_a_bill_not_of_the_gst_tax_type()
        {
            long id = Save_Bill("4302");
            Assert.True(id > 0, FormsDriver.Said());
            var list = new frmGInvoiceBarcodeList();
            try
            {
                var grid = Open_List(list);
                int row = Row_Of(grid, id);
                Assert.True(row >= 0, FormsDriver.Said());
                TestDb.Exec("update invoice_master set IM_TaxTypeId = 1 where IM_Id = @p0", id);
                grid.CurrentCell = grid[1, row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                Assert.Contains("you can not edit or Delete this  Invoice here", FormsDriver.Said());
                Assert.Empty(Application.OpenForms.OfType<frmGInvoiceBarcodeNew>());
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    }
}
