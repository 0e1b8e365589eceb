/*
 * Drives sales list forms, print type dialogs, the customer outstanding form and the self SMS
 * dialog against a test database, using fixed ids from 820001. The constructor opens the company
 * and clears rows left under those ids. It then inserts the accounts, two agency bills with one
 * line each, and zeroes their numeric nulls; each test adds its own extra rows or INI keys on top.
 * xUnit builds a new instance for each test and calls Dispose after it, and the constructor also
 * calls Dispose first, so each test starts and ends with no rows under these ids. Forms are opened
 * with Show, their handlers are run by name through FormsDriver, and the messages they raise are
 * read back with FormsDriver.Said.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Sales screens no other test drove: the agency invoice lists
    /// frmInvoiceAgencyList, frmInvoiceAgencyList1 and frmInvoiceAgencyFoldList, the agent
    /// commission list frmAgentcommList, the BELLEVIO GST list frmGInvoiceBELLEVIOList and the
    /// dress order list frmInvoiceDressOrderList find a bill, open it in their entry and delete
    /// it; the print type dialogs frmInvoiceType and frmInvoiceMultiTypeNew; the customer
    /// outstanding frmCustomerOutstanding. Ids 820001...
    /// </summary>
    public class SalesListsDialogsFormsTests : IDisposable
    {
        /// <summary>
        /// Account ids run 820001 to 820008 without a gap across both lines (CustParty through
        /// GstSales, with CommAcc 820006 and TdsAcc 820007 in between), which lets Dispose remove
        /// every test account with one between range.
        /// </summary>
        const long CustParty = 820001, Customer = 820002, SuppParty = 820003, Supplier = 820004, Agent = 820005;
        /// <summary>
        /// Bill 820011 and Other 820012 are made by the constructor, and CommBill 820021 and
        /// GstBill 820031 only by the tests that need them. Dispose deletes all four by id.
        /// </summary>
        const long Bill = 820011, Other = 820012, CommAcc = 820006, TdsAcc = 820007, CommBill = 820021, GstSales = 820008, GstBill = 820031;

        // The invoice type lists of the GST and the sales invoice lists.
        static readonly string[] Type_Sections = { "DBSalesGInvoiceList", "DBSalesInvoiceList", "SalesInvoiceList" };

        /// <summary>
        /// Static constructor: it runs once, before the first test of this class builds its
        /// fixture, so MessageBoxes.CloseAll is called ahead of any form opened here.
        /// </summary>
        static SalesListsDialogsFormsTests() { MessageBoxes.CloseAll(); }

        /// <summary>
        /// The company's commission account as it stood before any test changed it. Dispose writes
        /// it back, since the commission test points it at CommAcc.
        /// </summary>
        readonly long commissionAcc;

        public SalesListsDialogsFormsTests()
        {
            // The company must be open before Program.oGlobal is read on the next line.
            FormsDriver.Open_Company();
            commissionAcc = Program.oGlobal.CommissionAcc;
            // Dispose runs first to delete rows left under these ids by an earlier run, so the
            // inserts below meet no rows with the same keys. commissionAcc is read just above, so
            // this early Dispose writes back the real account and not the field's default of 0.
            Dispose();
            // Each account gets a master row named after its id, e.g. 820002 becomes 'Audit S12
            // 820002' (the text the GST list test puts in its filter), and a detail row.
            foreach (long id in new[] { CustParty, Customer, SuppParty, Supplier, Agent, CommAcc, TdsAcc, GstSales })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 'F')", id, "Audit S12 " + id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", id);
            }
            // The agency entry saves no second customer nor haste (0), which its read joins.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Item 0 is the item of every invoice line these tests insert (IT_ItemId 0).
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            // GstSales becomes a group-type account in the company's sales group, the sales
            // account GstBill is booked to.
            TestDb.Exec("update account_master set AM_Type = 'G', AM_GrpNo = @p1 where AM_AccId = @p0", GstSales, Program.oGlobal.GrpSales);
            foreach (long id in new[] { Bill, Other })
            {
                // The numbers derive from the id: Bill 820011 gives IM_InvNo 11 and IM_InvoiceNo
                // 'AU12-11', and Other gives 12 and 'AU12-12'. The same text goes into
                // IM_CustRefNo, which the agency entry and the printed list are checked against.
                // All the dates fall inside the April 2024 to March 2025 period the lists are set
                // to.
                TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Year, IM_Date, IM_EntryDate, IM_OrderDate, IM_ChallanDate, IM_LRDate, IM_CustRefNo, IM_CPartyId, IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId, IM_BillAmt, IM_Pcs, IM_PymtDays, IM_CommPer, IM_CommFlag, IM_Remarks2, IM_OrderNo, IM_ChallanNo, IM_LRNo, IM_Transport, IM_BaleNo, IM_DeliveryAt, IM_From, IM_Note1, IM_Remarks1) values (@p0, '', '', @p1, @p2, @p3, '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', @p2, @p4, @p5, @p6, @p7, @p8, 1000, 10, 30, 2, 'Q', 'Local', '', '', '', '', '', '', '', '', '')",
                    id, (int)(id - 820000), "AU12-" + (id - 820000), Program.CurrentYear, CustParty, Customer, SuppParty, Supplier, Agent);
                // One line per bill: 10 pieces at rate 100 gives a subtotal of 1000, matching the
                // bill amount of 1000 the list tests read.
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_Cut, IT_StockQty, IT_InvQty, IT_Rate, IT_SubTotal, IT_RateType) values (@p0, 1, 0, 10, 0, 0, 10, 10, 100, 1000, 'P')", id);
                // The readers take every numeric column as a number.
                foreach (string table in new[] { "invoice_master", "invoice_transaction" })
                {
                    // Builds a comma list of 'col = ifnull(col, 0)' for the table's decimal, int
                    // and tinyint columns, e.g. 'IM_BillAmt = ifnull(IM_BillAmt, 0), ...'. The
                    // session group_concat_max_len is raised first because MySQL cuts group_concat
                    // results at 1024 characters by default, which a wide table's list can pass.
                    string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint')", table));
                    // The update touches only this bill's row, found by IM_Id or IT_Id, and turns
                    // each of its numeric nulls into 0.
                    TestDb.Exec("update " + table + " set " + cols + " where " + (table == "invoice_master" ? "IM_Id" : "IT_Id") + " = @p0", id);
                }
            }
        }

        /// <summary>
        /// Runs after each test and once from the constructor. It resets the globals the tests
        /// change and removes the INI keys they write. It then deletes the test bills with their
        /// lines and references, and the vouchers, details and accounts in 820001 to 820008.
        /// </summary>
        public void Dispose()
        {
            // The static form references on Program are set to null, so a test does not start with
            // one left by another test.
            Program.frmZInvoiceList = null;
            Program.frmZGInvoiceList = null;
            Program.frmZInvoiceNew = null;
            Program.frmZGInvoiceNew = null;
            // The tests set CurrentRowFlag to 'F' before each edit click, and it is put back to
            // 'F' here as well.
            Program.oGlobal.CurrentRowFlag = "F";
            Program.oGlobal.CommissionAcc = commissionAcc;
            foreach (string section in Type_Sections)
            {
                // Covers the count and the first two keys of both type formats in each section;
                // the tests write at most two types per section.
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, section, "InvoiceTypeCount");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, section, "InvoiceType0");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, section, "InvoiceType1");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, section, "InvoiceTypeNew0");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, section, "InvoiceTypeNew1");
            }
            // Reference rows are removed whether the bill is the row's R_Id or its R_RefId.
            TestDb.Exec("delete from reference where R_RefId in (@p0, @p1, @p2, @p3) or R_Id in (@p0, @p1, @p2, @p3)", Bill, Other, CommBill, GstBill);
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1, @p2, @p3)", Bill, Other, CommBill, GstBill);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1, @p2, @p3)", Bill, Other, CommBill, GstBill);
            // Vouchers, details and accounts go by the contiguous range 820001 to 820008, which
            // also catches the receipt voucher of the outstanding test.
            TestDb.Exec("delete from vouchers where V_AccId between @p0 and @p1", CustParty, GstSales);
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", CustParty, GstSales);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", CustParty, GstSales);
        }

        /// <summary>
        /// Scans the grid for the row whose IM_Id cell reads as the id's digits and returns its
        /// index, or -1 if there is none. Comparing text lets the cell hold any numeric type.
        /// </summary>
        static int Row_Of(DataGridView grid, long id)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
                if (Convert.ToString(grid["IM_Id", i].Value) == id.ToString()) return i;
            return -1;
        }

        [Theory]
        [InlineData(typeof(frmInvoiceAgencyList))]
        [InlineData(typeof(frmInvoiceAgencyList1))]
        [InlineData(typeof(frmInvoiceAgencyFoldList))]
        public void Agency_list_finds_edits_and_deletes_an_agency_bill(Type type)
        {
            // Each case builds a different list type, but all three expect the same entry form,
            // frmInvoiceAgencyFoldNew, to open on edit.
            var list = (Form)Activator.CreateInstance(type);
            try
            {
                list.Show();
                Application.DoEvents();
                // The handler name comes from the type, e.g. frmInvoiceAgencyList1_Activated. It
                // runs before the period is set and the grid is filled.
                FormsDriver.Click(list, type.Name + "_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                // A date-wise period from 1 April 2024 to 31 March 2025 covers both bills, dated
                // 10 May 2024.
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(list, "Fill_InviceGridView");
                // Said must be empty here; any message the fill raised fails the assert and
                // becomes its text.
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = Row_Of(grid, Bill);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(1000.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                // Selecting a cell of the bill's row sets the row that the edit button opens.
                grid.CurrentCell = grid["IM_InvoiceNo", row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<frmInvoiceAgencyFoldNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                try
                {
                    Assert.True("AU12-11" == FormsDriver.Get<TextBox>(entry, "txtCustRefNo").Text, FormsDriver.Said());
                    // SaveFlag 'Edit' shows the entry loaded the bill to change it, not as a new
                    // one.
                    Assert.Equal("Edit", entry.SaveFlag);
                }
                finally { entry.Close(); }
                // Takes up any message left from closing the entry before the delete runs.
                FormsDriver.Said();

                // The delete works on the id in GvId. The three counts show it removed Bill's
                // master and line and left Other in place.
                FormsDriver.Set(list, "GvId", Bill);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Bill)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", Bill)));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Other)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        /// <summary>The agency list frmInvoiceAgencyList, opened on the bills' period.</summary>
        static DataGridView Open_Agency_List(frmInvoiceAgencyList list)
        {
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmInvoiceAgencyList_Activated");
            var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            p.Period = "DATEWISE";
            p.FromDate = new DateTime(2024, 4, 1);
            p.ToDate = new DateTime(2025, 3, 31);
            FormsDriver.Call(list, "Fill_InviceGridView");
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
            return FormsDriver.Get<DataGridView>(list, "dataGridView1");
        }

        /// <summary>The agency list's invoice list prints each of the ticked bills.</summary>
        [Fact]
        public void Agency_list_prints_every_ticked_bill_in_its_invoice_list()
        {
            var list = new frmInvoiceAgencyList();
            try
            {
                var grid = Open_Agency_List(list);
                // Column 0 holds the tick. Both bills are ticked, with Bill as the current row.
                grid[0, Row_Of(grid, Bill)].Value = true;
                grid[0, Row_Of(grid, Other)].Value = true;
                grid.CurrentCell = grid["IM_InvoiceNo", Row_Of(grid, Bill)];
                FormsDriver.Click(list, "btnInvoiceList_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                // The printed list lands in rpt_invoice under this machine's MacId. Both reference
                // numbers, in order, show that each ticked bill was taken and not only the current
                // one.
                Assert.Equal("AU12-11,AU12-12", Convert.ToString(TestDb.Scalar("select group_concat(IM_CustRefNo order by IM_CustRefNo) from rpt_invoice where IM_MacId = @p0", Program.oGlobal.MacId)));
            }
            finally
            {
                // Closes the report forms the print opened. ToList takes a copy first, since
                // closing a form changes Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Reports.Master").ToList())
                    f.Close();
                if (!list.IsDisposed) list.Close();
            }
        }

        /// <summary>
        /// The agency list's LR text gets past a placeholder that it does not know: it is sent as
        /// it stands, and the sending ends.
        /// </summary>
        [Fact]
        public void Agency_list_lr_sms_gets_past_an_unknown_placeholder()
        {
            // Gives accounts 820001 to 820005 a mobile number, with only the first contact ticked.
            TestDb.Exec("update account_detail set AD_CtMob1 = '9800000012', AD_CtChk1 = 'T', AD_CtChk2 = 'F', AD_CtChk3 = 'F', AD_CtChk4 = 'F', AD_CtChk5 = 'F' where AD_AccId between @p0 and @p1", CustParty, Agent);
            // The customers' read takes every numeric column of the accounts as a number.
            foreach (string table in new[] { "account_master", "account_detail" })
            {
                // This list also takes bigint and double columns, beyond the three types used for
                // the invoice tables.
                string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint', 'bigint', 'double')", table));
                TestDb.Exec("update " + table + " set " + cols + " where " + (table == "account_master" ? "AM_AccId" : "AD_AccId") + " between @p0 and @p1", CustParty, Agent);
            }
            // smsFlag is a global; it is saved here and restored in finally.
            string flag = Program.oGlobal.smsFlag;
            var list = new frmInvoiceAgencyList();
            try
            {
                var grid = Open_Agency_List(list);
                grid[0, Row_Of(grid, Bill)].Value = true;
                Program.oGlobal.smsFlag = "";
                bool failed = true;
                // The send runs on a background thread, so a send that never returns cannot hold
                // the test or keep the process alive. failed starts true, so only a completed call
                // returning false lets the test pass.
                var sending = new System.Threading.Thread(() => failed = list.sendSMS_LRNo("Goods by @Carrier sent @Cmpname.")) { IsBackground = true };
                sending.Start();
                // Join waits up to 10 seconds and returns false if the thread is still running.
                Assert.True(sending.Join(10000), "the LR text never ends");
                Assert.False(failed, FormsDriver.Said());
            }
            finally
            {
                Program.oGlobal.smsFlag = flag;
                if (!list.IsDisposed) list.Close();
            }
        }
    
        /// <summary>
        /// The agent commission list (menu Invoice > Agent Comm List) finds the agent's commission
        /// bill on the commission account, opens it in frmAgentcommNew, and its delete removes the
        /// bill and frees the sale it was made on.
        /// </summary>
        [Fact]
        public void Agent_commission_list_finds_edits_and_deletes_a_commission_bill()
        {
            // The list reads commission bills on the company commission account, so that account
            // is pointed at CommAcc; Dispose restores the saved value.
            Program.oGlobal.CommissionAcc = CommAcc;
            // Commission bill AC-21 of 35 for the agent, booked to CommAcc, with TdsAcc in
            // IM_OrderId.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Year, IM_Date, IM_CustId, IM_SalesAccId, IM_OrderId, IM_BillAmt, IM_UserId, IM_Charges05Perc, IM_Remarks1) values (@p0, 'AC', 'AC', '', 21, 'AC-21', @p1, '2024-06-01', @p2, @p3, @p4, 35, 0, '0,0,0,0', '')",
                CommBill, Program.CurrentYear, Agent, CommAcc, TdsAcc);
            // Its line refers back to Bill, the sale the commission was made on.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_RefId, IT_RefType, IT_SubTotal) values (@p0, 1, @p1, 'AC', 35)", CommBill, Bill);
            // An open reference of 35 for the agent, which the delete must remove.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_Amt, R_Clear) values (@p0, 'AC', @p1, 35, 'F')", CommBill, Agent);
            // Bill carries the commission bill's id. After the delete it is expected back at 0,
            // which frees the sale.
            TestDb.Exec("update invoice_master set IM_CommId = @p0 where IM_Id = @p1", CommBill, Bill);
            // The same null-to-0 pass as in the constructor, run on the commission bill's master
            // row only.
            string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = 'invoice_master' and data_type in ('decimal', 'int', 'tinyint')"));
            TestDb.Exec("update invoice_master set " + cols + " where IM_Id = @p0", CommBill);
            var list = new frmAgentcommList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmAgentcommList_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Call(list, "Fill_InviceGridView");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = Row_Of(grid, CommBill);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(35.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                grid.CurrentCell = grid["IM_InvoiceNo", row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<frmAgentcommNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                try { Assert.Equal("AC-21", FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text); }
                finally { entry.Close(); }
                FormsDriver.Said();

                FormsDriver.Set(list, "GvId", CommBill);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", CommBill)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id = @p0", CommBill)));
                // Bill's IM_CommId reading 0 shows the delete freed the sale.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select IM_CommId from invoice_master where IM_Id = @p0", Bill)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    
        /// <summary>
        /// The BELLEVIO GST invoice list and the dress order invoice list find a bill of the
        /// period for the customer, open it in their own entry (frmGInvoiceBELLEVIONew, a GST
        /// bill; frmInvoiceDressOrderNew, a bill of no GST) and delete it.
        /// </summary>
        [Theory]
        [InlineData(typeof(ABM_6.Forms.GInvoice.frmGInvoiceBELLEVIOList), typeof(ABM_6.Forms.GInvoice.frmGInvoiceBELLEVIONew), 10)]
        [InlineData(typeof(frmInvoiceDressOrderList), typeof(frmInvoiceDressOrderNew), 0)]
        public void Invoice_list_finds_edits_and_deletes_a_bill_in_its_entry(Type listType, Type entryType, int taxType)
        {
            // GST bill G-31 of 210 for Customer, dated 2 June 2024. taxType is 10 for the BELLEVIO
            // list and 0 for the dress order list.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_StrInvNo, IM_Year, IM_Date, IM_CustId, IM_AgentId, IM_HasteId, IM_SalesAccId, IM_BillAmt, IM_GST, IM_TaxTypeId, IM_LRNo, IM_Remarks1) values (@p0, 'I', '', '', 31, 'G-31', 'G-31', @p1, '2024-06-02', @p2, @p3, 0, @p4, 210, 10, @p5, 'AU12-G', '')",
                GstBill, Program.CurrentYear, Customer, Agent, GstSales, taxType);
            // One line of 2 pieces at 100 gives a subtotal of 200; the bill's 210 is this plus
            // IM_GST of 10.
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal) values (@p0, 1, 0, 2, 100, 200)", GstBill);
            foreach (string table in new[] { "invoice_master", "invoice_transaction" })
            {
                string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint')", table));
                TestDb.Exec("update " + table + " set " + cols + " where " + (table == "invoice_master" ? "IM_Id" : "IT_Id") + " = @p0", GstBill);
            }
            // The lists offer the invoice types of the company INI.
            foreach (string section in Type_Sections)
            {
                // One type, 'Original,Invoice', is written to each section; Dispose deletes these
                // keys.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, section, "InvoiceTypeCount", "1");
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, section, "InvoiceType0", "Original,Invoice");
            }
            var list = (Form)Activator.CreateInstance(listType);
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, listType.Name + "_Activated");
                var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                p.Period = "DATEWISE";
                p.FromDate = new DateTime(2024, 4, 1);
                p.ToDate = new DateTime(2025, 3, 31);
                var filter = FormsDriver.Get<ObbeNix.ObbeNixGrid>(list, "alstFilter");
                // The filter is set to Customer, 820002, which fits in an int, so only that
                // customer's bills are listed.
                filter.SelId = (int)Customer;
                filter.SelText = "Audit S12 " + Customer;
                FormsDriver.Call(list, "Fill_InviceGridView");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = Row_Of(grid, GstBill);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(210.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                // Column 1 of the row is picked by index, not by name.
                grid.CurrentCell = grid[1, row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                // The entry is found by its exact type, which is passed in with each case.
                var entry = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == entryType);
                Assert.True(entry != null, FormsDriver.Said());
                // The entry shows the bill's number, 31.
                try { Assert.Equal("31", FormsDriver.Get<TextBox>(entry, "txtInvNo").Text); }
                finally { entry.Close(); }
                FormsDriver.Said();

                FormsDriver.Set(list, "GvId", GstBill);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", GstBill)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", GstBill)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    
        /// <summary>
        /// The print type dialogs the invoice lists open: frmInvoiceType hands back the type
        /// picked among those of [SalesInvoiceList] with its report, and Cancel none;
        /// frmInvoiceMultiTypeNew ticks the types flagged T, hands back the ticked ones with their
        /// reports and row numbers, and refuses to go on with none ticked.
        /// </summary>
        [Fact]
        public void Print_type_dialogs_hand_back_the_chosen_types_and_reports()
        {
            string ini = Program.oGlobal.CompanyIni;
            // Two types go under [SalesInvoiceList]. The InvoiceType keys give a name and a
            // report, and the InvoiceTypeNew keys add a T or F, which the multi dialog uses as the
            // first tick.
            ClassLibrary1.INIAccess.INIWrite(ini, "SalesInvoiceList", "InvoiceTypeCount", "2");
            ClassLibrary1.INIAccess.INIWrite(ini, "SalesInvoiceList", "InvoiceType0", "Original,RptOrig");
            ClassLibrary1.INIAccess.INIWrite(ini, "SalesInvoiceList", "InvoiceType1", "Duplicate,RptDup");
            ClassLibrary1.INIAccess.INIWrite(ini, "SalesInvoiceList", "InvoiceTypeNew0", "Original,RptOrig,T");
            ClassLibrary1.INIAccess.INIWrite(ini, "SalesInvoiceList", "InvoiceTypeNew1", "Duplicate,RptDup,F");
            // The dialogs write into these globals, so they are saved here and restored in
            // finally.
            string type = Program.oGlobal.InvoiceType, report = Program.oGlobal.ReportName;
            try
            {
                var one = new frmInvoiceType();
                one.Show();
                Application.DoEvents();
                // Index 1 picks Duplicate, and the report comes back with '.rpt' added:
                // RptDup.rpt.
                FormsDriver.Get<ComboBox>(one, "cmbInvoiceType").SelectedIndex = 1;
                FormsDriver.Click(one, "btnSave_Click");
                Assert.Equal("Duplicate|RptDup.rpt", Program.oGlobal.InvoiceType + "|" + Program.oGlobal.ReportName);
                var cancel = new frmInvoiceType();
                cancel.Show();
                Application.DoEvents();
                FormsDriver.Click(cancel, "btnCancel_Click");
                // Cancel leaves both globals empty, so the joined text is only the separator.
                Assert.Equal("|", Program.oGlobal.InvoiceType + "|" + Program.oGlobal.ReportName);

                var multi = new frmInvoiceMultiTypeNew();
                try
                {
                    multi.Show();
                    Application.DoEvents();
                    var grid = FormsDriver.Get<DataGridView>(multi, "dataGridView1");
                    // The last type sits in the grid's new-row line, which the save reads too.
                    Assert.Equal("Original|1|Duplicate|0", grid[2, 0].Value + "|" + grid[0, 0].Value + "|" + grid[2, 1].Value + "|" + grid[0, 1].Value);
                    // Unticking the one ticked row leaves none, so the save must refuse with its
                    // message.
                    grid[0, 0].Value = 0;
                    FormsDriver.Click(multi, "btnSave_Click");
                    Assert.Contains("Please Select Report", FormsDriver.Said());
                    // With both rows ticked, item and ReportNameInvoice list the names and reports
                    // in row order, and Ids lists the rows numbered from 1, here 1,2.
                    grid[0, 0].Value = 1;
                    grid[0, 1].Value = 1;
                    FormsDriver.Click(multi, "btnSave_Click");
                    Assert.Equal("Original,Duplicate|RptOrig,RptDup|1,2", string.Join(",", multi.item) + "|" + string.Join(",", multi.ReportNameInvoice) + "|" + multi.Ids);
                }
                finally { if (!multi.IsDisposed) multi.Close(); }
                // Nothing more was said after the successful save and the closing of the dialog.
                Assert.Equal("", FormsDriver.Said());
            }
            finally
            {
                Program.oGlobal.InvoiceType = type;
                Program.oGlobal.ReportName = report;
            }
        }
    
        /// <summary>
        /// The customer outstanding the GST dress entries open lists the customer's bill with what
        /// is still pending on it after returns and receipts, and the receipts not yet set
        /// against a bill.
        /// </summary>
        [Fact]
        public void Customer_outstanding_shows_pending_bills_and_unset_receipts()
        {
            // Bill G-31 of 210 with IM_GrAmt 10 and IM_NetAmt 50; the expected pending of 150.00
            // fits 210 less 10 less 50.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_InvoiceNo, IM_Date, IM_CustId, IM_BillAmt, IM_GrAmt, IM_NetAmt) values (@p0, 'I', 'G-31', '2024-06-02', @p1, 210, 10, 50)", GstBill, CustParty);
            // A receipt voucher of 100, with 40 of it in a reference; the expected 60.00 fits 100
            // less 40.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Amt, V_EntryType) values (@p0, @p1, 100, 'RCPT')", GstBill, CustParty);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Amt, R_Type) values (@p0, @p1, 40, 'RCPT')", GstBill, CustParty);
            // CustId and CustName are set before Show; the checks right after Show find the grid
            // already filled.
            var form = new ABM_6.Forms.GInvoice.frmCustomerOutstanding { CustId = (int)CustParty, CustName = "Audit S12" };
            try
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("", FormsDriver.Said());
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("G-31", Convert.ToString(grid["IM_InvoiceNo", 0].Value));
                // Both totals are shown with two decimals.
                Assert.Equal("150.00|60.00", FormsDriver.Get<TextBox>(form, "txtPending").Text + "|" + FormsDriver.Get<TextBox>(form, "txtRcpt").Text);
            }
            finally { form.Close(); }
        }
    
        /// <summary>
        /// The self SMS dialog of the lump invoice list sends the bill numbers handed in to the
        /// company's own mobile through the SMS gateway and hands back its reply; with no mobile
        /// it sends nothing.
        /// </summary>
        [Fact]
        public void Self_sms_sends_the_bills_to_the_company_mobile_through_the_gateway()
        {
            var g = Program.oGlobal;
            string flag = g.smsFlag, mobile = g.SelfMobileNo, host = Weldano.sms.GatewayHost;
            // Port 0 lets the system pick a free loopback port. The probe is stopped at once so
            // the HttpListener can take that port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string posted = null;
            // The loopback server answers exactly one request: it keeps the posted body, replies
            // 'sent' and closes the connection.
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                var ctx = listener.GetContext();
                posted = new System.IO.StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("sent");
                ctx.Response.KeepAlive = false;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            try
            {
                g.smsFlag = "G";
                // The SMS gateway host is pointed at the loopback server for this test and set
                // back in finally.
                Weldano.sms.GatewayHost = "127.0.0.1:" + port;
                // With no own mobile number, the dialog says so, sets SMSFlag to 'Cancel' and
                // posts nothing, so the one request the server takes comes from the second dialog.
                g.SelfMobileNo = "";
                var empty = new frmSelfsms { StrMessage = "AU12-11" };
                empty.Show();
                FormsDriver.Click(empty, "btnSend_Click");
                Assert.Contains("Mobile No", FormsDriver.Said());
                Assert.Equal("Cancel", empty.SMSFlag);
                empty.Close();

                g.SelfMobileNo = "9800000002";
                var form = new frmSelfsms { StrMessage = "AU12-11" };
                form.Show();
                FormsDriver.Click(form, "btnSend_Click");
                // Waits up to 10 seconds for the server to handle the post.
                Assert.True(server.Wait(10000));
                Assert.Equal("sent", form.SMSFlag);
                // The body carries the mobile number and the bill numbers as form fields.
                Assert.Contains("mobilenumber=9800000002&message=AU12-11", posted);
            }
            finally
            {
                // Closing the listener also ends a GetContext that is still waiting if no request
                // came.
                listener.Close();
                g.smsFlag = flag;
                g.SelfMobileNo = mobile;
                Weldano.sms.GatewayHost = host;
            }
        }
    }
}
