using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using ABM_6.Forms.Process;
using ClassLibrary1;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// What a company made from Crete.txt and a copy of AMI.ini starts with: the account groups and
    /// ledgers the [Global] settings name, the year its balances are kept for, the rows 0 the bill
    /// line readers join and the years and employees of the attendance screens.
    /// </summary>
    public class NewCompanyStartFormsTests
    {
        public NewCompanyStartFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test NC %')");
            TestDb.Exec("delete from account_balance where AB_AccId in (select AM_AccId from account_master where AM_AccName like 'Test NC %')");
            TestDb.Exec("delete from account_master where AM_AccName like 'Test NC %'");
            TestDb.Exec("delete from employeedetail_master where em_name like 'Test NC %'");
        }

        /// <summary>A [Global] setting of the AMI.ini that a new company's settings copy.</summary>
        static long Setting(string key)
        {
            return long.Parse(INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", key, "0"));
        }

        static object GroupOf(long id)
        {
            return TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0 and AM_Flag = 'A'", id);
        }

        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        /// <summary>
        /// GST Invoice > Invoice New of a new company offers its tax type (GST, id 10, which the GST
        /// entries select) and that tax type's invoice type (Local, id 2), so its sales ledgers can be listed.
        /// </summary>
        [Fact]
        public void Gst_invoice_offers_the_gst_tax_type_and_its_invoice_type()
        {
            var form = Shown(new ABM_6.Forms.GInvoice.frmGInvoiceNew());
            try
            {
                FormsDriver.Click(form, "frmGInvoiceNew_Activated");
                Assert.Equal("GST", FormsDriver.Get<ComboBox>(form, "cmbtaxtype").Text);
                Assert.Equal("Local", FormsDriver.Get<ComboBox>(form, "cmbInvType").Text);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// GST Invoice > Purchase > Purchase New of a new company opens on the GST purchase ledger
        /// of the settings (no ledger picked: its bill number read from none ended in an error box).
        /// </summary>
        [Fact]
        public void Gst_purchase_new_opens_on_the_gst_purchase_ledger_of_the_settings()
        {
            long grp = Program.oGlobal.GrpPurchase, acc = Program.oGlobal.GSTPurchaseAcc;
            Program.oGlobal.GrpPurchase = Setting("GrpPurchase");
            Program.oGlobal.GSTPurchaseAcc = Setting("GSTPurchaseAcc");
            var form = Shown(new ABM_6.Forms.GPurchase.frmGPurchaseZENVATECNew());
            try
            {
                FormsDriver.Click(form, "frmGPurchaseZENVATECNew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("GST Purchase A/C", FormsDriver.Get<ComboBox>(form, "cmbSales").Text);
            }
            finally { form.Close(); Program.oGlobal.GrpPurchase = grp; Program.oGlobal.GSTPurchaseAcc = acc; }
        }

        /// <summary>GST Invoice > Jobwork Return New lists only the GST jobwork return ledger of the
        /// settings (with none, "Create Account of Sales" and no ledger to save on).</summary>
        [Fact]
        public void Gst_jobwork_return_new_offers_the_gst_jobwork_return_ledger_of_the_settings()
        {
            long grp = Program.oGlobal.GrpPurchase, acc = Program.oGlobal.GSTJobworkReturnAcc;
            Program.oGlobal.GrpPurchase = Setting("GrpPurchase");
            Program.oGlobal.GSTJobworkReturnAcc = Setting("GSTJobworkReturnAcc");
            var form = Shown(new ABM_6.Forms.GPurchaseR.frmELTANODressNew());
            try
            {
                FormsDriver.Click(form, "frmELTANODressNew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("GST Jobwork Return A/C", FormsDriver.Get<ComboBox>(form, "cmbSales").Text);
            }
            finally { form.Close(); Program.oGlobal.GrpPurchase = grp; Program.oGlobal.GSTJobworkReturnAcc = acc; }
        }

        /// <summary>
        /// GST Invoice > Purchase Return New of a new company opens on the GST purchase return
        /// ledger of the settings (none: no ledger picked, an error box and no save).
        /// </summary>
        [Fact]
        public void Gst_purchase_return_new_opens_on_the_gst_purchase_return_ledger_of_the_settings()
        {
            long grp = Program.oGlobal.GrpPurchase, acc = Program.oGlobal.GSTPurchaseReturnAcc;
            Program.oGlobal.GrpPurchase = Setting("GrpPurchase");
            Program.oGlobal.GSTPurchaseReturnAcc = Setting("GSTPurchaseReturnAcc");
            var form = Shown(new ABM_6.Forms.GPurchaseR.frmGPRDressNew());
            try
            {
                FormsDriver.Click(form, "frmGPRDressNew_Activated");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal("GST Purchase Return A/C", FormsDriver.Get<ComboBox>(form, "cmbSales").Text);
            }
            finally { form.Close(); Program.oGlobal.GrpPurchase = grp; Program.oGlobal.GSTPurchaseReturnAcc = acc; }
        }

        [Fact]
        public void Settings_name_groups_and_ledgers_of_the_groups_their_screens_list()
        {
            foreach (string key in new[] { "GrpCash", "GrpBank", "GrpCustomer", "GrpSupplier", "GrpAgent", "GrpSalesMan", "GrpProcessM", "GrpEmployee", "GrpHaste", "GrpDutiesTaxes", "GrpPurchase", "GrpSales", "GrpDirectExp", "GrpInDirectExp", "grpdirectInc", "grpdInirectInc" })
                Assert.True("G" == Convert.ToString(TestDb.Scalar("select AM_Flag from account_master where AM_AccId = @p0", Setting(key))), key);
            // The sales return lists GoodsReturnAcc from the sales group, the purchase returns and
            // jobwork bills theirs from the purchase group, the vouchers cash from the cash group.
            Assert.Equal(Setting("GrpSales"), Convert.ToInt64(GroupOf(Setting("GoodsReturnAcc"))));
            Assert.Equal(Setting("GrpSales"), Convert.ToInt64(GroupOf(Setting("SalesAcc"))));
            Assert.Equal(Setting("GrpPurchase"), Convert.ToInt64(GroupOf(Setting("PurchaseReturnedAcc"))));
            Assert.Equal(Setting("GrpPurchase"), Convert.ToInt64(GroupOf(Setting("jobworkpurchaseAcc"))));
            // the jobwork return saves on JobworkReturnedAcc only
            Assert.Equal(Setting("GrpPurchase"), Convert.ToInt64(GroupOf(Setting("JobworkReturnedAcc"))));
            // GST Invoice > Jobwork List lists the bills of GSTJobPurchaseAcc only
            Assert.Equal(Setting("GrpPurchase"), Convert.ToInt64(GroupOf(Setting("GSTJobPurchaseAcc"))));
            Assert.Equal(Setting("GrpCash"), Convert.ToInt64(GroupOf(Setting("cashAcc"))));
            Assert.Equal("Stock-in-Hand", TestDb.Scalar("select G.AM_AccName from account_master A, account_master G where G.AM_AccId = A.AM_GrpNo and A.AM_AccId = @p0", Setting("StockInHand")));
        }

        /// <summary>
        /// Purchase Return New takes its prefix from its account's first contact, and Purchase
        /// Return Edit lists the returns of prefix PR.
        /// </summary>
        [Fact]
        public void Purchase_return_account_gives_the_prefix_purchase_return_edit_lists()
        {
            Assert.Equal("PR", Convert.ToString(TestDb.Scalar("select AD_CtPerson1 from account_detail where AD_AccId = @p0", Setting("PurchaseReturnedAcc"))));
        }

        /// <summary>
        /// Job Out-Packing New offers the ledger the settings name for it, whose first contact JO-P
        /// is the prefix Job Out-Packing List lists (with none, its Jobwork A/c was empty).
        /// </summary>
        [Fact]
        public void Packing_out_offers_the_packing_out_account_and_the_prefix_its_list_reads()
        {
            long acc = Program.oGlobal.Process3OutAcc;
            Program.oGlobal.Process3OutAcc = Setting("Process3OutAcc");
            var entry = Shown(new frmjobworkOutForPackingNew());
            try
            {
                FormsDriver.Click(entry, "frmjobworkOutForPackingNew_Activated");
                Assert.Equal("Packing Out A/C", FormsDriver.Get<ComboBox>(entry, "cmbsales").Text);
                Assert.Equal("JO-P", FormsDriver.Get<TextBox>(entry, "txtPrefix").Text);
            }
            finally { entry.Close(); Program.oGlobal.Process3OutAcc = acc; }
        }

        [Fact]
        public void Agent_from_its_screen_lands_in_the_agent_group_of_the_settings()
        {
            Program.oGlobal.GrpAgent = Setting("GrpAgent");
            Program.oGlobal.GrpHaste = Setting("GrpHaste");
            Program.oGlobal.GrpSupplierAgent = Setting("GrpSupplierAgent");
            frmAgentNew agent = Shown(new frmAgentNew());
            try
            {
                FormsDriver.Get<TextBox>(agent, "txtAccountName").Text = "Test NC Agent";
                FormsDriver.Get<TeldeRia.TeldeRia>(agent, "alstState").SelText = "Gujarat";
                FormsDriver.Click(agent, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { agent.Close(); }
            Assert.Equal(Setting("GrpAgent"), Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccName = 'Test NC Agent'")));
        }

        /// <summary>
        /// Jobwork Process2 New lists its workers from the groups WrpGrp1Acc and GrpWorker, Job
        /// Out-Packing New from WrpGrp3Acc: a worker made by Account New under the worker group of
        /// the settings is listed by both, the heads are not.
        /// </summary>
        [Fact]
        public void Worker_from_account_new_in_the_worker_group_is_listed_by_process2_and_packing_out_new()
        {
            Program.oGlobal.GrpWorker = Setting("GrpWorker");
            Program.oGlobal.WrpGrp1Acc = Setting("WrpGrp1Acc");
            Program.oGlobal.WrpGrp3Acc = Setting("WrpGrp3Acc");
            frmAccountNew form = Shown(new frmAccountNew());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccName").Text = "Test NC Worker";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Setting("GrpWorker"));
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            foreach (Form entry in new Form[] { new frmProcess2GSMNew(), new frmjobworkOutForPackingNew() })
            {
                Shown(entry);
                try
                {
                    var worker = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstWorker");
                    typeof(ObbeNix.ObbeNixGrid).GetMethod("OnShowList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(worker, null);
                    var list = new ObbeNix.MyGridList(worker.objCmp, worker.GrpNo, worker.strSectionName, worker.MainPartyFlag, worker.MainPartyId.ToString());
                    typeof(ObbeNix.MyGridList).GetMethod("ReadAccounts", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);
                    var names = ((System.Collections.Generic.List<ABM6_Account.Account>)typeof(ObbeNix.MyGridList).GetField("lstItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).Select(a => a.Name__AM_AccName).ToList();
                    list.Dispose();
                    Assert.Contains("Test NC Worker", names);
                    Assert.DoesNotContain("Assets", names);
                }
                finally { entry.Close(); }
            }
        }

        /// <summary>
        /// Jobwork Process2 New offers as its Job A/c the accounts of the process group ([Global]
        /// GrpPacking): one made by Account New under that group, and no other ledger (Cash).
        /// </summary>
        [Fact]
        public void Job_account_from_account_new_in_the_process_group_is_offered_by_process2_new()
        {
            Program.oGlobal.GrpProcess = Setting("GrpPacking");
            frmAccountNew form = Shown(new frmAccountNew());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccName").Text = "Test NC Process";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Setting("GrpPacking"));
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }

            frmProcess2GSMNew entry = Shown(new frmProcess2GSMNew());
            try
            {
                FormsDriver.Click(entry, "frmProcess2GSMNew_Activated");
                var jobAccounts = FormsDriver.Get<ComboBox>(entry, "cmbsales").Items.Cast<object>().Select(i => i.ToString());
                Assert.Equal(new[] { "Test NC Process" }, jobAccounts);
            }
            finally { entry.Close(); }
        }

        /// <summary>
        /// Jobwork Invoice List > New offers as its TDS A/c the ledgers of the TDS group ([Global]
        /// GrpTdsGroup), on which its save posts the TDS: the TDS A/C, and no other ledger (Cash).
        /// </summary>
        [Fact]
        public void Jobwork_invoice_offers_the_tds_ledger_of_the_tds_group_of_the_settings()
        {
            long grp = Program.oGlobal.GrpTdsGroup;
            Program.oGlobal.GrpTdsGroup = Setting("GrpTdsGroup");
            var entry = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew();
            try
            {
                entry.fill_comboTDS();
                Assert.Equal(new[] { "TDS A/C" }, FormsDriver.Get<ComboBox>(entry, "cmbTDS").Items.Cast<object>().Select(i => i.ToString()));
            }
            finally { entry.Dispose(); Program.oGlobal.GrpTdsGroup = grp; }
        }

        /// <summary>
        /// Verification Process > Show > Receive numbers a new company's packing receipt under the
        /// prefix of the ledger [Global] Process3InAcc names (JI-P, which PACKING IN LIST lists).
        /// </summary>
        [Fact]
        public void Packing_receive_is_numbered_under_the_packing_in_prefix_of_the_settings()
        {
            long saved = Program.oGlobal.Process3InAcc;
            Program.oGlobal.Process3InAcc = Setting("Process3InAcc");
            var entry = Shown(new frmjobworkInPackingNewImages());
            try
            {
                FormsDriver.Click(entry, "frmjobworkInPackingNewImages_Activated");
                Assert.Equal("JI-P", FormsDriver.Get<TextBox>(entry, "txtPrefix").Text);
                Assert.NotEqual("", FormsDriver.Get<TextBox>(entry, "txtInvNo").Text);
            }
            finally
            {
                entry.Close();
                Program.oGlobal.Process3InAcc = saved;
            }
        }

        /// <summary>
        /// Opening a new company gives the ledgers it starts with their balances of the year it
        /// lists, as the year change does: the Trial Balance lists Sales A/C under Sales Accounts.
        /// </summary>
        [Fact]
        public void Opening_a_new_company_gives_its_started_ledgers_the_balances_of_the_year()
        {
            long sales = Setting("SalesAcc");
            TestDb.Exec("delete from account_balance where AB_AccId = @p0", sales);
            INIAccess.INIDelete(Program.oGlobal.CompanyIni, "Common", "Year");
            INIAccess.INIDelete(Program.oGlobal.CompanyIni, "Common", "Year1");
            FormsDriver.Open_Company();
            var listed = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal).ReadAllAccountByGroupNo_SubGroup(Setting("GrpSales"));
            Assert.Contains(listed, a => a.Id__AM_AccId == sales);
        }

        [Fact]
        public void Opening_of_an_account_of_a_new_company_is_kept_on_edit_and_shown_in_trading()
        {
            // A new company's settings list no year: opening it lists the year it is opened in.
            INIAccess.INIDelete(Program.oGlobal.CompanyIni, "Common", "Year");
            INIAccess.INIDelete(Program.oGlobal.CompanyIni, "Common", "Year1");
            FormsDriver.Open_Company();
            Assert.Equal("2024-2025", INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", ""));

            frmAccountNew form = Shown(new frmAccountNew());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccName").Text = "Test NC Job Sales";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Setting("GrpSales"));
                FormsDriver.Get<TextBox>(form, "txtOpeningBal").Text = "700";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = 'Test NC Job Sales'"));

            form = Shown(new frmAccountNew());
            try
            {
                form.SaveFlag = "Edit";
                form.AccId = id;
                form.Fill_ControlsWithData(id);
                Assert.Equal(700.0, double.Parse(FormsDriver.Get<TextBox>(form, "txtOpeningBal").Text));
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Update Successfully", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal(700m, Convert.ToDecimal(TestDb.Scalar("select AM_Opening from account_master where AM_AccId = @p0", id)));

            double debit = 0, credit = 0;
            var trading = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal).ReadAmtForTradingNew("2024-04-01", "2025-03-31", ref debit, ref credit, "2024-2025");
            Assert.Contains(trading, r => r.GrpId__T_GrpId == id);
        }

        [Fact]
        public void Close_stock_writes_the_closing_of_the_stock_ledger_of_the_settings()
        {
            long stock = Setting("StockInHand");
            Program.oGlobal.StockInHand = stock;
            INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "Year", "1");
            INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Common", "Year1", "2024-2025");
            TestDb.Exec("delete from account_balance where AB_AccId = @p0", stock);
            var form = Shown(new ABM_6.Forms.Voucher.frmclosingStock());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtClosingStock").Text = "4200";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Closing Stock Updated", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal(4200m, Convert.ToDecimal(TestDb.Scalar("select AB_Closing from account_balance where AB_AccId = @p0 and AB_Year = '2024-2025'", stock)));
        }

        /// <summary>A bill line as the bills save one without item, unit or HSN: every number 0.</summary>
        static void Insert_Line(string table, long bill)
        {
            var sets = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name, data_type from information_schema.columns where table_schema = database() and table_name = @p0 and column_name != 'IT_Id'", cn))
            {
                cmd.Parameters.AddWithValue("@p0", table);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        sets.Add(dr.GetString(0) + " = " + (dr.GetString(1).Contains("date") || dr.GetString(1) == "time" ? "'2024-04-01'" : dr.GetString(1).Contains("char") || dr.GetString(1).Contains("text") ? "''" : "0"));
            }
            TestDb.Exec("insert into " + table + " (IT_Id) values (@p0)", bill);
            TestDb.Exec("update " + table + " set " + string.Join(", ", sets) + " where IT_Id = @p0", bill);
        }

        [Fact]
        public void Bill_lines_without_unit_or_HSN_are_read_back()
        {
            const long Bill = 942001;
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", Bill);
            TestDb.Exec("delete from purchase_transaction where IT_Id = @p0", Bill);
            Insert_Line("invoice_transaction", Bill);
            Insert_Line("purchase_transaction", Bill);
            var sold = new ABM6_Invoice.DataLayer.InvoiceDL(Program.MyCmp2, Program.oGlobal).Read_TransactionNew(Bill, 0);
            Assert.True(sold != null && sold.Count == 1, FormsDriver.Said());
            var bought = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal).Read_TransactionNew(Bill);
            Assert.True(bought != null && bought.Count == 1, FormsDriver.Said());
        }

        [Fact]
        public void Employee_from_its_screen_is_kept_for_attendance_in_a_listed_year()
        {
            Program.oGlobal.GrpEmployee = Setting("GrpEmployee");
            frmEmployeeNew form = Shown(new frmEmployeeNew());
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test NC Employee";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Setting("GrpEmployee"));
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal(DateTime.Today, Convert.ToDateTime(TestDb.Scalar("select em_hiringdate from employeedetail_master where em_name = 'Test NC Employee'")));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from year_master where yr_year = @p0", DateTime.Today.Year)));
        }

        /// <summary>An employee saved from its screen (its account id).</summary>
        static long Employee_Saved(string name)
        {
            Program.oGlobal.GrpEmployee = Setting("GrpEmployee");
            frmEmployeeNew form = Shown(new frmEmployeeNew());
            FormsDriver.Get<TextBox>(form, "txtAccountName").Text = name;
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbUnderGrp"), Setting("GrpEmployee"));
            FormsDriver.Click(form, "btnSave_Click");
            form.Close();
            return Program.oGlobal.DirectId;
        }

        /// <summary>The employee's edit (Employee List's Edit) renames it in attendance too.</summary>
        [Fact]
        public void Employee_edited_in_its_screen_is_renamed_for_attendance()
        {
            long id = Employee_Saved("Test NC Emp Old");
            frmEmployeeNew form = Shown(new frmEmployeeNew { SaveFlag = "Edit", AgentId = id });
            form.Fill_ControlsWithData(id);
            FormsDriver.Get<TextBox>(form, "txtAccountName").Text = "Test NC Emp New";
            FormsDriver.Click(form, "btnSave_Click");
            Assert.Equal("Test NC Emp New", TestDb.Scalar("select group_concat(em_name) from employeedetail_master where em_name like 'Test NC Emp%'"));
        }

        /// <summary>The account list's Delete (Employee List's) takes the employee out of attendance too.</summary>
        [Fact]
        public void Employee_deleted_from_its_list_leaves_attendance()
        {
            Employee_Saved("Test NC Emp Gone");
            frmAccountList list = Shown(new frmAccountList { GrpNo = Setting("GrpEmployee") });
            MessageBoxes.Answer = DialogResult.Yes;
            try
            {
                FormsDriver.Click(list, "frmAccountList_Activated");
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["AM_AccName"].Value) == "Test NC Emp Gone").Cells["AM_AccName"];
                FormsDriver.Click(list, "btnDelete_Click");
            }
            finally { MessageBoxes.Answer = DialogResult.None; list.Close(); }
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from employeedetail_master where em_name = 'Test NC Emp Gone'")));
        }

        /// <summary>Attendence > Month Detail New offers the twelve months under the ids the attendance reads as their calendar months.</summary>
        [Fact]
        public void Month_detail_new_offers_the_twelve_months_under_their_calendar_numbers()
        {
            var form = Shown(new ABM_6.Forms.Attendence.frmMonthDetailNew());
            try
            {
                var cmb = FormsDriver.Get<ComboBox>(form, "cmbMonth");
                FormsDriver.Pick(cmb, 12);
                Assert.Equal(12 + "|December", cmb.Items.Count + "|" + cmb.Text);
            }
            finally { form.Close(); }
        }

        /// <summary>Driver List offers the drivers' group of the settings and lists a driver made in Account New under it, its values under their headers.</summary>
        [Fact]
        public void Driver_from_account_new_in_the_driver_group_is_listed_under_its_headers()
        {
            Program.oGlobal.GrpDriver = Setting("GrpDriver");
            frmAccountNew entry = Shown(new frmAccountNew());
            FormsDriver.Get<TextBox>(entry, "txtAccName").Text = "Test NC Driver";
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbUnderGrp"), Setting("GrpDriver"));
            FormsDriver.Click(entry, "btnSave_Click");
            entry.Close();
            var form = Shown(new frmDriverList());
            try
            {
                FormsDriver.Click(form, "frmDriverList_Activated");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("Test NC Driver|Drivers", grid.Rows[0].Cells["AM_AccName"].Value + "|" + grid.Rows[0].Cells["GrpName"].Value);
                Assert.Equal(2, grid.Rows.Count);
            }
            finally { form.Close(); }
        }
    }
}
