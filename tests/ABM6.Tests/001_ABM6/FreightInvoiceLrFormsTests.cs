/*
 * Drives the freight invoice, LR, advance, payment, credit note and pending return screens against
 * the test database and checks the rows they write and the messages they raise. The constructor
 * opens the company through FormsDriver, runs Dispose first to clear rows an earlier run left
 * under the same fixed ids, switches the global branch and inserts the shared accounts, vehicle,
 * items, HSN and unit. Each test then seeds its own rows and shows a screen. It runs the screen's
 * handlers by name and sets its controls and list selections by reflection. Most tests save by
 * handing the data object that Set_DataObject builds to the data layer the screen holds. Dispose
 * runs after each test, deletes everything keyed to the fixed ids, and puts back the branch and
 * the menu screens saved at construction. Said_nothing after each step drains the queue of message
 * texts, so a message is blamed on the step that raised it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Transaction;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Screens of Forms/Transaction and Forms/Voucher no test drove before: the freight
    /// invoice of LRs (frmInvoiceEntryNew) with its list, the LR list (frmLREntryList) and the LR
    /// entry's order picker (frmLRPendingOrder), the third-party advance (frmAdvancePymtCALRIVIOOrder),
    /// the order's advance payment (frmADVPaymentBRIBERIONew), the journal's reference picker
    /// (frmPendingreference), the WELNEFEN credit note, the pending returns (frmPendingGR / PR) and
    /// the payment entries the agency and ITA lists reopen (frmPYMTAgencyNew, frmPaymentBRIBERIONew1).
    /// </summary>
    public class FreightInvoiceLrFormsTests : IDisposable
    {
        /// <summary>
        /// The fixed ids of every row the class inserts. Dispose deletes by these same values, so
        /// no test cleans up its own rows. The literal in Dispose's invoice subquery is Cust's
        /// value and must change with it.
        /// </summary>
        const long Branch = 760001, Cust = 760011, Exp = 760012, Order = 760021, LR = 760031, Item = 760041, Group = 760042, Hsn = 760051, Unit = 760061, Bill = 760071, Pump = 760013, Bank = 760014, Cash = 760015, Trailer = 760081, Return = 760091;
        /// <summary>
        /// The test's day. It goes into every date picker, every date column that Row fills and the
        /// reference rows, so each saved entry falls inside the period the lists are filtered on.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 3);
        /// <summary>
        /// The branch the company opened with. Dispose puts it back after the constructor switches
        /// oGlobal.BranchId to Branch.
        /// </summary>
        readonly long branchId;
        // Closing these screens puts fresh ones of theirs in the menu's place.
        static readonly string[] MenuScreens = { "frmZAdvancePaymentNew", "frmZCreditNoteNew", "frmZPaymentNew", "frmZPaymentList" };
        /// <summary>
        /// Each menu screen's instance as it stands when the test object is built, read from
        /// Program's static fields by name. GetField returns null for a name that is not a public
        /// field, and GetValue then throws. Dispose writes these instances back.
        /// </summary>
        readonly object[] menuScreens = MenuScreens.Select(n => typeof(ABM_6.Program).GetField(n).GetValue(null)).ToArray();

        /// <summary>
        /// Runs once, before the first instance of the class, closing message boxes left open.
        /// Open_Company closes them again and empties their texts for every test.
        /// </summary>
        static FreightInvoiceLrFormsTests() { MessageBoxes.CloseAll(); }

        public FreightInvoiceLrFormsTests()
        {
            // The company is opened fresh for each test. This also closes the connections of the
            // one opened before and empties the message queue.
            FormsDriver.Open_Company();
            branchId = ABM_6.Program.oGlobal.BranchId;
            // Dispose runs before any insert, so rows a failed earlier run left under these ids
            // are removed and the inserts below hit no duplicate keys. branchId is already saved
            // at this point, so Dispose's restore leaves the branch as it is. Dispose also brings
            // unit 0 back if it is missing.
            Dispose();
            // Set after Dispose, which writes back the saved branch. In the reverse order the
            // company's own branch would stay in force.
            ABM_6.Program.oGlobal.BranchId = Branch;
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (@p0, 'S12 Branch')", Branch);
            // Each account is filed under the group oGlobal holds for its role: customer, direct
            // expense, petrol pump, bank or cash. The group is read from oGlobal rather than
            // fixed.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S12 Customer', 'A', @p1, 'F')", Cust, ABM_6.Program.oGlobal.GrpCustomer);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S12 Expense', 'A', @p1, 'F')", Exp, ABM_6.Program.oGlobal.GrpDirectExp);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S12 Pump', 'A', @p1, 'F')", Pump, ABM_6.Program.oGlobal.GrpPetrolPump);
            // Bank and cash go in one two-row insert, with their parameters paired as @p0 with @p1
            // and @p2 with @p3.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S12 Bank', 'A', @p1, 'F'), (@p2, 'S12 Cash', 'A', @p3, 'F')", Bank, ABM_6.Program.oGlobal.GrpBank, Cash, ABM_6.Program.oGlobal.GrpCash);
            // The four accounts other than the customer each get a bare detail row whose party id
            // is the account itself. The customer's detail row is built by Row below.
            foreach (long a in new[] { Exp, Pump, Bank, Cash })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PartyId) values (@p0, 'Surat', @p0)", a);
            // Agent, owner and driver of the vehicle all point to the expense account, which
            // exists by the time this runs.
            TestDb.Exec("insert into vehicle (V_Id, V_No, V_AgentId, V_OwnerId, V_DriverId, V_DeleteFlag) values (@p0, 'GJ05 S12', @p1, @p1, @p1, 'F')", Trailer, Exp);
            // Row first sets every numeric column of the new detail row to 0 and every date to
            // Day. This line then sets the customer's city, state code 24, party id and the five
            // flags, all 'F'.
            Row("account_detail", "AD_AccId", Cust, "AD_City = 'Surat', AD_GStateCode = '24', AD_PartyId = @p0, AD_CtChk1 = 'F', AD_CtChk2 = 'F', AD_CtChk3 = 'F', AD_CtChk4 = 'F', AD_CtChk5 = 'F'");
            // The freight item is filed under Group, which is itself an items row, inserted on the
            // next line.
            Row("items", "IM_ItemId", Item, "IM_ItemName = 'S12 Freight', IM_GrpNo = @p1", Group);
            Row("items", "IM_ItemId", Group, "IM_ItemName = 'S12 Services'");
            // The HSN and unit here are the ones the LR's line refers to through IT_HSNId and
            // IT_UnitId.
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '9965')", Hsn);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (@p0, 'S12')", Unit);
        }

        /// <summary>
        /// Each delete is keyed by the fixed ids, so it does nothing where the row is absent. This
        /// lets it run both before the constructor's inserts and after each test.
        /// </summary>
        public void Dispose()
        {
            // The blank unit 0 that a new company has (Crete.txt), taken away above, comes back for the other classes.
            TestDb.Exec("insert into unit_master (UM_Id, UM_MacId, UM_RecId, UM_UserId, UM_UnitCode, UM_Unit, UM_Remarks) select 0, 0, 0, 1, '', '-', '' from dual where not exists (select 1 from unit_master where UM_Id = 0)");
            // The advance vouchers are found through vouchers_advance, so that table must still
            // hold them when this delete runs. Only then does its own delete follow.
            TestDb.Exec("delete from vouchers where V_Id in (select V_Id from vouchers_advance where V_AccId = @p0)", Pump);
            TestDb.Exec("delete from vouchers_advance where V_AccId = @p0", Pump);
            // Every voucher with a line on our accounts, its tax lines too.
            TestDb.Exec("delete from vouchers where V_Id in (select V_Id from (select V_Id from vouchers where V_AccId in (@p0, @p1, @p2, @p3, @p4)) v)", Pump, Exp, Cust, Bank, Cash);
            TestDb.Exec("delete from vehicle where V_Id = @p0", Trailer);
            // The journal and credit note tests leave their references on the customer. The
            // pending return test's row is removed by its R_Id, Return.
            TestDb.Exec("delete from reference where R_AccId = @p0", Cust);
            TestDb.Exec("delete from reference_transaction where R_Id = @p0", Return);
            // The freight test's invoice gets an id from the database, so it is found by its
            // customer. The value is written into the text because this subquery is spliced into
            // three statements that pass no parameters.
            const string inv = "(select IM_Id from invoice_master where IM_CustId = 760011)";
            // The invoice's vouchers, references and lines are deleted before invoice_master
            // itself, since the subquery reads invoice_master to find them.
            TestDb.Exec("delete from vouchers where V_Id in " + inv);
            TestDb.Exec("delete from reference where R_Id in " + inv);
            TestDb.Exec("delete from invoice_transaction where IT_Id in " + inv);
            TestDb.Exec("delete from invoice_master where IM_CustId = @p0", Cust);
            // The return row of the purchase-return case of the pending return theory. The
            // sales-return case's row sits in invoice_master and went with the customer's invoices
            // above.
            TestDb.Exec("delete from purchase_master where IM_Id = @p0", Return);
            // The bill line the LR list test inserts to mark the LR as billed.
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", Bill);
            // The LR's line goes before its master, then the order the LR belongs to.
            TestDb.Exec("delete from challan_transaction where IT_Id = @p0", LR);
            TestDb.Exec("delete from challan_master where IM_Id = @p0", LR);
            TestDb.Exec("delete from order_master where IM_Id = @p0", Order);
            TestDb.Exec("delete from branch_master where BM_AccId = @p0", Branch);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3, @p4)", Cust, Exp, Pump, Bank, Cash);
            // The order's bank advance row and the payment vouchers the order advance test saves
            // against the order.
            TestDb.Exec("delete from reference_details where RD_Id = @p0", Order);
            TestDb.Exec("delete from vouchers where V_OrderId = @p0", Order);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3, @p4)", Cust, Exp, Pump, Bank, Cash);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Item, Group);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
            ABM_6.Program.oGlobal.BranchId = branchId;
            // Writes each menu field of Program back to the instance read at construction.
            for (int i = 0; i < MenuScreens.Length; i++)
                typeof(ABM_6.Program).GetField(MenuScreens[i]).SetValue(null, menuScreens[i]);
        }

        /// <summary>A row with its numbers 0 and its dates the test's day (the readers parse
        /// them unchecked), then the given values (@p0 is the id).</summary>
        static void Row(string table, string key, long id, string sets, params object[] values)
        {
            // Only the key is inserted first. The next two updates fill the rest, so this works on
            // any table with a numeric key.
            TestDb.Exec("insert into " + table + " (" + key + ") values (@p0)", id);
            // Builds a SET list from information_schema covering every numeric or date column of
            // the table except the key. A column whose type contains "date" gets " = @p1", any
            // other gets " = 0". For example, a table keyed on IM_Id with IM_BillAmt decimal and
            // IM_Date date gives "IM_BillAmt = 0,IM_Date = @p1". In this query @p0 is the table
            // name and @p1 the key.
            string fill = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, if(data_type like '%date%', ' = @p1', ' = 0'))) from information_schema.columns " +
                "where table_schema = database() and table_name = @p0 and column_name <> @p1 and data_type in ('decimal', 'int', 'bigint', 'tinyint', 'double', 'float', 'smallint', 'datetime', 'date')", table, key));
            // The fill runs with @p0 the id and @p1 Day, so every date column takes the test's
            // day.
            TestDb.Exec("update " + table + " set " + fill + " where " + key + " = @p0", id, Day);
            // The caller's sets run last, seeing the id as @p0 and their own values from @p1 on.
            // They override the zeros just written; for example, IM_Pcs = 10 replaces the 0.
            TestDb.Exec("update " + table + " set " + sets + " where " + key + " = @p0", new object[] { id }.Concat(values).ToArray());
        }

        /// <summary>LR 760031 of order 760021 for the customer: 10 packages, 250 freight.</summary>
        static void Make_LR()
        {
            // The order names the customer in all three party fields and Branch as its sales
            // account, in the current year. IM_Note2 carries the same rate type text as the LR
            // line's IT_RateType.
            Row("order_master", "IM_Id", Order, "IM_CustId = @p1, IM_Cust2Id = @p1, IM_HasteId = @p1, IM_SalesAccId = @p2, IM_Year = @p3, IM_InvoiceNo = 'S12-O1', IM_Prefix = 'O', IM_Suffix = '', IM_From = 'Surat', IM_To = 'Pune', IM_Note2 = 'Rate * Packgaes', IM_Pcs = 10, IM_BillAmt = 250", Cust, Branch, ABM_6.Program.CurrentYear);
            // The LR is tied to the order by IM_OrderId and starts uncleared, the state the
            // freight invoice test checks against after saving. The parameters are @p1 Order, @p2
            // Cust, @p3 CurrentYear and @p4 Branch.
            Row("challan_master", "IM_Id", LR, "IM_OrderId = @p1, IM_CustId = @p2, IM_Cust2Id = @p2, IM_HasteId = @p2, IM_SalesAccId = @p4, IM_InvoiceNo = 'S12-LR1', IM_StrInvNo = 'S12-LR1', IM_From = 'Surat', IM_To = 'Pune', IM_Cleared = 'F', IM_Year = @p3, IM_Prefix = 'LR', IM_Suffix = ''",
                Order, Cust, ABM_6.Program.CurrentYear, Branch);
            // Ten pieces at rate 25 give IT_Total1 of 250, the bill amount the invoice test
            // expects. @p4 is the order id.
            Row("challan_transaction", "IT_Id", LR, "IT_OrderId = @p4, IT_ItemId = @p1, IT_HSNId = @p2, IT_UnitId = @p3, IT_Pcs = 10, IT_Rate = 25, IT_Total1 = 250, IT_RateType = 'Rate * Packgaes', IT_Extra1 = '', IT_Desc3 = ''", Item, Hsn, Unit, Order);
        }

        static void Sel(Form form, string name, long id, string text)
        {
            // The list control is reached as a plain object, so its SelId and SelText are set by
            // reflection whatever its type.
            object list = FormsDriver.Get<object>(form, name);
            // The long id is converted to SelId's own property type. Convert.ChangeType throws
            // OverflowException if the id does not fit that type.
            list.GetType().GetProperty("SelId").SetValue(list, Convert.ChangeType(id, list.GetType().GetProperty("SelId").PropertyType));
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        static void Said_nothing()
        {
            string said = FormsDriver.Said();
            // The drained text is the assertion's message, so a failure shows what the screen
            // said.
            Assert.True(said == "", said);
        }

        [Fact]
        public void Freight_invoice_bills_the_LR_picked_clears_it_and_is_listed_reopened_and_deleted()
        {
            Make_LR();
            var f = new frmInvoiceEntryNew();
            long id;
            try
            {
                // The form is shown and its messages pumped so its handle and controls exist. Its
                // Activated handler is then run by name with the form and empty event args.
                f.Show();
                Application.DoEvents();
                FormsDriver.Click(f, "frmInvoiceEntryNew_Activated");
                Said_nothing();
                // The sales combo is set by value to the branch id.
                FormsDriver.Get<ComboBox>(f, "cmbSales").SelectedValue = Branch;
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                FormsDriver.Get<DateTimePicker>(f, "dtpChallanDate").Value = Day;
                // The invoice number that the reopened screen must show again after the customer's
                // name.
                FormsDriver.Get<TextBox>(f, "txtInvNo").Text = "7601";
                Sel(f, "alstcustomerNew", Cust, "S12 Customer");
                Sel(f, "alstHSNCode", Hsn, "9965");
                // Its reopening reads the two expense parties by an inner join: both are named.
                Sel(f, "alstExpesne1", Exp, "S12 Expense");
                Sel(f, "alstExpesne2", Exp, "S12 Expense");
                // What the LR picker hands back on OK.
                FormsDriver.Set(f, "SelectedOrderIds", LR.ToString());
                // Loads the lines of the LRs in the given comma-free id string into the screen,
                // the same ids just set as SelectedOrderIds.
                f.SetAddItemNew(LR.ToString());
                Said_nothing();
                // The test expects Set_DataObject to return false once the invoice object is
                // built; the messages are the failure text.
                Assert.False((bool)FormsDriver.Call(f, "Set_DataObject"), FormsDriver.Said());
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(f, "ObjInvoice");
                // The order's heading line, then the LR's own line.
                Assert.Equal(new[] { 0L, LR }, inv.InvoiceItemDetail.Select(t => t.ChallanId__IT_ChallanId));
                // 250 is the LR line's IT_Total1, carried into the bill amount.
                Assert.Equal(250d, inv.BillAmt__IM_BillAmt);
                // A new entry with no where condition is saved through Program's invoice data
                // layer, which returns the new invoice's id.
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                id = ABM_6.Program.ObjInvoiceDL.Save_LR(inv);
                Said_nothing();
            }
            finally { f.Close(); }
            // Saving the invoice marks its LR cleared.
            Assert.Equal("T", TestDb.Scalar("select IM_Cleared from challan_master where IM_Id = @p0", LR));
            var list = new frmInvoiceEntryList();
            try
            {
                list.Show();
                Application.DoEvents();
                // The period covers the whole financial year Day falls in.
                FormsDriver.Get<DateTimePicker>(list, "dtpFrom").Value = new DateTime(2024, 4, 1);
                FormsDriver.Get<DateTimePicker>(list, "dtpTo").Value = new DateTime(2025, 3, 31);
                list.FillGV();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails if the saved invoice is missing from the list or listed twice.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["IM_Id"].Value) == id);
                Assert.Equal(250d, Convert.ToDouble(row.Cells["BillAmt"].Value));
                // Reopened as the list's Edit does, after the activation that lays out its grid.
                var edit = new frmInvoiceEntryNew { SaveFlag = "Edit", GvId = id };
                try
                {
                    edit.Show();
                    Application.DoEvents();
                    FormsDriver.Click(edit, "frmInvoiceEntryNew_Activated");
                    // Its lines are read joined to items, HSN and units: a freight line has item 0, which
                    // a company's patch 80 makes (Crete.txt too); the order's heading line has HSN and
                    // unit 0 as well, which no company has but another class's placeholder unit.
                    TestDb.Exec("delete from unit_master where UM_Id = 0");
                    edit.Fill_ControlsWithData(id);
                    Said_nothing();
                    var lines = FormsDriver.Get<DataGridView>(edit, "dataGridView1").Rows.Cast<DataGridViewRow>();
                    // The test reads cell 6 as the line's unit id and cell 35 as its amount. At
                    // least one reopened line must carry both the S12 unit and 250.
                    Assert.Contains(lines, r => Convert.ToString(r.Cells[6].Value) == Unit.ToString() && Convert.ToDouble(r.Cells[35].Value) == 250d);
                    object party = FormsDriver.Get<object>(edit, "alstcustomerNew");
                    // The party name and invoice number are joined, so one assertion reports both.
                    Assert.Equal("S12 Customer 7601", party.GetType().GetProperty("SelText").GetValue(party) + " " + FormsDriver.Get<TextBox>(edit, "txtInvNo").Text);
                }
                finally { edit.Close(); }
                // Deletes the invoice by id. The confirmation it says is drained without being
                // checked.
                list.DELETE_Function(id);
                FormsDriver.Said();
            }
            finally { list.Close(); }
            // The invoice is gone and its LR is uncleared again.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", id)));
            Assert.Equal("F", TestDb.Scalar("select IM_Cleared from challan_master where IM_Id = @p0", LR));
        }

        [Fact]
        public void Freight_invoice_keeps_its_unsaved_lines_when_activated_again()
        {
            Make_LR();
            var f = new frmInvoiceEntryNew();
            try
            {
                f.Show();
                Application.DoEvents();
                // The first activation lays out the screen before the LR's lines are added.
                FormsDriver.Click(f, "frmInvoiceEntryNew_Activated");
                f.SetAddItemNew(LR.ToString());
                // The user comes back from another window before saving.
                FormsDriver.Click(f, "frmInvoiceEntryNew_Activated");
                Said_nothing();
                // The test reads cell 2 as the line's LR id. The line must survive the second
                // activation.
                Assert.Contains(FormsDriver.Get<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[2].Value) == LR.ToString());
            }
            finally { f.Close(); }
        }

        [Fact]
        public void LR_order_picker_offers_unused_orders_and_the_LR_list_keeps_a_billed_LR_and_deletes_it_unbilled()
        {
            Make_LR();
            // The LR's line is on the order: only the LR being edited is offered it.
            var picker = new frmLRPendingOrder { CustId = Cust, CustName = "S12 Customer", EditOrderId = Order };
            try
            {
                picker.Show();
                Application.DoEvents();
                var gv = FormsDriver.Get<DataGridView>(picker, "dataGridView1");
                // DataGridView takes only a visible cell as its current cell, so the first visible
                // cell of the order's row is used.
                gv.CurrentCell = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["IM_Id"].Value) == Order).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                FormsDriver.Click(picker, "btnOk_Click");
                // OK hands back the picked order's id and number.
                Assert.Equal(Order + " S12-O1", picker.SelectedOrderId + " " + picker.SelectedOrderNo);
                // With no order under edit, the order the LR already uses is no longer offered.
                picker.EditOrderId = 0;
                picker.FillGV();
                Assert.DoesNotContain(gv.Rows.Cast<DataGridViewRow>(), r => Convert.ToInt64(r.Cells["IM_Id"].Value) == Order);
                Said_nothing();
            }
            finally { picker.Close(); }

            var list = new frmLREntryList();
            try
            {
                list.Show();
                Application.DoEvents();
                // Opens with its period boxes, which its activation sets.
                FormsDriver.Click(list, "frmLREntryList_Activated");
                Said_nothing();
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                // Limits the list to the customer's LRs.
                Sel(list, "alstBillTo", Cust, "S12 Customer");
                list.Fill_InviceGridView();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The id is compared as text, which works whatever type the cell holds.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == LR.ToString());
                // Column 0 is the tick box the list's buttons act on.
                gv[0, row.Index].Value = true;
                gv.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Reopened as the list's Edit does, after the activation that lays out its grid.
                var edit = new frmLREntryNew { SaveFlag = "Edit", Flag = "N", GvId = LR };
                try
                {
                    edit.Show();
                    Application.DoEvents();
                    FormsDriver.Click(edit, "frmLREntryNew_Activated");
                    // Fills the LR screen from the database by the LR's id.
                    edit.Fill_ControlsWithData(LR);
                    Said_nothing();
                    Assert.Equal("Surat Pune", FormsDriver.Get<TextBox>(edit, "txtFromStation").Text + " " + FormsDriver.Get<TextBox>(edit, "txtToStation").Text);
                }
                finally { edit.Close(); }
                // Billed on a freight invoice, the LR is kept.
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_ChallanId) values (@p0, @p1)", Bill, LR);
                // Delete refuses an LR that a freight invoice line refers to.
                FormsDriver.Click(list, "btnDelete_Click");
                Assert.Contains("Can Not Be Edited", FormsDriver.Said());
                // With the bill line gone, the LR is deleted through DELETE_Function, which reads
                // the id from GvId.
                TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", Bill);
                FormsDriver.Set(list, "GvId", LR);
                list.DELETE_Function();
                FormsDriver.Said();
            }
            finally { list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from challan_master where IM_Id = @p0", LR)));
        }

        [Fact]
        public void LR_list_sms_writes_a_line_for_the_ticked_LR_to_its_customers_mobile()
        {
            Make_LR();
            // The SMS file's name ends in the LR's IM_InvNo, so the pattern below finds the files
            // this test makes. IM_BillAmt gives the amount the template shows.
            TestDb.Exec("update challan_master set IM_InvNo = 7631, IM_BillAmt = 250 where IM_Id = @p0", LR);
            TestDb.Exec("update account_detail set AD_Mobile1 = '9876076001' where AD_AccId = @p0", Cust);
            // The SMS1 template in the company's ini, with the @Invno and @invamt placeholders.
            // The finally block removes it even when the test fails.
            ClassLibrary1.INIAccess.INIWrite(ABM_6.Program.oGlobal.CompanyIni, "SMS", "SMS1", "LR @Invno of @invamt is due");
            // Earlier files for this LR are deleted first, so the assertion reads only what this
            // run writes.
            string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMS");
            if (System.IO.Directory.Exists(dir))
                foreach (string f in System.IO.Directory.GetFiles(dir, ABM_6.Program.CmpCode + "_*_7631.csv")) System.IO.File.Delete(f);
            var list = new frmLREntryList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmLREntryList_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                Sel(list, "alstBillTo", Cust, "S12 Customer");
                list.Fill_InviceGridView();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                gv[0, gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == LR.ToString()).Index].Value = true;
                FormsDriver.Click(list, "btnSendSMS_Click");
                // The whole drained text must be the single success message.
                Assert.Equal("Success......", FormsDriver.Said());
                // Each value goes in with a space after it, before the template's own space.
                Assert.Contains(System.IO.Directory.GetFiles(dir, ABM_6.Program.CmpCode + "_*_7631.csv").SelectMany(System.IO.File.ReadAllLines), l => System.Text.RegularExpressions.Regex.Replace(l, " +", " ") == "9876076001,LR S12-LR1 of 250 is due");
            }
            finally
            {
                ClassLibrary1.INIAccess.INIDelete(ABM_6.Program.oGlobal.CompanyIni, "SMS", "SMS1");
                list.Close();
            }
        }

        [Fact]
        public void Third_party_advance_is_saved_listed_on_its_screen_reopened_and_deleted_with_its_postings()
        {
            var f = new frmAdvancePymtCALRIVIOOrder();
            try
            {
                f.Show();
                Application.DoEvents();
                FormsDriver.Click(f, "frmAdvancePymtCALRIVIOOrder_Activated");
                Said_nothing();
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                // The pump, the party and the vehicle are picked on the screen's lists, and 60 is
                // the amount.
                Sel(f, "alstPetrolPump", Pump, "S12 Pump");
                Sel(f, "alstPartyName", Exp, "S12 Expense");
                Sel(f, "alstvehicleNo", Trailer, "GJ05 S12");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "60";
                // Saved as the save button does once the licence check has passed.
                FormsDriver.Call(f, "Set_DataObject");
                // The voucher is cast to LorraTor.AmiData to reach its SaveFlag.
                var v = FormsDriver.Get<ABM6_Voucher.vouchersAdvance>(f, "ObjAvouchers");
                ((LorraTor.AmiData)v).SaveFlag = "New";
                // Saved through the screen's own advance data layer, which returns the voucher's
                // id.
                long id = FormsDriver.Get<ABM6_Voucher.DataLayer.AdvanceVoucherDL>(f, "objAVoucherDL").Save_TAdvance(v);
                Said_nothing();
                // The pump is credited and the party debited.
                Assert.Equal("760013 C 60.000,760012 D 60.000", TestDb.Scalar("select group_concat(concat_ws(' ', V_AccId, V_Sign, V_Amt) order by V_Sign) from vouchers where V_Id = @p0 and V_AccId in (@p1, @p2)", id, Pump, Exp));
                // After clearing, the screen's grid lists the saved advance, which the next lines
                // find by its V_Id.
                FormsDriver.Call(f, "Clear_Controls");
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                // The grid's blank new row is skipped, since it holds no V_Id.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
                gv.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Edit loads the current row back into the controls.
                FormsDriver.Click(f, "btnEdit_Click");
                Said_nothing();
                Assert.Equal(60d, Convert.ToDouble(FormsDriver.Get<TextBox>(f, "txtAmt").Text));
                FormsDriver.Call(f, "Delete_Function");
                FormsDriver.Said();
                // The counts from both tables are added, so zero means the advance and its
                // postings are both gone.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers_advance where V_Id = @p0", id)) + Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Order_advance_payment_pays_the_orders_bank_advance_to_the_supplier_and_reopens_by_the_order()
        {
            // The order's bank advance, which the order screens record before they save this voucher.
            Row("reference_details", "RD_Id", Order, "RD_RefType = 'B', RD_Type = 'ORD', RD_Amt = 90");
            // ReceiptId and OrderId are both the order whose bank advance is paid.
            var f = new frmADVPaymentBRIBERIONew { SaveFlag = "New", ReceiptId = Order, OrderId = Order };
            try
            {
                // Loaded and saved as the order screens do, without being shown.
                f.ObjReceipt.SupplierAccountId = Exp;
                f.ObjReceipt.SupplierAccountName = "S12 Expense";
                ((ABM6_Voucher.Voucher)f.ObjReceipt).VoucherDate__V_Date = Day;
                // The Load handler is called directly, since the form is never shown.
                f.frmADVPaymentBRIBERIONew_Load(f, EventArgs.Empty);
                Said_nothing();
                // 90 is the RD_Amt of the order's bank advance row.
                Assert.Equal(90d, Convert.ToDouble(FormsDriver.Get<TextBox>(f, "txtBankAmt").Text));
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbCash"), Cash);
                f.Set_DataObject();
                // The fields are read by name in the order SaveBRIBERIO takes them and cast to its
                // parameter types below.
                object[] args = new[] { "ObjReceipt", "SaveFlag", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceCLst", "ObjreferenceGRLst" }.Select(n => FormsDriver.Get<object>(f, n)).ToArray();
                FormsDriver.Get<ABM6_Voucher.DataLayer.PYMTAgencyDL>(f, "ObjPYMTAgencyDL").SaveBRIBERIO((ABM6_Voucher.Payment)args[0], (string)args[1], (System.Collections.Generic.List<ABM6_reference.referenceM>)args[2],
                    (System.Collections.Generic.List<ABM6_reference.referenceD>)args[3], (System.Collections.Generic.List<ABM6_reference.referenceD>)args[4], (System.Collections.Generic.List<ABM6_reference.referenceD>)args[5]);
                Said_nothing();
                // Ordered by account: the supplier 760012 is debited 90 and the bank 760014
                // credited 90. Zero-amount lines are left out.
                Assert.Equal("760012 D 90.000,760014 C 90.000", TestDb.Scalar("select group_concat(concat_ws(' ', V_AccId, V_Sign, V_Amt) order by V_AccId) from vouchers where V_OrderId = @p0 and V_EntryType = 'PYMT' and V_Amt <> 0", Order));
            }
            finally { f.Dispose(); }
            // The edit screen is given only the order id and must find the saved payment by it.
            var e = new frmADVPaymentBRIBERIONew { SaveFlag = "Edit", OrderId = Order };
            try
            {
                e.frmADVPaymentBRIBERIONew_Load(e, EventArgs.Empty);
                Said_nothing();
                // The bank amount and the supplier's name are joined, so one assertion reports
                // both.
                Assert.Equal("90 S12 Expense", Convert.ToDouble(FormsDriver.Get<TextBox>(e, "txtBankAmt").Text) + " " + FormsDriver.Get<object>(e, "alstSupp").GetType().GetProperty("SelText").GetValue(FormsDriver.Get<object>(e, "alstSupp")));
            }
            finally { e.Dispose(); }
        }

        [Fact]
        public void Journal_reference_picker_settles_the_credit_against_the_customers_pending_bill()
        {
            // A pending bill of 100 debited to the customer, the only open reference the picker
            // should offer.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, 'I', 'S12-B1', @p1, @p2, 0, 0, 100, 'D', 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, Day, Cust);
            // A journal line crediting the customer 40, as frmJournalZENVATECNew hands it over.
            var f = new frmPendingreference { CustId = Cust, CustName = "S12 Customer", Amount = 40, Sign = "C", RecordNo = 1, SaveFlag = "New" };
            try
            {
                f.Show();
                Application.DoEvents();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                // The test reads cell 2 as the reference's R_Id.
                int row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString()).Index;
                // A click in column 1 of the bill's row picks it.
                FormsDriver.Call(f, "dataGridView1_CellClick", gv, new DataGridViewCellEventArgs(1, row));
                Said_nothing();
                FormsDriver.Click(f, "btnOk_Click");
                Said_nothing();
                // Single fails unless exactly one reference was picked.
                var r0 = f.TempLstreferenceM.Single();
                // Of the bill's 100, only the journal's 40 is adjusted. The sign is the char 'D'
                // of the bill, and the screen's AdjustAmt is 40 too.
                Assert.Equal(new object[] { Bill, 40d, 'D', 40d }, new object[] { r0.Id__R_Id, r0.CurrentAmt, r0.Sign__R_Sign, f.AdjustAmt });
            }
            finally { if (!f.IsDisposed) f.Close(); }
        }

        [Fact]
        public void WELNEFEN_credit_note_settles_the_customers_commission_bill_ticked_and_reopens_with_it()
        {
            // The party's details are read joined to its group, agent, rate list and transport.
            TestDb.Exec("update account_detail set AD_GStateCode = '24', AD_AgentId1 = @p1, AD_RateListId = @p1, AD_TransportId = @p1 where AD_AccId = @p0", Cust, Exp);
            // The customer's group is set to the expense account's id, the same id its detail row
            // now points to.
            TestDb.Exec("update account_master set AM_GrpNo = @p1 where AM_AccId = @p0", Cust, Exp);
            // An 'AC' bill of 100 debited to the customer, the one the credit note settles.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, 'AC', 'S12-C1', @p1, @p2, 0, 0, 100, 'D', 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, Day, Cust);
            var f = new CreditNoteWELNEFENNew();
            long id;
            try
            {
                f.Show();
                Application.DoEvents();
                FormsDriver.Click(f, "CreditNoteWELNEFENNew_Activated");
                Said_nothing();
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstCredit", Cust, "S12 Customer");
                // The handler runs by name after Sel so the customer's pending bills fill the grid
                // the next lines read.
                FormsDriver.Call(f, "alstCredit_SelIndexChanged");
                Said_nothing();
                Sel(f, "alstDebit", Exp, "S12 Expense");
                FormsDriver.Get<TextBox>(f, "txtAmt").Text = "30";
                FormsDriver.Get<TextBox>(f, "txtTaxableAmt").Text = "30";
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                int row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString()).Index;
                // Ticks the bill's row at column 1.
                f.Cell_Click(row, 1);
                Said_nothing();
                // Saved as the save button does once the licence check has passed.
                f.Set_DataObject();
                id = FormsDriver.Get<ABM6_Voucher.DataLayer.CreditNoteDL>(f, "ObjCreditNoteDL").Save(FormsDriver.Get<ABM6_Voucher.CreditNote>(f, "ObjCreditNote"), "New", FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(f, "ObjreferenceMLst"));
                Said_nothing();
                // The credit note's 30, the taxable amount, is recorded as a 'CN' reference
                // against the bill.
                Assert.Equal(30m, Convert.ToDecimal(TestDb.Scalar("select sum(R_Amt) from reference where R_Type = 'CN' and R_RefId = @p0", Bill)));
            }
            finally { f.Close(); }
            // Reopened by the id that Save returned.
            var e = new CreditNoteWELNEFENNew { SaveFlag = "Edit", CreditId = id };
            try
            {
                e.Show();
                Application.DoEvents();
                FormsDriver.Click(e, "CreditNoteWELNEFENNew_Activated");
                e.Fill_ControlsWithData();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(e, "dataGridView1");
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString());
                // The test reads cell 19 as the amount adjusted against the bill, 30 as saved.
                Assert.Equal(new object[] { 30d, 30d }, new object[] { Convert.ToDouble(FormsDriver.Get<TextBox>(e, "txtAmt").Text), Convert.ToDouble(row.Cells[19].Value) });
            }
            finally { e.Close(); }
        }

        /// <summary>The pending sales returns (against a customer's sales bill) and purchase
        /// returns (against a supplier's purchase bill): the return picked settles the bill ticked.</summary>
        [Theory]
        [InlineData(typeof(frmPendingGR), "invoice_master", "SR", "I", "D")]
        [InlineData(typeof(frmPendingPR), "purchase_master", "PR", "P", "C")]
        public void Pending_return_is_settled_against_the_partys_bill_and_leaves_the_pending_list(Type screen, string table, string type, string billType, string billSign)
        {
            // The bill's type and sign follow the party: a sales bill 'I' debited to the customer,
            // or a purchase bill 'P' credited to the supplier.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, @p3, 'S12-B1', @p1, @p2, 0, 0, 100, @p4, 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, Day, Cust, billType, billSign);
            // The return of 25 goes in the sales or purchase table, its prefix the return type;
            // @p3 is the type.
            Row(table, "IM_Id", Return, "IM_Prefix = @p3, IM_CustId = @p1, IM_InvoiceNo = 'S12-R1', IM_RecId = 1, IM_BillAmt = 25, IM_Year = @p2", Cust, ABM_6.Program.CurrentYear, type);
            var f = (Form)Activator.CreateInstance(screen);
            // CustId is set by reflection before Show, and the pending returns are already in the
            // grid once shown.
            FormsDriver.Set(f, "CustId", Cust);
            try
            {
                f.Show();
                Application.DoEvents();
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                gv.CurrentCell = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == Return.ToString()).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Double-clicking the current return fills DataGridView2 with the party's bills.
                FormsDriver.Click(f, "dataGridView1_DoubleClick");
                Said_nothing();
                var bills = FormsDriver.Get<DataGridView>(f, "DataGridView2");
                int row = bills.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString()).Index;
                // A click in column 1 ticks the bill.
                FormsDriver.Call(f, "DataGridView2_CellClick", bills, new DataGridViewCellEventArgs(1, row));
                FormsDriver.Click(f, "btnSave_Click");
                Assert.Contains("Save Successfully", FormsDriver.Said());
                // The whole 25 of the return is recorded as a reference of the return's type
                // against the bill.
                Assert.Equal(25m, Convert.ToDecimal(TestDb.Scalar("select sum(R_Amt) from reference where R_Type = @p2 and R_Id = @p0 and R_RefId = @p1", Return, Bill, type)));
                // Refilled, the pending list no longer offers the settled return.
                FormsDriver.Call(f, "FillGV");
                Assert.DoesNotContain(gv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["IM_Id"].Value) == Return.ToString());
            }
            finally { f.Close(); }
        }

        /// <summary>The payment entries the agency and ITA payment lists reopen on Edit: saved
        /// behind the licence check, found by the list and reopened with their bank amount.</summary>
        [Theory]
        [InlineData(typeof(frmPYMTAgencyNew), "Save", "ObjInvLst", typeof(frmPaymentAgencyList), 0L)]
        [InlineData(typeof(frmPaymentBRIBERIONew1), "SaveBRIBERIO", "ObjreferenceCLst,ObjreferenceGRLst", typeof(frmPaymentITAList), false)]
        public void Payment_entry_is_reopened_by_its_lists_edit(Type screen, string save, string lists, Type listScreen, object fillArg)
        {
            var f = (Form)Activator.CreateInstance(screen);
            long id;
            try
            {
                f.Show();
                Application.DoEvents();
                // Each screen's Activated handler is named after its type.
                FormsDriver.Click(f, screen.Name + "_Activated");
                Said_nothing();
                FormsDriver.Get<DateTimePicker>(f, "dtpDate").Value = Day;
                Sel(f, "alstSupp", Exp, "S12 Expense");
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbCash"), Cash);
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "55";
                // Saved as the save button does once the licence check has passed.
                FormsDriver.Call(f, "Set_DataObject");
                Said_nothing();
                // The four fields every save takes come first, then the screen's own lists from
                // the comma-separated names. The second case gives six arguments.
                object[] args = new[] { "ObjReceipt", "SaveFlag", "ObjreferenceMLst", "ObjreferenceDLst" }.Concat(lists.Split(',')).Select(n => FormsDriver.Get<object>(f, n)).ToArray();
                object dl = FormsDriver.Get<object>(f, "ObjPYMTAgencyDL");
                // The save overload is picked by name, argument count and a first parameter of the
                // type named Payment. The returned id is converted to long.
                id = Convert.ToInt64(dl.GetType().GetMethods().First(m => m.Name == save && m.GetParameters().Length == args.Length && m.GetParameters()[0].ParameterType.Name == "Payment").Invoke(dl, args));
                Said_nothing();
                // The bank's line of the payment carries the 55 entered.
                Assert.Equal(55m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1 and V_EntryType = 'PYMT'", id, Bank)));
            }
            finally { f.Close(); }
            var list = (Form)Activator.CreateInstance(listScreen);
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, listScreen.Name + "_Activated");
                FormsDriver.Said();
                // Every private period control of the list is set to the date range, since a list
                // may hold more than one.
                foreach (var fi in listScreen.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x => x.FieldType == typeof(AmisysPeriodL.AmisysPeriodL)))
                {
                    var p = (AmisysPeriodL.AmisysPeriodL)fi.GetValue(list);
                    p.Period = "DATEWISE";
                    p.FromDate = new DateTime(2024, 4, 1);
                    p.ToDate = new DateTime(2025, 3, 31);
                }
                // Filled again for the period asked for, as its Show button does.
                FormsDriver.Call(list, "FillGV", fillArg);
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // The blank new row is skipped, and Single fails unless the payment is listed
                // once.
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells["V_Id"].Value) == id.ToString());
                gv[0, row.Index].Value = true;
                gv.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                FormsDriver.Click(list, "btnEdit_Click");
                Said_nothing();
                // Edit opens a new instance of the entry screen, taken as the last open form of
                // that type.
                var edit = Application.OpenForms.Cast<Form>().Last(x => x.GetType() == screen);
                // The reopened screen must show the bank amount saved, and it is closed even when
                // the assertion fails.
                try { Assert.Equal(55d, Convert.ToDouble(FormsDriver.Get<TextBox>(edit, "txtBankAmt").Text)); }
                finally { edit.Close(); }
            }
            finally { list.Close(); }
        }
    }
}
