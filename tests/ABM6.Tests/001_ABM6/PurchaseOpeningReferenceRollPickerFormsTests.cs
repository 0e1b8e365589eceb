/*
 * Drives four groups of purchase screens end to end against the test database, each seeded with
 * rows whose ids sit in the 830000 range. The constructor opens the company, saves the two expense
 * and TDS group ids held on the shared Program.oGlobal, runs Cleanup, and inserts the worker and
 * item that every test uses. Each test shows its form and pumps messages with
 * Application.DoEvents, then sets controls and runs handlers by name through FormsDriver. It
 * asserts on grid cells or on rows read back from the tables. The bill tests call Set_DataObject
 * and the PurchaseDL save themselves rather than going through the Save button. Dispose cleans up
 * again and puts back the Program state the tests changed.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Screens of Forms/InvoiceP no other test drives: the worker opening reference list (menu
    /// Opening Reference List) and the roll picker of the inventory purchase return
    /// (frmPurchasePendinRoll), and the MST jobwork purchase bill that the Jobwork Process2 List
    /// opens (frmJobworkPurchaseMSTNew). Worker / supplier 830001, item 830002, opening
    /// references 830010..., purchase 830020, jobwork entry 830030 of challan 830031; and the tax
    /// purchase bills and return nothing opens yet (ZALMEVEL, VAT, BELSAREX, VATMtrs, VAT return):
    /// purchase account 830040, tax accounts 830041 / 830042, tax and invoice type 830043.
    /// </summary>
    public class PurchaseOpeningReferenceRollPickerFormsTests : IDisposable
    {
        /// <summary>
        /// Each seeded row is keyed on one of these ids, so Cleanup can delete by id and leave all
        /// other data alone; the payment reference takes OpeningRef + 1.
        /// </summary>
        const long Worker = 830001, Item = 830002, OpeningRef = 830010, PurchaseId = 830020, JobId = 830030, ChallanId = 830031;
        const long JobAcc = 830003, TdsAcc = 830004, ExpGrp = 830005, TdsGrp = 830006;
        const long PurchaseAcc = 830040, Tax1 = 830041, Tax2 = 830042, TaxType = 830043;
        /// <summary>
        /// Program.oGlobal is shared by every test, and the MST test overwrites these two groups,
        /// so their values are kept here and written back in Dispose.
        /// </summary>
        readonly long oldExpGrp, oldTdsGrp;

        /// <summary>
        /// Runs once, before the first test of the class.
        /// </summary>
        static PurchaseOpeningReferenceRollPickerFormsTests() { MessageBoxes.CloseAll(); }

        public PurchaseOpeningReferenceRollPickerFormsTests()
        {
            FormsDriver.Open_Company();
            // These are read after Open_Company, so the values kept are those of the company the
            // tests run in.
            oldExpGrp = Program.oGlobal.GrpDirectExp;
            oldTdsGrp = Program.oGlobal.GrpTdsGroup;
            // Cleaning first removes rows left by a test that stopped halfway, so the inserts
            // below do not meet existing keys.
            Cleanup();
            // The worker is placed in the company's worker group, which is read from
            // Program.oGlobal and not fixed in the test.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_Opening, AM_Closing, AM_IsService, AM_DeleteFlag) values (@p0, 'PA12 Worker', 'A', @p1, 0, 0, 0, 0, 0, 0, 0, 'F')", Worker, Program.oGlobal.GrpWorker);
            // The city 'Surat' is what the opening-reference test expects in its City column.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_CtPerson1, AD_CtPerson2, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values (@p0, 'Surat', '', '', '', 'F', 'F', 'F', 'F', 'F')", Worker);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_DeleteFlag) values (@p0, 'PA12 Item', 'I', 'F')", Item);
        }

        public void Dispose()
        {
            // Cleaning again on the way out keeps the 83xxxx rows from reaching the next test
            // class.
            Cleanup();
            // (the bill's FormClosed leaves a fresh bill there)
            Program.frmZJobworkPurchaseNew = null;
            // Writes back the groups the MST test changed.
            Program.oGlobal.GrpDirectExp = oldExpGrp;
            Program.oGlobal.GrpTdsGroup = oldTdsGrp;
            // The purchase and purchase-return slots on Program are cleared, just as the jobwork
            // slot is above.
            Program.frmZPurchaseNew = null;
            Program.frmZPurchaseReturnNew = null;
        }

        void Cleanup()
        {
            TestDb.Exec("delete from reference where R_AccId = @p0", Worker);
            // This delete must come before the one on the next line, because its subquery finds
            // the lines through purchase_master rows that the next line removes.
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from vouchers where V_AccId = @p0", Worker);
            // Jobwork lines are deleted before their master, and the fixed-id purchase rows below
            // are deleted in the same child-then-master order.
            TestDb.Exec("delete from jobwork_transaction where IT_Id = @p0", JobId);
            TestDb.Exec("delete from jobwork_master where IM_Id = @p0", JobId);
            TestDb.Exec("delete from stock_master where S_Id = @p0", PurchaseId);
            TestDb.Exec("delete from purchase_transaction where IT_Id = @p0", PurchaseId);
            TestDb.Exec("delete from purchase_master where IM_Id = @p0", PurchaseId);
            // Details go before their masters; the list covers every account that any test inserts
            // except account 0, which is never removed.
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3, @p4, @p5)", Worker, JobAcc, TdsAcc, PurchaseAcc, Tax1, Tax2);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4, @p5)", Worker, JobAcc, TdsAcc, PurchaseAcc, Tax1, Tax2);
            // TaxType serves as the id in both the tax-type and the invoice-type table.
            TestDb.Exec("delete from z_taxtype where Z_Id = @p0", TaxType);
            TestDb.Exec("delete from z_invoicetype where Z_Id = @p0", TaxType);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
        }

        /// <summary>
        /// A worker's opening bill of 1000, of which 400 was paid, is listed with 600 pending when
        /// the worker is picked; the paid-bills filter drops it.
        /// </summary>
        [Fact]
        public void Worker_opening_bill_is_listed_with_its_pending_amount()
        {
            // An opening bill ('PO') of 1000, still uncleared, dated inside the period set below.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_AgentId, R_Amt, R_Type, R_No, R_Date, R_Year, R_Clear) values (@p0, @p1, 0, 1000, 'PO', 'WO-1', '2024-04-01', '2024-2025', 'F')", OpeningRef, Worker);
            // A 400 payment ('P') tied back to the bill through R_RefType 'PO' and R_RefId, so the
            // bill shows 1000 - 400 = 600 pending.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_AgentId, R_Amt, R_Type, R_RefType, R_RefId, R_Date, R_Year, R_Clear) values (@p0, @p1, 0, 400, 'P', 'PO', @p2, '2024-05-01', '2024-2025', 'F')", OpeningRef + 1, Worker, OpeningRef);
            var form = new frmWorkerOpeningReferenceList();
            try
            {
                form.Show();
                Application.DoEvents();
                // Runs the Activated handler, as the window would when it gets focus.
                FormsDriver.Click(form, "frmWorkerOpeningReferenceList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                // A date-wise period from 2024-04-01 to 2025-03-31 takes in both the bill date and
                // the payment date.
                period.Period = "DATEWISE";
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                var filter = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstFilter");
                filter.SelId = (int)Worker;
                filter.SelText = "PA12 Worker";
                // After the selection is set, its change handler is run by name, as a real pick of
                // the worker would trigger it.
                FormsDriver.Call(form, "alstFilter_SelIndexChanged");
                var dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Two grid rows are expected; what FormsDriver has captured is the failure text,
                // so any message the screen showed appears in the report.
                Assert.True(dg.Rows.Count == 2, FormsDriver.Said());
                Assert.Equal("WO-1|PA12 Worker|Surat", dg["R_No", 0].Value + "|" + dg["CustName", 0].Value + "|" + dg["City", 0].Value);
                Assert.Equal(600m, Convert.ToDecimal(dg["PendAmt", 0].Value));
                // Row 1 carries the 400 received against the bill.
                Assert.Equal(400m, Convert.ToDecimal(dg["RcvdAmt", 1].Value));
                // Switching the paid filter by its text cuts the grid to one row, which shows that
                // the 600-pending bill is not among the paid bills.
                FormsDriver.Get<ComboBox>(form, "cmbPaidType").Text = "Paid Bills";
                Assert.Equal(1, dg.Rows.Count);
                // Any message beginning "Err ~" would mean the screen hit an error while loading.
                Assert.DoesNotContain("Err ~", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>
        /// The inventory purchase return's roll picker lists the item's open purchase roll; Select
        /// All totals it and Ok hands it back as the return's line.
        /// </summary>
        [Fact]
        public void Open_purchase_roll_is_picked_for_the_return()
        {
            // The purchase bill that owns the roll, for the worker.
            TestDb.Exec("insert into purchase_master (IM_Id, IM_CustId, IM_InvoiceNo, IM_CustRefNo, IM_Date, IM_LRNo, IM_LRDate) values (@p0, @p1, 'PA12-P1', 'PA12-P1', '2024-06-01', '', '2024-06-01')", PurchaseId, Worker);
            // Its one line: colour 'Blue' in Desc1, 1 piece of 40 metres.
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Desc1, IT_Pcs, IT_Mtrs, IT_Rate, IT_InvQty, IT_StockQty) values (@p0, 1, @p1, 'Blue', 1, 40, 80, 40, 40)", PurchaseId, Item);
            TestDb.Exec("insert into stock_master (S_Id, S_SrNo, S_ItemId, S_AccId, S_VoucherType, S_RollNo, S_Qty, S_QtySign, S_Cleared, S_Date) values (@p0, 1, @p1, @p2, 'P', 'R830', 40, '+', 'F', '2024-06-01')", PurchaseId, Item, Worker);
            // As the return's roll button opens it for a new return.
            var form = new frmPurchasePendinRoll { ItemId = Item, ItemName = "PA12 Item", SaveFlag = "New" };
            try
            {
                form.Show();
                Application.DoEvents();
                var dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // Two rows: the roll and a second row, which holds the total after Select All.
                Assert.True(dg.Rows.Count == 2, FormsDriver.Said());
                // Column 19 holds the roll number.
                Assert.Equal("R830", Convert.ToString(dg[19, 0].Value));
                FormsDriver.Get<CheckBox>(form, "chkSelectAll").Checked = true;
                // Once the roll is ticked, column 21 of row 1 totals 40.
                Assert.Equal(40m, Convert.ToDecimal(dg[21, 1].Value));
                // Ok builds ObjlstInvoiceTran from the ticked rows; one roll gives exactly one
                // entry.
                FormsDriver.Click(form, "btnSave_Click");
                var roll = Assert.Single(form.ObjlstInvoiceTran);
                // The roll number comes back in Desc3, with the colour and line number of the
                // purchase line.
                Assert.Equal("R830|Blue|1", roll.Desc3__IT_Desc3 + "|" + roll.Desc1__IT_Desc1 + "|" + roll.SrNo__IT_SrNo);
                Assert.Equal(PurchaseId, roll.Id__IT_Id);
                // CancelFlag "N" means the picker was closed with Ok, not cancelled.
                Assert.Equal("N", form.CancelFlag);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>Gives every numeric column of the row the 0 the screens' saves leave.</summary>
        static void Zero_Numbers(string table, string key, long id)
        {
            // Builds a comma-joined SET list with one "col = ifnull(col, 0)" entry for each
            // numeric column of the table in the current schema; for example, a column IM_BillAmt
            // gives "IM_BillAmt = ifnull(IM_BillAmt, 0)".
            var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double','bigint')", table));
            // Only the null numbers of the one row are set to 0; values already stored are kept,
            // because ifnull returns them.
            TestDb.Exec("update " + table + " set " + cols + " where " + key + " = @p0", id);
        }

        /// <summary>
        /// The MST jobwork purchase bill, as the process 2 list's Invoice button opens it for a
        /// ticked challan, takes the worker and the job's line (5 pieces, 100) and saves the bill.
        /// </summary>
        [Fact]
        public void Mst_jobwork_purchase_saves_the_bill_of_the_challans_job()
        {
            // IM_RefId is the challan id passed to Fill_DirectData_FromJobworkNew below; the
            // invoice number JO-7 and bale B-7 are the values that fill the bill's boxes.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RefId, IM_Type, IM_InvNo, IM_InvoiceNo, IM_Suffix, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_BaleNo, IM_Remarks1) " +
                "values (@p0, @p1, 'J', 7, 'JO-7', 'P1', '2024-06-12', @p2, @p3, @p3, @p3, 'B-7', '')", JobId, ChallanId, Program.CurrentYear, Worker);
            // One line of 5 pieces at 20, for a subtotal of 5 × 20 = 100.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal, IT_StockQty, IT_Color, IT_Remark1) values (@p0, 1, @p1, 5, 20, 100, 5, 'F', '')", JobId, Item);
            // Columns left out of the inserts are null; zeroing them gives these rows the 0s that
            // saved rows have.
            Zero_Numbers("jobwork_master", "IM_Id", JobId);
            Zero_Numbers("jobwork_transaction", "IT_Id", JobId);
            Zero_Numbers("account_master", "AM_AccId", Worker);
            Zero_Numbers("account_detail", "AD_AccId", Worker);
            // the worker's agent (0), which its pick reads by name
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Its jobwork purchase account ('J' series) and TDS account, in groups of their own.
            Program.oGlobal.GrpDirectExp = ExpGrp;
            Program.oGlobal.GrpTdsGroup = TdsGrp;
            // Each account sits in the group that was just assigned, so the screen lists it under
            // that group.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PA12 Jobwork', 'A', @p2, 'F'), (@p1, 'PA12 TDS', 'A', @p3, 'F')", JobAcc, TdsAcc, ExpGrp, TdsGrp);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtPerson2) values (@p0, '', 'J'), (@p1, '', '')", JobAcc, TdsAcc);
            var form = new frmJobworkPurchaseMSTNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", Suffix = "P1" };
            try
            {
                form.Show();
                Application.DoEvents();
                // The Activated handler fills the pickers; the Pick calls that follow need its
                // lists to be loaded.
                FormsDriver.Click(form, "frmJobworkPurchaseMSTNew_Activated");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), JobAcc);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTDS"), TdsAcc);
                FormsDriver.Set(form, "blnGridChanged", false);
                // The challan id goes in as a string; the bill then records the job id 830030 as
                // its challan (see the check on IM_ChallanIds).
                form.Fill_DirectData_FromJobworkNew(ChallanId.ToString(), "");
                // The challan number, bale and total 100 come from the job's master and line.
                Assert.Equal("JO-7|B-7|100", FormsDriver.Get<TextBox>(form, "txtChallanNo").Text + "|" + FormsDriver.Get<TextBox>(form, "txtBaleNo").Text + "|" + FormsDriver.Get<TextBox>(form, "txtTotal").Text);
                foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                    FormsDriver.Get<DateTimePicker>(form, d).Value = new DateTime(2024, 6, 12);
                FormsDriver.Get<TextBox>(form, "txtInvNo").Text = "830";
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "PA12-M1";
                // Saved as btnSave_Click does once the licence check has passed.
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                // A new save uses no where condition; Edit saves set one.
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                // The year is set to the current year, the same year the job row was inserted
                // with.
                bill.Year__IM_Year = Program.CurrentYear;
                // Save_InJobworkForQuadalio returns the id of the new purchase bill, which is used
                // in the checks below.
                long id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save_InJobworkForQuadalio(bill);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && !said.Contains("Err ~"), said);
                // Amounts are stored to three decimals, so the bill total reads 100.000.
                Assert.Equal("PA12-M1|830030|" + JobAcc + "|100.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_ChallanIds, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
                Assert.Equal("5.000|20.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>
        /// Each tax purchase bill (and the VAT return) takes its header and 3 pieces at 40 through
        /// Add and is saved as its btnSave_Click does past the licence check.
        /// </summary>
        [Fact]
        public void Tax_purchase_bills_save_a_line_added_through_add()
        {
            // One id, TaxType, is both the tax type and its invoice type.
            TestDb.Exec("insert into z_taxtype (Z_Flag, Z_Id, Z_InvType, z_taxtype) values ('Y', @p0, @p0, 'VAT')", TaxType);
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (@p0, 'PA12 Local')", TaxType);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PA12 Purchase', 'A', @p1, 'F')", PurchaseAcc, Program.oGlobal.GrpPurchase);
            // The purchase account is linked to the test tax and invoice types at a 0 rate.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_TaxTypeId, AD_InvTypeId, AD_CtPerson1, AD_TaxPer) values (@p0, @p1, @p1, '', 0)", PurchaseAcc, TaxType);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'PA12 VAT', 'A', @p2, 'F'), (@p1, 'PA12 Add Tax', 'A', @p2, 'F')", Tax1, Tax2, Program.oGlobal.GrpDutiesTaxes);
            // Tax2 names Tax1 through AD_Tax1AccId; both are type 'I' at 0%, so the bill adds no
            // tax and comes to 3 × 40 = 120.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_TaxTypeId, AD_VatType, AD_TaxPer, AD_Tax1AccId) values (@p0, @p2, 'I', 0, 0), (@p1, 0, 'I', 0, @p0)", Tax1, Tax2, TaxType);
            Zero_Numbers("account_master", "AM_AccId", Worker);
            Zero_Numbers("account_detail", "AD_AccId", Worker);
            // Factories rather than instances, so each screen is built only when its turn in the
            // loop comes.
            var screens = new Func<Form>[] { () => new frmPurchaseNewZALMEVEL(), () => new frmPurchaseNewVAT(), () => new frmPurchaseNewBELSAREX(), () => new frmPurchaseVATMtrsNew(), () => new frmPurchaseReturnVATNew() };
            // Each screen saves under its own number (83001 to 83005), so the query at the end
            // finds only that screen's bill.
            int no = 83001;
            foreach (var make in screens)
            {
                var form = make();
                string name = form.GetType().Name;
                try
                {
                    form.Show();
                    Application.DoEvents();
                    // The Activated handler's name is built from the form's type name.
                    FormsDriver.Click(form, name + "_Activated");
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbtaxtype"), TaxType);
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbInvType"), TaxType);
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbsales"), PurchaseAcc);
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTax1"), Tax1);
                    FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbTax2"), Tax2);
                    var supp = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                    supp.SelId = (int)Worker;
                    supp.SelText = "PA12 Worker";
                    FormsDriver.Call(form, "alstCustomer_SelIndexChanged");
                    FormsDriver.Get<TextBox>(form, "txtInvNo").Text = no.ToString();
                    FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "PA12-" + no;
                    FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = new DateTime(2024, 6, 3);
                    // With PCS the rate applies to pieces: 3 × 40 = 120.
                    FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                    var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                    item.SelId = (int)Item;
                    item.SelText = "PA12 Item";
                    FormsDriver.Get<TextBox>(form, "txtPcs").Text = "3";
                    FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                    // Add moves the item, pieces and rate from the boxes into the line grid, which
                    // Set_DataObject reads.
                    FormsDriver.Click(form, "btnAdd_Click");
                    // Its Save button stops at the licence check (its codes end before today).
                    FormsDriver.Said();
                    FormsDriver.Get<Button>(form, "btnSave").PerformClick();
                    // The check passes only if the click produced a message containing "Licence";
                    // the screen name is the failure text.
                    Assert.True(FormsDriver.Said().Contains("Licence"), name);
                    FormsDriver.Call(form, "Set_DataObject");
                    var inv = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                    inv.SaveFlag = "New";
                    inv.WhereCondition = "";
                    var dl = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL");
                    // The VAT return saves through Save_PurchaseReturn together with the form's
                    // reference list; the purchase bills go through Save.
                    long id = form is frmPurchaseReturnVATNew
                        ? dl.Save_PurchaseReturn(inv, FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(form, "ObjreferenceMLst"))
                        : dl.Save(inv);
                    string said = FormsDriver.Said();
                    Assert.True(id > 0 && id != 9 && !said.Contains("Err ~"), name + ": " + said);
                    // Joins the bill to its line by worker, invoice number and item; the rounded
                    // values are 120 for the bill and 3 for the pieces.
                    Assert.Equal("PA12-" + no + "|120|3", Convert.ToString(TestDb.Scalar("select concat(M.IM_CustRefNo, '|', round(M.IM_BillAmt), '|', round(T.IT_Pcs)) from purchase_master M join purchase_transaction T on T.IT_Id = M.IM_Id where M.IM_CustId = @p0 and M.IM_InvNo = @p1 and T.IT_ItemId = @p2", Worker, no, Item)));
                }
                finally { if (!form.IsDisposed) form.Close(); }
                no++;
            }
        }
    }
}
