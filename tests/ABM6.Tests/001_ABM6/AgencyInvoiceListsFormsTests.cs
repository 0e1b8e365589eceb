/*
 * Drives the agency M, M1, NKA, NKA1 and fold lists and the NKA reference number dialog against a
 * live test database. The constructor runs Dispose to clear rows with the same fixed ids, then
 * inserts five accounts and two agency bills, each with one line; Dispose also runs after each
 * test. Open_List opens a list over a period holding the bills, and Row_Of finds a bill's row in
 * the grid. Finds_edits_and_deletes and Lr_sms_gets_past_an_unknown_placeholder run the same
 * checks on different list forms, each passed with the name of its Activated handler. Set_Mobiles
 * runs before a text is sent, so that every account has a mobile marked for texts.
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
    /// Agency invoice lists: the M, M1, NKA and NKA1 lists, whose own entries are
    /// written nowhere, find an agency bill, open it in the built agency entry
    /// frmInvoiceAgencyFoldNew and delete it; a bill with a receipt against it is not edited; the
    /// NKA lists' reference number dialog numbers the ticked bills, which the list then filters by.
    /// </summary>
    public class AgencyInvoiceListsFormsTests : IDisposable
    {
        /// <summary>
        /// The ids 790001 to 790005 form one block, so Dispose and Set_Mobiles reach all five
        /// accounts with a single 'between' range.
        /// </summary>
        const long CustParty = 790001, Customer = 790002, SuppParty = 790003, Supplier = 790004, Agent = 790005;
        const long Bill = 790011, Other = 790012;

        static AgencyInvoiceListsFormsTests() { MessageBoxes.CloseAll(); }

        public AgencyInvoiceListsFormsTests()
        {
            FormsDriver.Open_Company();
            // Clears leftovers of these ids first, so the inserts below do not collide.
            Dispose();
            foreach (long id in new[] { CustParty, Customer, SuppParty, Supplier, Agent })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 'F')", id, "Agency S12 " + id);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", id);
            }
            // The agency entry saves no second customer nor haste (0), which its read joins.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // Item 0 is inserted only when missing and, like account 0, is kept by Dispose; both
            // bill lines use it.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            // Two agency bills as the agency entry saves them, one line each.
            foreach (long id in new[] { Bill, Other })
            {
                // Bill 790011 gets IM_InvNo 11 and 'AS12-11' as both IM_InvoiceNo and
                // IM_CustRefNo, because @p2 is bound twice. The date 2024-05-10 lies in the period
                // Open_List sets. IM_RateListId is not set here, and the reference test expects
                // Other to read 0 for it.
                TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Year, IM_Date, IM_EntryDate, IM_OrderDate, IM_ChallanDate, IM_LRDate, IM_CustRefNo, IM_CPartyId, IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId, IM_BillAmt, IM_Pcs, IM_PymtDays, IM_CommPer, IM_CommFlag, IM_Remarks2, IM_OrderNo, IM_ChallanNo, IM_LRNo, IM_Transport, IM_BaleNo, IM_DeliveryAt, IM_From, IM_Note1, IM_Remarks1) values (@p0, '', '', @p1, @p2, @p3, '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', '2024-05-10', @p2, @p4, @p5, @p6, @p7, @p8, 1000, 10, 30, 2, 'Q', 'Local', '', '', '', '', '', '', '', '', '')",
                    id, (int)(id - 790000), "AS12-" + (id - 790000), Program.CurrentYear, CustParty, Customer, SuppParty, Supplier, Agent);
                // 10 pieces at rate 100 give the 1000 subtotal, which matches IM_BillAmt.
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_Cut, IT_StockQty, IT_InvQty, IT_Rate, IT_SubTotal, IT_RateType) values (@p0, 1, 0, 10, 0, 0, 10, 10, 100, 1000, 'P')", id);
                // The readers take every numeric column as a number.
                foreach (string table in new[] { "invoice_master", "invoice_transaction" })
                {
                    // Builds 'col = ifnull(col, 0)' for each decimal, int and tinyint column,
                    // after raising group_concat_max_len so that the list is not truncated.
                    string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint')", table));
                    // Runs that list on this id's row only, so its unset numeric columns become 0
                    // instead of NULL.
                    TestDb.Exec("update " + table + " set " + cols + " where " + (table == "invoice_master" ? "IM_Id" : "IT_Id") + " = @p0", id);
                }
            }
        }

        /// <summary>
        /// Resets the shared Program form references and CurrentRowFlag, then deletes child rows
        /// before their parents. Account 0 and item 0 stay in place.
        /// </summary>
        public void Dispose()
        {
            Program.frmZInvoiceList = null;
            Program.frmZInvoiceNew = null;
            Program.frmZGInvoiceNew = null;
            Program.oGlobal.CurrentRowFlag = "F";
            TestDb.Exec("delete from reference where R_RefId in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from invoice_transaction where IT_Id in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", Bill, Other);
            TestDb.Exec("delete from vouchers where V_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", CustParty, Agent);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", CustParty, Agent);
        }

        /// <summary>
        /// Shows the list, runs the named Activated handler, sets a date-wise period from
        /// 2024-04-01 to 2025-03-31 and refills the grid. It fails if FormsDriver.Said returns any
        /// text, and returns the grid for the caller to search.
        /// </summary>
        static DataGridView Open_List(Form list, string activated)
        {
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, activated);
            var p = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            p.Period = "DATEWISE";
            p.FromDate = new DateTime(2024, 4, 1);
            p.ToDate = new DateTime(2025, 3, 31);
            FormsDriver.Call(list, "Fill_InviceGridView");
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
            return FormsDriver.Get<DataGridView>(list, "dataGridView1");
        }

        /// <summary>
        /// Compares each row's IM_Id as text; returns -1 when the bill is not listed, for example
        /// when a filter hides it.
        /// </summary>
        static int Row_Of(DataGridView grid, long id)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
                if (Convert.ToString(grid["IM_Id", i].Value) == id.ToString()) return i;
            return -1;
        }

        /// <summary>
        /// The list finds the bill with its amount, its Edit (on the current row) opens the bill
        /// in the agency entry and its delete removes the bill with its lines.
        /// </summary>
        static void Finds_edits_and_deletes(Form list, string activated)
        {
            try
            {
                var grid = Open_List(list, activated);
                int row = Row_Of(grid, Bill);
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(1000.0, Convert.ToDouble(grid["IM_BillAmt", row].Value));

                // The current cell picks the row that Edit acts on, and CurrentRowFlag is set to
                // 'F' first, as Dispose leaves it.
                grid.CurrentCell = grid["IM_InvoiceNo", row];
                Program.oGlobal.CurrentRowFlag = "F";
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<frmInvoiceAgencyFoldNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                try
                {
                    // The entry must show 'AS12-11' and be in Edit mode; it is closed in finally
                    // even if a check fails.
                    Assert.True("AS12-11" == FormsDriver.Get<TextBox>(entry, "txtCustRefNo").Text, FormsDriver.Said());
                    Assert.Equal("Edit", entry.SaveFlag);
                }
                finally { entry.Close(); }
                FormsDriver.Said();

                // GvId is set directly before DELETE_Function, so the delete runs on the bill id
                // without btnDelete_Click. Afterwards the bill and its line must be gone while
                // Other remains.
                FormsDriver.Set(list, "GvId", Bill);
                FormsDriver.Call(list, "DELETE_Function");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Bill)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", Bill)));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", Other)));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void M_list_finds_edits_and_deletes_an_agency_bill()
        {
            Finds_edits_and_deletes(new frmInvoiceAgencyMList(), "frmInvoiceAgencyMList_Activated");
        }

        [Fact]
        public void M1_list_finds_edits_and_deletes_an_agency_bill()
        {
            // The M1 list is driven through the same Activated handler name as the M list.
            Finds_edits_and_deletes(new frmInvoiceAgencyMList1(), "frmInvoiceAgencyMList_Activated");
        }

        [Fact]
        public void NKA_list_finds_edits_and_deletes_an_agency_bill()
        {
            Finds_edits_and_deletes(new frmInvoiceAgencyNKAList(), "frmInvoiceAgencyNKAList_Activated");
        }

        [Fact]
        public void NKA1_list_finds_edits_and_deletes_an_agency_bill()
        {
            Finds_edits_and_deletes(new frmInvoiceAgencyNKAList1(), "frmInvoiceAgencyNKAList1_Activated");
        }

        [Fact]
        public void M_list_does_not_edit_a_bill_with_a_receipt()
        {
            // Adds an 'IC' reference of amount 0 on the bill for the customer; because R_RefId is
            // the bill, Dispose removes it.
            TestDb.Exec("insert into reference (R_Id, R_RefType, R_RefId, R_AccId, R_Amt) values (@p0, 'IC', @p0, @p1, 0)", Bill, Customer);
            var list = new frmInvoiceAgencyMList();
            try
            {
                var grid = Open_List(list, "frmInvoiceAgencyMList_Activated");
                grid.CurrentCell = grid["IM_InvoiceNo", Row_Of(grid, Bill)];
                FormsDriver.Click(list, "btnEdit_Click");
                // Edit is refused with 'Can Not Be Edited', and no agency entry form may be left
                // open.
                Assert.Contains("Can Not Be Edited", FormsDriver.Said());
                Assert.Empty(Application.OpenForms.OfType<frmInvoiceAgencyFoldNew>());
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void M_and_NKA_lists_print_the_ticked_bill_in_their_invoice_list()
        {
            // Each list is checked in turn with its own cleanup. The Activated handler name is
            // built from the type name, for example 'frmInvoiceAgencyNKAList_Activated'.
            foreach (Form list in new Form[] { new frmInvoiceAgencyMList(), new frmInvoiceAgencyNKAList() })
            {
                try
                {
                    var grid = Open_List(list, list.GetType().Name + "_Activated");
                    // Column 0 is the tick box, and only the bill's row is ticked.
                    grid[0, Row_Of(grid, Bill)].Value = true;
                    FormsDriver.Click(list, "btnInvoiceList_Click");
                    string said = FormsDriver.Said();
                    Assert.True(said == "", said);
                    // All rpt_invoice rows for this machine must join to exactly 'AS12-11', so
                    // only the ticked bill was written and Other was not.
                    Assert.Equal("AS12-11", Convert.ToString(TestDb.Scalar("select group_concat(IM_CustRefNo) from rpt_invoice where IM_MacId = @p0", Program.oGlobal.MacId)));
                }
                finally
                {
                    // Report forms opened by the print are copied to a list before closing,
                    // because closing them alters Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Reports.Master").ToList())
                        f.Close();
                    if (!list.IsDisposed) list.Close();
                }
            }
        }

        /// <summary>Every account of the bills takes texts on its first mobile.</summary>
        static void Set_Mobiles()
        {
            // All five accounts get the mobile 9800000011, with only the first of the five check
            // columns set to 'T'.
            TestDb.Exec("update account_detail set AD_CtMob1 = '9800000011', AD_CtChk1 = 'T', AD_CtChk2 = 'F', AD_CtChk3 = 'F', AD_CtChk4 = 'F', AD_CtChk5 = 'F' where AD_AccId between @p0 and @p1", CustParty, Agent);
            // The customers' read takes every numeric column of the accounts as a number.
            foreach (string table in new[] { "account_master", "account_detail" })
            {
                // The same ifnull pass as the constructor's, widened to bigint and double, run
                // over the five accounts' rows in both tables.
                string cols = Convert.ToString(TestDb.Scalar("set session group_concat_max_len = 100000; select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal', 'int', 'tinyint', 'bigint', 'double')", table));
                TestDb.Exec("update " + table + " set " + cols + " where " + (table == "account_master" ? "AM_AccId" : "AD_AccId") + " between @p0 and @p1", CustParty, Agent);
            }
        }

        /// <summary>
        /// The lists' LR text gets past a placeholder that they do not know, or a text with no
        /// placeholder at all: it is sent as it stands, and the sending ends.
        /// </summary>
        static void Lr_sms_gets_past_an_unknown_placeholder(Form list, string activated, Func<string, bool> send, string text = "Goods by @Carrier sent @Cmpname.")
        {
            Set_Mobiles();
            // smsFlag is shared program state, so it is saved here and restored in finally; it is
            // emptied while the text is sent.
            string flag = Program.oGlobal.smsFlag;
            try
            {
                var grid = Open_List(list, activated);
                grid[0, Row_Of(grid, Bill)].Value = true;
                Program.oGlobal.smsFlag = "";
                // failed starts as true, so the assert passes only when send ran to its end and
                // returned false.
                bool failed = true;
                // The send runs on a background thread, so a send that never returns is caught by
                // the 10-second Join instead of hanging the test, and it cannot keep the process
                // alive.
                var sending = new System.Threading.Thread(() => failed = send(text)) { IsBackground = true };
                sending.Start();
                Assert.True(sending.Join(10000), "the LR text never ends");
                Assert.False(failed, FormsDriver.Said());
            }
            finally
            {
                Program.oGlobal.smsFlag = flag;
                if (!list.IsDisposed) list.Close();
            }
        }

        [Fact]
        public void NKA_list_lr_sms_gets_past_an_unknown_placeholder()
        {
            var list = new frmInvoiceAgencyNKAList();
            Lr_sms_gets_past_an_unknown_placeholder(list, "frmInvoiceAgencyNKAList_Activated", list.sendSMS_LRNo);
        }

        [Fact]
        public void NKA1_list_lr_sms_gets_past_an_unknown_placeholder()
        {
            var list = new frmInvoiceAgencyNKAList1();
            Lr_sms_gets_past_an_unknown_placeholder(list, "frmInvoiceAgencyNKAList1_Activated", list.sendSMS_LRNo);
        }

        [Fact]
        public void M_list_lr_sms_sends_a_text_without_placeholders()
        {
            var list = new frmInvoiceAgencyMList();
            // The M list gets a text with no placeholders instead of the default one.
            Lr_sms_gets_past_an_unknown_placeholder(list, "frmInvoiceAgencyMList_Activated", list.sendSMS_LRNo, "Goods sent today");
        }

        [Fact]
        public void M1_list_lr_sms_keeps_the_words_around_and_after_its_placeholders()
        {
            Set_Mobiles();
            var g = Program.oGlobal;
            string flag = g.smsFlag, host = Weldano.sms.GatewayHost;
            // A free loopback port is found by binding a TcpListener to port 0 and reading the
            // port it was given. The port is then released for the HttpListener.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string posted = null;
            // Serves a single request: it keeps the request body in posted, answers 'sent' and
            // closes the connection.
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                var ctx = listener.GetContext();
                posted = new System.IO.StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("sent");
                ctx.Response.KeepAlive = false;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            var list = new frmInvoiceAgencyMList1();
            try
            {
                var grid = Open_List(list, "frmInvoiceAgencyMList_Activated");
                grid[0, Row_Of(grid, Bill)].Value = true;
                // smsFlag 'G' and a GatewayHost pointing at the local listener make the test
                // expect the send to post there.
                g.smsFlag = "G";
                Weldano.sms.GatewayHost = "127.0.0.1:" + port;
                FormsDriver.Said();
                // A false return counts as success here, as in
                // Lr_sms_gets_past_an_unknown_placeholder.
                Assert.False(list.sendSMS_LRNo("Dear @CustName your goods are sent"), FormsDriver.Said());
                Assert.True(server.Wait(10000));
                // @CustName is replaced by the customer's name 'Agency S12 790002' (account
                // 790002) and the words after it are kept. The text is form-encoded with '+' for
                // spaces.
                Assert.Contains("&sms=Dear+Agency+S12+790002+your+goods+are+sent", posted);
            }
            finally
            {
                // The listener is closed and the shared flag and gateway host are restored even
                // when an assert fails.
                listener.Close();
                g.smsFlag = flag;
                Weldano.sms.GatewayHost = host;
                if (!list.IsDisposed) list.Close();
            }
        }

        [Fact]
        public void Fold_list_lr_sms_gets_past_an_unknown_placeholder()
        {
            var list = new frmInvoiceAgencyFoldList();
            Lr_sms_gets_past_an_unknown_placeholder(list, "frmInvoiceAgencyFoldList_Activated", list.sendSMS_LRNo);
        }

        [Fact]
        public void NKA_reference_number_goes_to_the_ticked_bills_and_filters_the_list()
        {
            // next is the number the dialog is expected to offer in txtRefNo when it opens.
            long next = Program.ObjInvoiceDL.GetRefNo_CovertingLetter();
            var dialog = new frmUpdateRefNoAgency { StrIds = Bill.ToString() };
            try
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal(next.ToString(), FormsDriver.Get<TextBox>(dialog, "txtRefNo").Text);
                // Saving an empty number must show a message containing 'Reference No'; then
                // 790099 is saved for the bill named in StrIds.
                FormsDriver.Get<TextBox>(dialog, "txtRefNo").Text = "";
                FormsDriver.Click(dialog, "btnSave_Click");
                Assert.Contains("Reference No", FormsDriver.Said());
                FormsDriver.Get<TextBox>(dialog, "txtRefNo").Text = "790099";
                FormsDriver.Click(dialog, "btnSave_Click");
            }
            finally { if (!dialog.IsDisposed) dialog.Close(); }
            // Only the bill named in StrIds gets IM_RateListId 790099, and Other keeps 0.
            Assert.Equal(790099L, Convert.ToInt64(TestDb.Scalar("select IM_RateListId from invoice_master where IM_Id = @p0", Bill)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select IM_RateListId from invoice_master where IM_Id = @p0", Other)));

            var list = new frmInvoiceAgencyNKAList1();
            try
            {
                var grid = Open_List(list, "frmInvoiceAgencyNKAList1_Activated");
                // Unfiltered, Other is listed. After 790099 is typed into txtRefNo and the grid is
                // refilled, the same grid shows the bill and not Other.
                Assert.True(Row_Of(grid, Other) >= 0, FormsDriver.Said());
                FormsDriver.Get<TextBox>(list, "txtRefNo").Text = "790099";
                FormsDriver.Call(list, "Fill_InviceGridView");
                Assert.True(Row_Of(grid, Bill) >= 0, FormsDriver.Said());
                Assert.Equal(-1, Row_Of(grid, Other));
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }
    }
}
