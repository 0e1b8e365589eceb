/*
 * Drives the agency bill entry and its list against the test database. The constructor clears
 * leftovers, notes the Invoice New menu row and the form name it holds, and inserts five accounts,
 * an item group and an item. Each test shows the entry, picks list selections by reflection with
 * Sel and adds lines with Add_Line. It then either saves through Set_DataObject and
 * Program.ObjInvoiceDL.Save_Agency or checks the grid. Dispose closes the agency forms, restores
 * the menu row, the entry globals and the INI setting, then deletes the rows through Forget.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The agency bill frmInvoiceAgencyNew (issue #20), which a company's Invoice New menu row may
    /// name: a line with its bale and chart no. is added, the bill saved through its Set_DataObject
    /// and InvoiceDL.Save_Agency (behind the licence check of btnSave_Click), found in the agency
    /// list, reopened and saved again in the entry, and deleted from the list; a second line with
    /// the same bale is refused when the company asks for it. Accounts 301001-301005, group
    /// 301006, item 301007, ref. nos AN14-*.
    /// </summary>
    public class AgencyInvoiceFormsTests : IDisposable
    {
        /// <summary>
        /// The five account ids are consecutive, so Forget can delete them with a single between
        /// range. Group and Item live in the items table.
        /// </summary>
        const long CustParty = 301001, Customer = 301002, SuppParty = 301003, Supplier = 301004, Agent = 301005, Group = 301006, Item = 301007;

        /// <summary>
        /// Runs once for the class, before any test constructs it.
        /// </summary>
        static AgencyInvoiceFormsTests() { MessageBoxes.CloseAll(); }

        // The entry's FormClosed leaves a fresh entry in Program.frmZInvoiceNew.
        readonly Form invoiceNew = Program.frmZInvoiceNew;
        /// <summary>
        /// The mnuInvoiceNew row of Program.dtMenu and its original M_Form value. The first test
        /// repoints the row and Dispose puts the value back.
        /// </summary>
        readonly DataRow menuRow;
        readonly string menuForm;

        public AgencyInvoiceFormsTests()
        {
            FormsDriver.Open_Company();
            // Rows from an interrupted run are removed before the same ids are inserted.
            Forget();
            menuRow = Program.dtMenu.Select("M_Name = 'mnuInvoiceNew'")[0];
            menuForm = Convert.ToString(menuRow["M_Form"]);
            // Each account's detail names Agent as AD_AgentId1 and has 30 credit days.
            foreach (long id in new[] { CustParty, Customer, SuppParty, Supplier, Agent })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 0, 0, 0, 0, 'F')", id, "AN14 Acc " + id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_PrintingAddress, AD_UserId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, AD_CreditLimit, AD_Discount, AD_Distance, AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_CommRate, AD_TDSPer, AD_TaxPer, AD_InvTypeId, AD_Tax1AccId, AD_TaxTypeId) " +
                    "values (@p0, 'Surat', 'Road', 'Ring Road', 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, @p1, 0, 30, 0, 0, 0, 0, 0, 0, 0, 0, 0)", id, Agent);
            }
            // An account with id 0 is added only when it is missing, and Forget leaves it in
            // place.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // The item sits under the group, which Prepare picks in cmbGroup.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_DeleteFlag) values (@p0, 'AN14 Group', 'G', 0, 'F'), (@p1, 'AN14 Item', 'I', @p0, 'F')", Group, Item);
        }

        public void Dispose()
        {
            // The forms are copied to a list first, because closing them changes
            // Application.OpenForms while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmInvoiceAgencyNew || f is frmInvoiceAgencyList).ToList())
                f.Close();
            // An agency entry left in the global by the menu test, or by a FormClosed, is disposed
            // before the captured entry is put back.
            if (Program.frmZInvoiceNew != invoiceNew && Program.frmZInvoiceNew is frmInvoiceAgencyNew)
                Program.frmZInvoiceNew.Dispose();
            Program.frmZInvoiceNew = invoiceNew;
            Program.frmZGInvoiceNew = null;
            menuRow["M_Form"] = menuForm;
            // Removes the duplicate-bale setting that the last test writes to the company INI.
            ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateBaleFlag");
            Forget();
        }

        static void Forget()
        {
            // Lines are found through their bills' AN14- ref. nos, so they are deleted before the
            // bills.
            TestDb.Exec("delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_CustRefNo like 'AN14-%')");
            TestDb.Exec("delete from invoice_master where IM_CustRefNo like 'AN14-%'");
            // The range CustParty to Agent covers all five accounts.
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
        }

        static void Sel(Form form, string name, long id)
        {
            // Reads the form's non-public instance field by name. GetField returns null for a
            // wrong name, and the next call then throws.
            object lst = form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            // SelId is set through ChangeType so the long id fits whatever numeric type the
            // property has. SelText is the name inserted for that id.
            lst.GetType().GetProperty("SelId").SetValue(lst, Convert.ChangeType(id, lst.GetType().GetProperty("SelId").PropertyType));
            lst.GetType().GetProperty("SelText").SetValue(lst, id == Item ? "AN14 Item" : "AN14 Acc " + id);
        }

        static frmInvoiceAgencyNew Prepare(frmInvoiceAgencyNew form)
        {
            form.Show();
            Application.DoEvents();
            // The Activated handler is run by name, then the test group is picked.
            FormsDriver.Click(form, "frmInvoiceAgencyNew_Activated");
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Group);
            return form;
        }

        /// <summary>Adds a line of 5 pcs at 100 with bale and chart no., as btnAdd does.</summary>
        static void Add_Line(frmInvoiceAgencyNew form, string bale)
        {
            Sel(form, "alstItem", Item);
            FormsDriver.Get<TextBox>(form, "txtQty").Text = "5";
            FormsDriver.Get<TextBox>(form, "txtRate").Text = "100";
            FormsDriver.Get<TextBox>(form, "txtBale").Text = bale;
            FormsDriver.Get<TextBox>(form, "txtChartNo").Text = "C3";
            FormsDriver.Click(form, "btnAdd_Click");
        }

        static int Item_Rows(frmInvoiceAgencyNew form)
        {
            // Counts only the rows whose column 10 is 'I', the item lines; other grid rows such as
            // the total row are not counted.
            return FormsDriver.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[10].Value) == "I");
        }

        [Fact]
        public void Agency_bill_from_its_menu_row_is_saved_listed_edited_and_deleted()
        {
            long id;
            // Points the menu row at the agency bill and clears the global, so the menu click
            // builds a new frmInvoiceAgencyNew there.
            menuRow["M_Form"] = "frmInvoiceAgencyNew";
            Program.frmZInvoiceNew = null;
            var mdi = new mdi1ABM6();
            try
            {
                mdi.Show();
                Application.DoEvents();
                FormsDriver.Said();
                FormsDriver.Click(mdi, "mnuInvoiceNew_Click");
                // A null here means the menu did not open the agency bill; the assertion shows any
                // message it raised.
                var form = Program.frmZInvoiceNew as frmInvoiceAgencyNew;
                Assert.True(form != null, FormsDriver.Said());
                Prepare(form);
                FormsDriver.Get<DateTimePicker>(form, "dtpInvoiceDate").Value = new DateTime(2024, 6, 14);
                FormsDriver.Get<DateTimePicker>(form, "dtpEntryDate").Value = new DateTime(2024, 6, 14);
                Sel(form, "alstCustParty", CustParty);
                Sel(form, "alstCustomer1", Customer);
                Sel(form, "alstSupplierParty", SuppParty);
                Sel(form, "alstSupplier1", Supplier);
                Sel(form, "alstAgent", Agent);
                FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = "AN14-1";
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "3011";
                FormsDriver.Get<TextBox>(form, "txtpymtdays").Text = "30";
                Add_Line(form, "B7");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The added line is grid row 1, with the bale in column 26 and the amount 5 × 100
                // = 500 in column 35.
                Assert.Equal("B7", Convert.ToString(grid[26, 1].Value));
                Assert.Equal(500.0, Convert.ToDouble(grid[35, 1].Value));

                // btnSave_Click past MyString.Validate_Date_License: the object, then the save it makes for a new bill.
                FormsDriver.Said();
                // Set_DataObject builds ObjInvoice from the controls, and its bill amount must be
                // the line's 500.
                FormsDriver.Call(form, "Set_DataObject");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(form, "ObjInvoice");
                Assert.Equal(500d, inv.BillAmt__IM_BillAmt);
                // A new bill is saved with SaveFlag 'New' and an empty where condition.
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                id = Program.ObjInvoiceDL.Save_Agency(inv);
                Assert.True(id > 9, FormsDriver.Said());
            }
            finally
            {
                // The MDI children are closed before the MDI form is disposed.
                foreach (Form f in mdi.MdiChildren) f.Close();
                mdi.Dispose();
            }
            // One line joined to the bill: ref. no, supplier, bale in IT_Desc4, chart no in
            // IT_Desc3 and the rounded 500.
            Assert.Equal("AN14-1|" + Supplier + "|B7|C3|500", Convert.ToString(TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SuppId, '|', IT_Desc4, '|', IT_Desc3, '|', round(IT_SubTotal)) from invoice_master join invoice_transaction on IT_Id = IM_Id where IM_Id = @p0", id)));

            var list = new frmInvoiceAgencyList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmInvoiceAgencyList_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // A date-wise period covering the whole financial year, so the bill is listed.
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Said();
                list.Fill_InviceGridView();
                var lg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                Assert.True(lg.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["IM_Id"].Value) == id.ToString()), lg.Rows.Count + " rows " + FormsDriver.Said());

                // Reopened in its own entry and saved again, as its btnSave_Click does for an edit.
                var edit = Prepare(new frmInvoiceAgencyNew { SaveFlag = "Edit" });
                try
                {
                    edit.Fill_ControlsWithData(id);
                    string said = FormsDriver.Said();
                    Assert.True(said == "", said);
                    Assert.Equal("AN14-1", FormsDriver.Get<TextBox>(edit, "txtCustRefNo").Text);
                    var eg = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                    Assert.Equal("B7", Convert.ToString(eg[26, 1].Value));
                    FormsDriver.Get<TextBox>(edit, "txtCustRefNo").Text = "AN14-2";
                    edit.Set_DataObject();
                    var inv = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(edit, "ObjInvoice");
                    inv.SaveFlag = "Edit";
                    // The edit saves with a where condition on the bill's own id.
                    inv.WhereCondition = "IM_Id=" + inv.Id__IM_Id;
                    Assert.True(Program.ObjInvoiceDL.Save_Agency(inv) > 0, FormsDriver.Said());
                }
                finally { edit.Close(); }
                // The new ref. no is stored and the bale kept, and the bill still has one line, so
                // the re-save added no second line.
                Assert.Equal("AN14-2|B7|1", Convert.ToString(TestDb.Scalar("select concat(IM_CustRefNo, '|', max(IT_Desc4), '|', count(*)) from invoice_master join invoice_transaction on IT_Id = IM_Id where IM_Id = @p0 group by IM_Id", id)));

                // GvId is set by name so the list's delete acts on this bill.
                FormsDriver.Set(list, "GvId", id);
                list.DELETE_Function();
                Assert.Contains("Record Deleted Successfully.", FormsDriver.Said());
                Assert.Null(TestDb.Scalar("select IM_Id from invoice_master where IM_Id = @p0", id));
            }
            finally { list.Close(); }
        }

        [Fact]
        public void A_total_row_in_the_deleted_rows_stays_while_the_current_cell_is_on_a_line()
        {
            var form = Prepare(new frmInvoiceAgencyNew());
            try
            {
                Add_Line(form, "B7");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // The current cell is put on the first visible cell of line row 1.
                grid.CurrentCell = grid.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                FormsDriver.Said();
                // The last row is the total row. The handler is asked to delete it, with Yes given
                // to any confirmation.
                var deleting = new DataGridViewRowCancelEventArgs(grid.Rows[grid.Rows.Count - 1]);
                MessageBoxes.Answer = DialogResult.Yes;
                try { FormsDriver.Call(form, "dataGridView1_UserDeletingRow", grid, deleting); }
                finally { MessageBoxes.Answer = DialogResult.None; }
                // Cancel is set, so the total row is kept.
                Assert.True(deleting.Cancel, FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// The agency bill the lists open, frmInvoiceAgencyFoldNew, keeps its entered line when it
        /// is activated again (a box or another window closes).
        /// </summary>
        [Fact]
        public void Fold_bill_keeps_its_line_when_activated_again()
        {
            var form = new frmInvoiceAgencyFoldNew();
            try
            {
                form.Show();
                Application.DoEvents();
                // Activated is run once to set the form up and again after the line is added, and
                // the line must survive the second run.
                FormsDriver.Click(form, "frmInvoiceAgencyFoldNew_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), Group);
                Sel(form, "alstItem", Item);
                FormsDriver.Get<TextBox>(form, "txtQty").Text = "5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "100";
                FormsDriver.Click(form, "btnAdd_Click");
                FormsDriver.Click(form, "frmInvoiceAgencyFoldNew_Activated");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Counts item lines by column 10, as Item_Rows does.
                int lines = grid.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[10].Value) == "I");
                Assert.True(lines == 1, lines + " lines " + FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        /// <summary>The agency bill itself keeps its line and reference no. likewise.</summary>
        [Fact]
        public void Agency_bill_keeps_its_line_when_activated_again()
        {
            var form = Prepare(new frmInvoiceAgencyNew());
            try
            {
                Add_Line(form, "B7");
                FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text = "AN14-3";
                // A second activation, run after a line and a ref. no have been entered.
                FormsDriver.Click(form, "frmInvoiceAgencyNew_Activated");
                Assert.True(Item_Rows(form) == 1, Item_Rows(form) + " lines " + FormsDriver.Said());
                Assert.Equal("AN14-3", FormsDriver.Get<TextBox>(form, "txtCustRefNo").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void A_second_line_with_the_same_bale_is_refused_when_the_company_asks()
        {
            // This company setting turns on the duplicate bale check, and Dispose deletes it
            // again.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateBaleFlag", "T");
            var form = Prepare(new frmInvoiceAgencyNew());
            try
            {
                Add_Line(form, "B7");
                // Messages from the first add are cleared so that only the second add's are
                // checked.
                FormsDriver.Said();
                Add_Line(form, "B7");
                Assert.Contains("BaleNo is Already Exits", FormsDriver.Said());
                Assert.Equal(1, Item_Rows(form));
            }
            finally { form.Close(); }
        }
    }
}
