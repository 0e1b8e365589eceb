/*
 * Drives the customer master entry and customer list screens against the test database. The
 * constructor makes a fresh test group, under a test head, the company's customer group, deletes
 * every account named 'Test Cust…' together with the two group ids, and adds account 0 only if it
 * is missing. There is no Dispose: each test's constructor removes what the test before it left.
 * The tests cover saving and editing, refusal on a missing name or state or a bad GST number,
 * filtering the list by city and opening a row for editing, the list's return after a print,
 * sending a saved customer to a sync server, and a GST number lookup against a local listener.
 */
using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The customer master screen (frmCustomerNew, the menu's Customer New) on the test database:
    /// the customers go under group 982001 "Test Debtors", set as the company's customer group.
    /// Account 0 ("-") stands for "no agent", "no rate list" and "no transport".
    /// </summary>
    public class CustomerMasterTests
    {
        const long Head = 982000, Group = 982001;

        public CustomerMasterTests()
        {
            FormsDriver.Open_Company();
            // Customers saved from the form go under this group, which the tests then check in
            // AM_GrpNo.
            Program.oGlobal.GrpCustomer = Group;
            // Detail rows go first, since their subquery finds them through the master rows
            // deleted next.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Cust%')");
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Cust%' or AM_AccId in (@p0, @p1)", Head, Group);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST ASSETS', 'A', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Debtors', 'A', @p0, 'G', 2, 'F', 'F')", Head, Group);
            // Account 0 is inserted only when absent, so repeated runs never add it twice.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>
        /// Shows a fresh entry form, lets it finish loading and discards any message from that
        /// load, so later Said calls read only the test's own messages.
        /// </summary>
        static frmCustomerNew Open()
        {
            frmCustomerNew form = new frmCustomerNew();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void Customer_is_saved_and_edited()
        {
            frmCustomerNew form = Open();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Cust Patel Stores";
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Surat";
                FormsDriver.Get<TextBox>(form, "txtMobileNo").Text = "9800000001";
                // A state is required; without one the save is refused, as the next test shows.
                FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            // The != 'T' condition leaves out rows flagged as deleted.
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test Cust Patel Stores' and AM_DeleteFlag != 'T'"));
            Assert.Equal(Group, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            Assert.Equal("Surat", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            Assert.Equal("Gujarat", TestDb.Scalar("select AD_GState from account_detail where AD_AccId = @p0", id));

            form = Open();
            try
            {
                // Edit mode is set up by hand: the flag, the customer id, then the controls filled
                // from the saved row.
                form.SaveFlag = "Edit";
                form.CustId = id;
                form.Fill_ControlsWithData1(id);
                Assert.Equal("Test Cust Patel Stores", FormsDriver.Get<TextBox>(form, "txtAccountName").Text);
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Vapi";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal("Vapi", TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            // One row with the name shows the edit updated the customer in place.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName = 'Test Cust Patel Stores'")));
        }

        [Fact]
        public void Customer_is_refused_without_a_name_a_state_or_with_a_wrong_GST_number()
        {
            frmCustomerNew form = Open();
            try
            {
                TextBox name = FormsDriver.Get<TextBox>(form, "txtAccountName");
                TeldeRia.TeldeRia state = FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState");
                // The checks run in turn on name, then state, then GST number, so each value
                // supplied uncovers the next refusal.
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter Customer Name", FormsDriver.Said());

                name.Text = "Test Cust Shah";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Please select State", FormsDriver.Said());

                state.SelText = "Gujarat";
                FormsDriver.Get<TextBox>(form, "txtcgstNo").Text = "24ABCDE1234";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter Valid GSTNO", FormsDriver.Said());
            }
            finally { form.Close(); }
            // None of the refused saves wrote a row.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName like 'Test Cust%'")));
        }

        [Fact]
        public void Customer_list_shows_the_customers_of_a_city_and_opens_the_one_picked_for_editing()
        {
            frmCustomerNew form = Open();
            FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Cust Mehta";
            FormsDriver.Get<TextBox>(form, "txtCity").Text = "Surat";
            FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
            FormsDriver.Click(form, "btnSave_Click");
            form.Close();
            // The list writes the opening total into the grid's new row, which Mono refuses
            // (README): the saved customer's opening row is left out.
            TestDb.Exec("delete from account_balance where AB_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Cust%')");
            // Rao is written straight to the database in Vapi, with agent 0, so the Surat filter
            // must leave him out.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_Level, AM_DeleteFlag) values (982011, 'Test Cust Rao', 'A', @p0, 3, 'F')", Group);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_AgentId1) values (982011, 'Vapi', 0)");
            frmCustomerListAMI list = new frmCustomerListAMI();
            list.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                FormsDriver.Get<TextBox>(list, "txtCity").Text = "Surat";
                FormsDriver.Click(list, "btnFilter_Click");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                var names = new System.Collections.Generic.List<string>();
                // Count - 1 leaves out the grid's trailing new row.
                for (int i = 0; i < grid.Rows.Count - 1; i++)
                    names.Add(grid["AM_AccName", i].Value.ToString());
                Assert.Contains("Test Cust Mehta", names);
                Assert.DoesNotContain("Test Cust Rao", names);

                // The names were collected in row order, so their index is the grid row of Mehta.
                grid.CurrentCell = grid["AM_AccName", names.IndexOf("Test Cust Mehta")];
                FormsDriver.Click(list, "btnEdit_Click");
                // The list's Edit opens exactly one entry form, in edit mode, for the picked
                // customer.
                frmCustomerNew edit = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<frmCustomerNew>(Application.OpenForms));
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("Test Cust Mehta", FormsDriver.Get<TextBox>(edit, "txtAccountName").Text);
                Assert.Equal("Edit", edit.SaveFlag);
                edit.Close();
            }
            finally { list.Close(); }
        }

        /// <summary>A print from a row other than the first leaves that row and no id behind; the
        /// list comes back to it when activated again.</summary>
        [Fact]
        public void Customer_list_comes_back_after_a_print_from_a_later_row()
        {
            TestDb.Exec("delete from account_balance where AB_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Cust%')");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_Level, AM_DeleteFlag) values (982011, 'Test Cust Rao', 'A', @p0, 3, 'F'), (982012, 'Test Cust Shah', 'A', @p0, 3, 'F')", Group);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_AgentId1) values (982011, 'Vapi', 0), (982012, 'Vapi', 0)");
            frmCustomerListAMI list = new frmCustomerListAMI();
            list.Show();
            Application.DoEvents();
            FormsDriver.Said();
            try
            {
                // intRow 1 and GvId 0 are the row and id that a print from the second row leaves
                // behind.
                list.intRow = 1;
                list.GvId = 0;
                FormsDriver.Click(list, "frmCustomerListAMI_Activated");
                string said = FormsDriver.Said();
                Assert.DoesNotContain("Err ~", said);
                // Activation handles the stored row and then sets intRow back to -1.
                Assert.Equal(-1, list.intRow);
            }
            finally { list.Close(); }
        }

        /// <summary>Customer New's save, with its sync switch on, sends the customer to the company's
        /// server at its Server / WebUrl setting (the stand-in stubs/OrderServer here).</summary>
        [Fact]
        public void Customer_saved_with_sync_on_is_sent_to_the_company_server()
        {
            // The server's store file is deleted first, so the listing checked below holds only
            // what this test sent.
            string store = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6-sync-982.json");
            System.IO.File.Delete(store);
            string webUrl = Program.oGlobal.WebURL;
            // The company's server URL is pointed at a local port for the test; the real value is
            // kept in webUrl.
            Program.oGlobal.WebURL = "http://127.0.0.1:18982/";
            Program.oGlobal.SaveCustomerOnServer = "Y";
            // The using block disposes the server even if a check fails.
            using (var server = new OrderServer.OrderServer(store))
            {
                server.Start(Program.oGlobal.WebURL);
                frmCustomerNew form = Open();
                try
                {
                    FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test Cust Sync";
                    FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
                    FormsDriver.Click(form, "btnSave_Click");
                }
                finally { form.Close(); Program.oGlobal.SaveCustomerOnServer = "N"; Program.oGlobal.WebURL = webUrl; }
                // The server's customer listing must include the saved name as a JSON field.
                Assert.Contains("\"AM_AccName\":\"Test Cust Sync\"", new System.Net.WebClient().DownloadString("http://127.0.0.1:18982/ABM6/PHP/v0/customers.php"));
            }
        }

        /// <summary>The GST number lookup goes to the company's e-way server (a listener on
        /// 127.0.0.1 here) and offers the trade name and address it replies with.</summary>
        [Fact]
        public void GST_number_lookup_offers_the_name_and_address_the_server_replies()
        {
            var posted = new System.Collections.Generic.List<string>();
            // InvoiceTests.EwayServer is handed the reply body and the posted list, and its result
            // becomes the e-way URL the lookup calls.
            Program.oGlobal.WebURLWay = InvoiceTests.EwayServer("{\"lgnm\":\"PATEL TRADING CO\",\"pradr\":{\"addr\":{\"bnm\":\"Shanti Complex\",\"st\":\"Ring Road\"," +
                "\"loc\":\"Surat\",\"bno\":\"12\",\"dst\":\"Surat\",\"stcd\":\"Gujarat\",\"flno\":\"2nd Floor\",\"pncd\":\"395002\",\"lg\":\"\"},\"ntr\":\"Wholesale\"}," +
                "\"tradeNam\":\"PATEL STORES\",\"sts\":\"Active\"}", posted);
            frmCustomerNew form = Open();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtcgstNo").Text = "24AAACP1234A1Z5";
                // The lookup shows the reply as a message: tradeNam as the trade name, bno and
                // flno joined into Address1, and loc as the city.
                FormsDriver.Click(form, "btnCustDetail_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Trade Name :PATEL STORES", said);
                Assert.Contains("Address1:12,2nd Floor", said);
                Assert.Contains("City :Surat", said);
            }
            finally { form.Close(); }
            // The request goes to searchgstinpayer.php with the entered number in its gstno
            // parameter.
            Assert.Contains(posted, p => p.StartsWith("/searchgstinpayer.php?") && p.Contains("gstno=24AAACP1234A1Z5"));
        }
    }
}
