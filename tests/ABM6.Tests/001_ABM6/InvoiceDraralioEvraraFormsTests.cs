/*
 * Runs xUnit tests that drive the DRARALIO and EVRARA invoice forms through FormsDriver against a
 * test database. Each test instance opens the company, clears leftovers, and inserts a customer
 * and a sales account; Dispose removes the invoices and the accounts again. Enter_Bill fills the
 * entry's controls, then calls its add-line step and its build-object step in that order, and
 * returns the form's ObjInvoice, which the tests save through Program.ObjInvoiceDL. The tests
 * treat an empty FormsDriver.Said as "no message was shown". The list tests change
 * Program.oGlobal.SalesAcc and company INI keys, and put them back in finally blocks.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The sales invoice screens of Forms/Invoice: the DRARALIO and EVRARA
    /// entries add an item row and save the bill it makes (the save button itself stays behind the
    /// licence check), the DRARALIO entry refuses a line without item and a bill without customer,
    /// and the DRARALIO list shows the saved invoice, which the entry opens again for an edit.
    /// </summary>
    public class InvoiceDraralioEvraraFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids let setup and cleanup touch exactly these rows. Customer and ItemId are cast
        /// to int for the grids' SelId, so they must stay within int range.
        /// </summary>
        const long Customer = 9872301, Sales = 9872302, ItemId = 9872303;
        /// <summary>
        /// Forget finds each test's invoice by these LR numbers, so the DRARALIO and EVRARA bills
        /// are cleaned up apart.
        /// </summary>
        const string LrNo = "DRA-T1", EvrLrNo = "EVR-T1";

        /// <summary>
        /// Runs once, before the first test instance is built.
        /// </summary>
        static InvoiceDraralioEvraraFormsTests() { MessageBoxes.CloseAll(); }

        public InvoiceDraralioEvraraFormsTests()
        {
            // The account insert below reads Program.oGlobal.GrpSales, so the company is opened
            // first.
            FormsDriver.Open_Company();
            // Cleanup also runs before inserting. A run that stopped midway would otherwise leave
            // rows whose ids make the inserts below fail.
            Forget();
            Forget_Accounts();
            // The customer goes in group 0 and the sales account in the company's sales group.
            // Enter_Bill later places the sales account in cmbSales.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Draralio Cust', 'A', 0, 'F'), (@p1, 'Draralio Sales', 'A', @p2, 'F')", Customer, Sales, Program.oGlobal.GrpSales);
            // Both accounts get a detail row, but only the customer has a city.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat'), (@p1, '')", Customer, Sales);
            // The list joins the agent and haste of a bill: "none" is the account 0.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>
        /// Details are deleted before masters, the reverse of the insert order.
        /// </summary>
        static void Forget_Accounts()
        {
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Customer, Sales);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Customer, Sales);
        }

        /// <summary>
        /// Invoices go before accounts because the saved bill refers to the customer.
        /// </summary>
        public void Dispose()
        {
            Forget();
            Forget_Accounts();
        }

        /// <summary>Removes the saved test invoice with its items, vouchers and references.</summary>
        static void Forget()
        {
            Forget(LrNo);
            Forget(EvrLrNo);
        }

        /// <summary>
        /// A missing LR number just returns. Items, vouchers of entry type 'I' and references are
        /// deleted before the invoice_master row that shares their id.
        /// </summary>
        static void Forget(string lrNo)
        {
            object id = TestDb.Scalar("select IM_Id from invoice_master where IM_LRNo = @p0", lrNo);
            if (id == null) return;
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);
            TestDb.Exec("delete from vouchers where V_Id = @p0 and V_EntryType = 'I'", id);
            TestDb.Exec("delete from reference where R_Id = @p0", id);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", id);
        }

        /// <summary>
        /// Shows a new DRARALIO entry and runs its Activated handler by name. The EVRARA tests
        /// start their form the same way inline.
        /// </summary>
        static frmInvoiceDRARALIONew Open_New()
        {
            var form = new frmInvoiceDRARALIONew();
            form.Show();
            FormsDriver.Click(form, "frmInvoiceDRARALIONew_Activated");
            return form;
        }

        /// <summary>Fills the entry with one item of 4 pieces at 25 and makes its invoice object.</summary>
        static ABM6_Invoice.Defination.Invoice Enter_Bill(Form form, string lrNo = LrNo)
        {
            // The customer is chosen by setting SelId and SelText directly, without a search in
            // the grid.
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
            cust.SelId = (int)Customer;
            cust.SelText = "Draralio Cust";
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
            item.SelId = (int)ItemId;
            item.SelText = "Draralio Item";
            FormsDriver.Get<TextBox>(form, "txtPcs").Text = "4";
            FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
            // With PCS the amount is pieces times rate. The MTRS test uses txtCut in addition.
            FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
            FormsDriver.Get<TextBox>(form, "txtLrNo").Text = lrNo;
            FormsDriver.Get<TextBox>(form, "txtNoOfBales").Text = "1";
            FormsDriver.Get<TextBox>(form, "txtpymtdays").Text = "30";
            var sales = FormsDriver.Get<ComboBox>(form, "cmbSales");
            // The test account is appended and selected as the last item, so the bill's sales
            // account is Sales whatever the combo already held.
            sales.Items.Add(new Weldano.AmisysItem("Draralio Sales", Sales, "DS"));
            sales.SelectedIndex = sales.Items.Count - 1;
            // SetAddItemNew turns the item boxes into one line. Set_DataObject then copies the
            // form into ObjInvoice, so it must come second. For example, 4 pieces at 25 gives a
            // bill amount of 100.
            FormsDriver.Call(form, "SetAddItemNew");
            FormsDriver.Call(form, "Set_DataObject");
            return FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice");
        }

        [Fact]
        public void Draralio_invoice_adds_an_item_and_saves_its_bill()
        {
            var form = Open_New();
            try
            {
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var invoice = Enter_Bill(form);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Single(invoice.InvoiceItemDetail);
                // 4 × 25 = 100, with no other charges entered.
                Assert.Equal(100.0, invoice.BillAmt__IM_BillAmt);
                // Saves through the data layer rather than the form's save button. "New" with an
                // empty WhereCondition is the insert case.
                invoice.SaveFlag = "New";
                invoice.WhereCondition = "";
                Program.ObjInvoiceDL.Save(invoice);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                // Reads the stored amount back by LR number and customer, so a row saved under
                // another customer would not match.
                Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select IM_BillAmt from invoice_master where IM_LRNo = @p0 and IM_CustId = @p1", LrNo, Customer)));
            }
            finally { form.Close(); }
        }
            [Fact]
        public void Evrara_invoice_adds_an_item_and_saves_its_bill()
        {
            var form = new frmInvoiceEVRARANew();
            form.Show();
            FormsDriver.Click(form, "frmInvoiceEVRARANew_Activated");
            try
            {
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var invoice = Enter_Bill(form, EvrLrNo);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Single(invoice.InvoiceItemDetail);
                Assert.Equal(100.0, invoice.BillAmt__IM_BillAmt);
                invoice.SaveFlag = "New";
                invoice.WhereCondition = "";
                Program.ObjInvoiceDL.Save(invoice);
                // Only the stored amount is checked after this save; no messages are read.
                Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select IM_BillAmt from invoice_master where IM_LRNo = @p0 and IM_CustId = @p1", EvrLrNo, Customer)));
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// The EVRARA entry keeps its entered line when it is activated again (a box or another
        /// window closes).
        /// </summary>
        [Fact]
        public void Evrara_entry_keeps_its_line_when_activated_again()
        {
            var form = new frmInvoiceEVRARANew();
            form.Show();
            FormsDriver.Click(form, "frmInvoiceEVRARANew_Activated");
            try
            {
                Enter_Bill(form, EvrLrNo);
                // A second activation must not add the line again or drop it.
                FormsDriver.Click(form, "frmInvoiceEVRARANew_Activated");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                int lines = 0;
                // Counts rows whose eleventh cell holds "I", the mark this check treats as an item
                // line. The count must be exactly 1.
                foreach (DataGridViewRow r in grid.Rows)
                    if (Convert.ToString(r.Cells[10].Value) == "I") lines++;
                Assert.True(lines == 1, lines + " lines " + FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Draralio_entry_refuses_a_line_without_item_and_a_bill_without_customer()
        {
            var form = Open_New();
            try
            {
                // Discards any text from activation so the next read holds only this step's
                // message.
                FormsDriver.Said();
                // No item has been selected, so the line is refused and ObjInvoice keeps no items.
                FormsDriver.Call(form, "SetAddItemNew");
                Assert.Contains("Please Enter Item", FormsDriver.Said());
                Assert.Equal(0, FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice").InvoiceItemDetail.Count);
                // No customer is set, so the customer id stays 0.
                FormsDriver.Call(form, "Set_DataObject");
                Assert.Contains("Please Select customer", FormsDriver.Said());
                Assert.Equal(0L, FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice").CustomerId__IM_CustId);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Draralio_entry_clears_the_metres_of_an_added_line()
        {
            var form = Open_New();
            try
            {
                FormsDriver.Said();
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)ItemId;
                item.SelText = "Draralio Item";
                // A metre line: a cut of 10 with 4 pieces at 25.
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "MTRS";
                FormsDriver.Get<TextBox>(form, "txtCut").Text = "10";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                FormsDriver.Call(form, "SetAddItemNew");
                string said = FormsDriver.Said();
                // The line is accepted without any message, before the cut box is checked.
                Assert.True(said == "", said);
                // The next line starts without the metres of this one.
                Assert.Equal("", FormsDriver.Get<TextBox>(form, "txtCut").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Draralio_list_sms_of_a_template_without_a_placeholder_writes_the_template()
        {
            var entry = Open_New();
            // The bill is saved first so that the list has a row to tick.
            var invoice = Enter_Bill(entry);
            invoice.SaveFlag = "New";
            invoice.WhereCondition = "";
            Program.ObjInvoiceDL.Save(invoice);
            entry.Close();
            FormsDriver.Said();
            // invNo names the CSV file the SMS send writes.
            long id = Convert.ToInt64(TestDb.Scalar("select IM_Id from invoice_master where IM_LRNo = @p0", LrNo));
            string invNo = Convert.ToString(TestDb.Scalar("select IM_InvNo from invoice_master where IM_Id = @p0", id));
            // The SMS read takes the bill's transport id and the customer's account numbers as numbers.
            TestDb.Exec("update invoice_master set IM_TransportId = 0 where IM_Id = @p0", id);
            // Zeros give the SMS read numeric values in these account columns.
            TestDb.Exec("update account_master set AM_MacId = 0, AM_RecId = 0, AM_UserId = 0 where AM_AccId = @p0", Customer);
            TestDb.Exec("update account_detail set AD_Mobile1 = '9872309001' where AD_AccId = @p0", Customer);
            // The same INI key as the other list test. Both are removed in finally.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "T");
            // SMS1 holds the template, which here has no placeholder.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SMS", "SMS1", "Draralio thank you");
            // The old sales account is kept so that finally can restore the global.
            long salesAcc = Program.oGlobal.SalesAcc;
            Program.oGlobal.SalesAcc = Sales;
            var list = new frmInvoiceDRARALIOList();
            list.Show();
            try
            {
                FormsDriver.Click(list, "frmInvoiceDRARALIOList_Activated");
                FormsDriver.Said();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Cells["IM_Id"].Value != null && r.Cells["IM_Id"].Value.ToString() == id.ToString()) r.Cells[0].Value = true;
                // A template with no placeholder is written as it stands.
                FormsDriver.Click(list, "btnSendSMS_Click");
                // The send reports exactly "Success......".
                Assert.Equal("Success......", FormsDriver.Said());
                bool written = false;
                string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMS");
                // Looks in the SMS folder under the app base directory for files ending in "_"
                // plus the invoice number. It expects one line made of the mobile number, a comma,
                // and the template.
                foreach (string file in System.IO.Directory.GetFiles(dir, "*_" + invNo + ".csv"))
                    foreach (string line in System.IO.File.ReadAllLines(file))
                        if (line == "9872309001,Draralio thank you") written = true;
                Assert.True(written);
            }
            finally
            {
                list.Close();
                Program.oGlobal.SalesAcc = salesAcc;
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SMS", "SMS1");
            }
        }

        [Fact]
        public void Draralio_list_shows_the_saved_invoice_and_the_entry_reopens_it()
        {
            var entry = Open_New();
            var invoice = Enter_Bill(entry);
            invoice.SaveFlag = "New";
            invoice.WhereCondition = "";
            Program.ObjInvoiceDL.Save(invoice);
            entry.Close();
            // The id is read back by LR number so the list row and the edit can be matched.
            long id = Convert.ToInt64(TestDb.Scalar("select IM_Id from invoice_master where IM_LRNo = @p0", LrNo));
            // A company without invoice types set up for the list hides that choice.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "T");
            // The list filters on the company's default sales account: this bill's.
            long salesAcc = Program.oGlobal.SalesAcc;
            Program.oGlobal.SalesAcc = Sales;
            var list = new frmInvoiceDRARALIOList();
            list.Show();
            FormsDriver.Click(list, "frmInvoiceDRARALIOList_Activated");
            try
            {
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The first fill, at activation, shows it (under Mono through 013's EndNewRowOnLayout).
                DataGridViewRow row = null;
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Cells["IM_Id"].Value != null && r.Cells["IM_Id"].Value.ToString() == id.ToString()) row = r;
                // On failure, reports grid rows against bound table rows so a fill that did not
                // reach the grid can be told apart.
                Assert.True(row != null, grid.Rows.Count + " rows for " + ((System.Data.DataTable)grid.DataSource).Rows.Count + " bills");
                // The list's amount column holds the same 100 that was saved.
                Assert.Equal(100.0, Convert.ToDouble(row.Cells["IM_BillAmt"].Value));
                said = FormsDriver.Said();
                Assert.True(said == "", said);
            }
            finally
            {
                list.Close();
                Program.oGlobal.SalesAcc = salesAcc;
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption");
            }
            // The list's Edit opens the entry this way on the chosen bill.
            var edit = new frmInvoiceDRARALIONew();
            // Edit mode with Flag "N" and GvId set to the bill, before Show and activation.
            edit.SaveFlag = "Edit";
            edit.Flag = "N";
            edit.GvId = id;
            edit.Show();
            FormsDriver.Click(edit, "frmInvoiceDRARALIONew_Activated");
            try
            {
                // Fills the controls explicitly after activation. Then the LR number and customer
                // name are compared with what Enter_Bill entered.
                edit.Fill_ControlsWithData(id);
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal(LrNo, FormsDriver.Get<TextBox>(edit, "txtLrNo").Text);
                Assert.Equal("Draralio Cust", FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstcustomerNew").SelText);
            }
            finally { edit.Close(); }
        }
    }
}
