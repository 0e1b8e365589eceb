using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.Order;
using ABM_6.MDI;
using ABM_6.Reports.FinalAccounts;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Screens the main window opens from the invoice, receipt, order and chart menus: the donation
    /// receipt entry and list (receip_master), the factory's export and offer invoice lists and the
    /// inventory sales list (invoice_master), the agency lists' commission dialog, the dress order
    /// status with item images (order_master, rpt_item_images) and the sales / purchase chart
    /// (vouchers of the sales and purchase groups).
    /// </summary>
    public class InvoiceMainWindowFormsTests
    {
        const long Cust = 986101, Agent = 986102, SalesAcc = 986103, Driver = 986104, Transport = 986105;
        const long SalesLedger = 986111, PurchaseLedger = 986112, SalesGrp = 986190, PurchaseGrp = 986191;

        static InvoiceMainWindowFormsTests() { MessageBoxes.CloseAll(); }

        public InvoiceMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from receip_master where R_DonorName like 'Test Donor%'");
        }

        static T Open<T>() where T : Form, new()
        {
            var form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Donate(string name, string amount)
        {
            var form = Open<frmReceiptDonationNew>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtDonorName").Text = name;
                FormsDriver.Get<TextBox>(form, "txtCity").Text = "Surat";
                FormsDriver.Get<TextBox>(form, "txtAmount").Text = amount;
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Donation_receipt_is_saved_with_the_next_number()
        {
            object before = TestDb.Scalar("select coalesce(max(R_No), 0) from receip_master");
            Donate("Test Donor A", "501");
            Assert.Contains("Saved", FormsDriver.Said());
            Assert.Equal(Convert.ToInt64(before) + 1, Convert.ToInt64(TestDb.Scalar(
                "select R_No from receip_master where R_DonorName = 'Test Donor A' and R_Amont = 501 and R_City = 'Surat'")));
        }

        [Fact]
        public void Donation_receipt_without_amount_is_not_saved()
        {
            Donate("Test Donor Z", "");
            Assert.Contains("Amount", FormsDriver.Said());
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from receip_master where R_DonorName = 'Test Donor Z'")));
        }

        [Fact]
        public void Editing_a_donation_receipt_changes_only_its_row()
        {
            Donate("Test Donor B", "100");
            Donate("Test Donor C", "200");
            FormsDriver.Said();
            long id = Convert.ToInt64(TestDb.Scalar("select R_Id from receip_master where R_DonorName = 'Test Donor B'"));
            var form = Open<frmReceiptDonationNew>();
            try
            {
                form.SaveFlag = "Edit";
                form.ReceiptId = id;
                form.Fill_ControlsWithData();
                Assert.Equal("Test Donor B", FormsDriver.Get<TextBox>(form, "txtDonorName").Text);
                FormsDriver.Get<TextBox>(form, "txtAmount").Text = "150";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal(150m, Convert.ToDecimal(TestDb.Scalar("select R_Amont from receip_master where R_Id = @p0", id)));
            Assert.Equal(200m, Convert.ToDecimal(TestDb.Scalar("select R_Amont from receip_master where R_DonorName = 'Test Donor C'")));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from receip_master where R_DonorName in ('Test Donor B', 'Test Donor C')")));
        }

        [Fact]
        public void Donation_list_shows_the_receipts_of_a_donor_and_their_total()
        {
            Donate("Test Donor D", "300");
            Donate("Test Donor D2", "50");
            Donate("Test Donor E", "700");
            var form = Open<frmReceiptDonotList>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtName").Text = "Test Donor D";
                form.FillGV();
                Assert.Equal(2, FormsDriver.Get<DataGridView>(form, "dataGridView1").Rows.Count);
                Assert.Equal("350.00", FormsDriver.Get<TextBox>(form, "txtTotal").Text);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        /// <summary>Invoice 986201 (prefix EX) and 986202 (prefix OF) of May 2024 for the test parties.</summary>
        static void Make_Invoices()
        {
            TestDb.Exec("delete from account_master where AM_AccId between 986101 and 986112");
            TestDb.Exec("delete from account_detail where AD_AccId between 986101 and 986112");
            TestDb.Exec("delete from invoice_master where IM_Id in (986201, 986202)");
            foreach (long id in new[] { Cust, Agent, SalesAcc, Driver, Transport })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", id, "Test Party " + id);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_AgentId, IM_SalesAccId, IM_CPartyId, IM_HasteId, IM_BillAmt) values (986201, 'EX', 1, 'EX-1', '2024-05-10', @p0, @p1, @p2, @p3, @p4, @p5, 1180)",
                Program.CurrentYear, Cust, Agent, SalesAcc, Driver, Transport);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_AgentId, IM_SalesAccId, IM_CPartyId, IM_HasteId, IM_BillAmt) values (986202, 'OF', 1, 'OF-1', '2024-05-11', @p0, @p1, @p2, @p3, @p4, @p5, 590)",
                Program.CurrentYear, Cust, Agent, SalesAcc, Driver, Transport);
            // The list reads every amount and id of the row as a number: the columns a real save
            // fills get 0 / a date here.
            var cols = TestDb.Open();
            var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name, data_type from information_schema.columns where table_schema = database() and table_name = 'invoice_master'", cols);
            var set = new System.Collections.Generic.List<string>();
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string c = r.GetString(0), t = r.GetString(1);
                    if (t == "decimal" || t == "int" || t == "double" || t == "bigint" || t == "float" || t == "tinyint") set.Add(c + " = coalesce(" + c + ", 0)");
                    else if (t == "datetime" || t == "date") set.Add(c + " = coalesce(" + c + ", '2024-05-10')");
                }
            cols.Close();
            TestDb.Exec("update invoice_master set " + string.Join(", ", set) + ", IM_Suffix = '', IM_CashCredit = 'Credit Sale', IM_RClear = 'F' where IM_Id in (986201, 986202)");
        }

        /// <summary>A control of the list screen (the offer list's controls are its base class's).</summary>
        static T Ctl<T>(frmListExportInvoiceForFactory form, string name) where T : class
        {
            return (T)typeof(frmListExportInvoiceForFactory).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        static void List_Shows_Only(frmListExportInvoiceForFactory form, string prefix, string invoiceNo, string total)
        {
            try
            {
                Ctl<DateTimePicker>(form, "dtpFromDate").Value = new DateTime(2024, 5, 1);
                Ctl<DateTimePicker>(form, "dtpToDate").Value = new DateTime(2024, 5, 31);
                Ctl<TextBox>(form, "txtPrefix").Text = prefix;
                form.FillGV();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Single(form.InvoiceList);
                Assert.Equal(invoiceNo, form.InvoiceList[0].InvoiceNumber__IM_InvoiceNo);
                Assert.Equal("Surat", form.InvoiceList[0].City);
                Assert.Equal(total, Ctl<TextBox>(form, "txtTotal").Text);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Export_invoice_list_lists_the_invoices_of_the_period_and_prefix()
        {
            Make_Invoices();
            List_Shows_Only(Open<frmListExportInvoiceForFactory>(), "EX", "EX-1", "1180.00");
        }

        [Fact]
        public void Offer_invoice_list_lists_the_invoices_of_the_period_and_prefix()
        {
            Make_Invoices();
            List_Shows_Only(Open<frmListOfferInvoiceForFactory>(), "OF", "OF-1", "590.00");
        }

        [Fact]
        public void Sales_list_of_inventory_totals_the_bills_and_keeps_unpaid_ones_apart()
        {
            Make_Invoices();
            TestDb.Exec("update invoice_master set IM_NetAmt = IM_BillAmt where IM_Id = 986202");
            var form = Open<frmSalesListInventory>();
            try
            {
                FormsDriver.Get<DateTimePicker>(form, "dtpFromDate").Value = new DateTime(2024, 5, 1);
                FormsDriver.Get<DateTimePicker>(form, "dtpToDate").Value = new DateTime(2024, 5, 31);
                form.FillGV();
                Assert.Equal(2, form.dt.Rows.Count);
                Assert.Equal("1770.00", FormsDriver.Get<TextBox>(form, "txtTotal").Text);
                Assert.Equal("1180.00", FormsDriver.Get<TextBox>(form, "txtPending").Text);
                FormsDriver.Get<ComboBox>(form, "cmbBillType").Text = "UnPaid Bills";
                form.FillGV();
                Assert.Single(form.dt.Rows);
                Assert.Equal("EX-1", form.dt.Rows[0]["IM_InvoiceNo"].ToString());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Agency_commission_dialog_sets_the_commission_of_its_invoice_only()
        {
            Make_Invoices();
            var form = new frmUpdateCommForAgency { ItemId = 986201 };
            form.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal("EX-1", FormsDriver.Get<TextBox>(form, "txtInvoiceNo").Text);
                FormsDriver.Get<TextBox>(form, "txtCommPer").Text = "2.5";
                FormsDriver.Click(form, "btnSave_Click");
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal(2.5m, Convert.ToDecimal(TestDb.Scalar("select IM_CommPer from invoice_master where IM_Id = 986201")));
            Assert.Equal(0m, Convert.ToDecimal(TestDb.Scalar("select IM_CommPer from invoice_master where IM_Id = 986202")));
        }

        [Fact]
        public void Sales_purchase_chart_sums_each_month_of_the_year()
        {
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", SalesLedger, PurchaseLedger);
            TestDb.Exec("delete from vouchers where V_AccId in (@p0, @p1)", SalesLedger, PurchaseLedger);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo) values (@p0, 'Test Sales', @p1)", SalesLedger, SalesGrp);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo) values (@p0, 'Test Purchase', @p1)", PurchaseLedger, PurchaseGrp);
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Sign, V_Amt, V_Date) values (986301, @p0, 'C', 1000, '2024-05-10'), (986302, @p0, 'C', 500, '2024-05-31 18:00'), (986303, @p0, 'D', 200, '2024-05-12'), (986304, @p0, 'C', 70, '2025-03-01')", SalesLedger);
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Sign, V_Amt, V_Date) values (986305, @p0, 'D', 800, '2024-06-01')", PurchaseLedger);
            Program.oGlobal.GrpSales = SalesGrp;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            var form = Open<frmSalesPurchasechar>();
            try
            {
                // Mono draws no chart (its charting library is not implemented): the totals the
                // chart is bound to are read here as the Show button reads them.
                FormsDriver.Said();
                form.Read_ChartData();
                Assert.Equal(12, form.SalesData.Length);
                Assert.Equal(1500, form.SalesData[1]);
                Assert.Equal(70, form.SalesData[11]);
                Assert.Equal(800, form.PurchaseData[2]);
                Assert.Equal(0, form.PurchaseData[1]);
                FormsDriver.Get<ComboBox>(form, "cmbPeriod").Text = "Quarterly";
                form.Read_ChartData();
                Assert.Equal(new double[] { 1500, 0, 0, 70 }, form.SalesData);
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Dress_order_status_lists_pending_orders_and_prints_their_item_images()
        {
            TestDb.Exec("delete from order_master where IM_Id in (986401, 986402)");
            TestDb.Exec("delete from order_transaction where IT_Id in (986401, 986402)");
            TestDb.Exec("delete from invoice_transaction where IT_OrderId in (986401, 986402)");
            TestDb.Exec("delete from items where IM_ItemId in (986411, 986412)");
            TestDb.Exec("delete from items_balance where IB_AccId in (986411, 986412)");
            TestDb.Exec("delete from rpt_item_images where IM_ItemId in (986411, 986412)");
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Agent);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, 'Test Customer'), (@p1, 'Test Agent')", Cust, Agent);
            TestDb.Exec("insert into order_master (IM_Id, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_AgentId) values (986401, 1, 'SO-1', '2024-05-10', @p0, @p1, @p2), (986402, 2, 'SO-2', '2024-05-11', @p0, @p1, @p2)", Program.CurrentYear, Cust, Agent);
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal, IT_ManualCleared) values (986401, 1, 986411, 10, 100, 1000, 'F'), (986402, 1, 986412, 10, 100, 1000, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (986411, 'Test Dress A'), (986412, 'Test Dress B')");
            TestDb.Exec("insert into items_balance (IB_AccId, IB_Year, IB_Closing) values (986411, @p0, 5), (986412, @p0, 0)", Program.CurrentYear);
            TestDb.Exec("insert into invoice_transaction (IT_OrderId, IT_ItemId, IT_Pcs) values (986401, 986411, 4), (986402, 986412, 10)");
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "abm6images-invoice");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "Item"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, "Item", "986411.jpeg"), new byte[] { 1, 2, 3 });
            Program.oGlobal.ItemImagesPath = dir;
            Program.oGlobal.SaveMessgeItemFlag = "Y";
            var form = Open<frmSalesOrderDressStatusReportImages>();
            try
            {
                FormsDriver.Get<DateTimePicker>(form, "dtpFromDate").Value = new DateTime(2024, 5, 1);
                FormsDriver.Get<DateTimePicker>(form, "dtpToDate").Value = new DateTime(2024, 5, 31);
                form.FillGV();
                Assert.Single(form.dt.Rows);
                Assert.Equal("SO-1", form.dt.Rows[0]["IM_InvoiceNo"].ToString());
                Assert.Equal(6m, Convert.ToDecimal(form.dt.Rows[0]["Pending"]));
                FormsDriver.Get<CheckBox>(form, "chkSelectAll").Checked = true;
                Assert.Equal("986401", form.Get_SelectedIds());
                FormsDriver.Click(form, "btnPrint_Click");
                Application.DoEvents();
                Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select length(IM_Image) from rpt_item_images where IM_ItemId = 986411")));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}
