using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The cutting in entry (frmjobworkCutingInNew, which CUTING OUT LIST's Job In opens) on the test
    /// database: cutting challan 894101 (JO-C) of worker 894001 sends 37.5 metres of item 894021, lot L1.
    /// </summary>
    public class CuttingReceiveFormsTests : IDisposable
    {
        const long Worker = 894001, Item = 894021, Challan = 894101;

        public CuttingReceiveFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'Test CR Cutter', 0, 'A', 'F')", Worker);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_TCSFlag) values (@p0, 'Surat', '', 'F', 'F', 'F', 'F', 'F', 'F')", Worker);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test CR Grey', 0, 'I', 'F')", Item);
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_From, IM_Note3, IM_Paid, IM_SalesAccId, IM_BillAmt) values " +
                "(@p0, 1, 1, 'O', 'JO-C', '', 1, '1', @p1, @p2, @p3, '', 'F', 'F', 0, 0)", Challan, DateTime.Today, Program.MyCmp2.CurrentYear, Worker);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Pcs, IT_Mtrs, IT_RMMtrs, IT_Cut, IT_Rate, IT_Extra4) values (@p0, 1, @p1, @p1, 0, 37.5, 0, 37.5, 0, 'L1')", Challan, Item);
            foreach (string[] t in new[] { new[] { "jobwork_master", "IM_Id" }, new[] { "jobwork_transaction", "IT_Id" }, new[] { "account_master", "AM_AccId" }, new[] { "account_detail", "AD_AccId" } })
            {
                var cols = new System.Collections.Generic.List<string>();
                using (var cn = TestDb.Open())
                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + t[0] + "' and data_type in ('decimal','int','tinyint','double')", cn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(r.GetString(0));
                TestDb.Exec("update " + t[0] + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + t[1] + " in (@p0, @p1)", Challan, Worker);
            }
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmjobworkCutingInNew || f is ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew || f is ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList).ToList())
                f.Close();
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Worker);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
        }

        /// <summary>Receives the metres on a cutting in entry opened on the challan and saves it as its Save does behind the licence check.</summary>
        static void Receive(string pcs, string mtrs, string rate = "0")
        {
            var entry = new frmjobworkCutingInNew { SaveFlag = "New", SelectedId = Challan, ItemId = Item };
            try
            {
                entry.Show();
                Application.DoEvents();
                entry.Fill_DirectData_FromJobworkOut(Challan);
                DataGridView dg = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                Assert.Equal("Test CR Cutter", FormsDriver.Get<TextBox>(entry, "txtWorker").Text);
                dg["Pcs", 0].Value = pcs;
                dg["Mtrs", 0].Value = mtrs;
                dg["Rate", 0].Value = rate;
                // As the grid's end of edit runs it.
                entry.Calculate_Total();
                Assert.True(entry.Set_DataObject() > 0, FormsDriver.Said());
            }
            finally { entry.Close(); }
        }

        [Fact]
        public void Cutting_in_of_all_the_metres_leaves_the_out_challan_received()
        {
            Receive("5", "12.5");
            Assert.Equal("F", TestDb.Scalar("select IM_Note3 from jobwork_master where IM_Id = @p0", Challan));
            Receive("10", "25");
            Assert.Equal("T", TestDb.Scalar("select IM_Note3 from jobwork_master where IM_Id = @p0", Challan));
        }
    
        /// <summary>The jobwork invoice (Jobwork Invoice List > New, frmJobworkPurchaseMATNew) made from the
        /// cutting in of a received challan, as CUTING OUT LIST's invoice button opens it, is saved as its
        /// Save does behind the licence check, on the Jobwork Purchase A/C of [Global] jobworkpurchaseAcc,
        /// listed by the jobwork invoice list and deleted by it.</summary>
        [Fact]
        public void Jobwork_invoice_is_made_from_a_received_cutting_challan_listed_and_deleted()
        {
            Receive("10", "37.5", "4");
            // A new company's settings are a copy of AMI.ini, whose [Global] names the Jobwork Purchase A/C.
            long saved = Program.oGlobal.jobworkpurchaseAcc;
            Program.oGlobal.jobworkpurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", "jobworkpurchaseAcc", "0"));
            var bill = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", Suffix = "P1" };
            long id;
            try
            {
                bill.Show();
                Application.DoEvents();
                // As the program runs them: the window's activation (its layout and accounts), then the fill.
                FormsDriver.Click(bill, "frmJobworkPurchaseMATNew_Activated");
                bill.Fill_DirectData_FromJobworkNew(Challan.ToString(), "");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("Jobwork Purchase A/C", FormsDriver.Get<ComboBox>(bill, "cmbsales").Text);
                Assert.Equal("Test CR Cutter", FormsDriver.Get<ObbeNix.ObbeNixGrid>(bill, "alstCustomer").SelText);
                FormsDriver.Get<TextBox>(bill, "txtPurchaseInvNo").Text = "CR-1";
                FormsDriver.Get<DateTimePicker>(bill, "dtpDate").Value = new DateTime(2024, 6, 10);
                bill.Set_DataObject();
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(bill, "ObjInvoice");
                Assert.Single(inv.InvoiceItemDetail);
                Assert.Equal(40d, inv.BillAmt__IM_BillAmt);
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                inv.UserId__IM_UserId = Program.UserId;
                inv.Year__IM_Year = Program.CurrentYear;
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(bill, "ObjPurchaseDL").Save_InJobworkForQuadalio(inv);
                Assert.True(id > 0, FormsDriver.Said());
            }
            finally { bill.Close(); }
            Assert.Equal("CR-1|40.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));

            var list = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { Suffix = "P2" };
            try
            {
                list.Show();
                Application.DoEvents();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[0].Value) == id.ToString());
                grid.CurrentCell = row.Cells[2];
                // Edit reopens the bill on its worker and line.
                FormsDriver.Click(list, "btnEdit_Click");
                var edit = Application.OpenForms.OfType<ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew>().Single();
                FormsDriver.Said();
                FormsDriver.Click(edit, "frmJobworkPurchaseMATNew_Activated");
                edit.Fill_ControlsWithData(id);
                Assert.Equal("Test CR Cutter", FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstCustomer").SelText);
                Assert.Equal("CR-1", FormsDriver.Get<TextBox>(edit, "txtPurchaseInvNo").Text);
                edit.Close();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                // Deleted as its Delete does once answered Yes.
                FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(list, "ObjPurchaseDL").DeleteJobwork_GST(id, "Quadalio", "PurchasejobworkNew");
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", id)));
            }
            finally
            {
                list.Close();
                Program.oGlobal.jobworkpurchaseAcc = saved;
            }
        }

        /// <summary>CUTING OUT LIST's Jonbwork Invoice (its grid's menu) on the ticked challan, all of whose
        /// metres came back, opens the jobwork invoice on its cutting in (it stopped with "Object reference
        /// not set": the list left the challan's Next and Paid cells empty), its line's pieces under Pcs.</summary>
        [Fact]
        public void Jobwork_invoice_is_opened_from_the_cutting_out_list_on_a_received_challan()
        {
            Receive("10", "37.5", "4");
            long saved = Program.oGlobal.jobworkpurchaseAcc;
            Program.oGlobal.jobworkpurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", "jobworkpurchaseAcc", "0"));
            var main = new Form { IsMdiContainer = true };
            main.Show();
            try
            {
                var list = new frmJobworkCutingOutList { MdiParent = main };
                list.Show();
                Application.DoEvents();
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == Challan.ToString());
                row.Cells[0].Value = true;
                grid.CurrentCell = row.Cells[1];
                FormsDriver.Said();
                FormsDriver.Click(list, "btndirectJobworkPurchase_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var bill = main.MdiChildren.OfType<ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew>().Single();
                Assert.Equal("Test CR Cutter", FormsDriver.Get<ObbeNix.ObbeNixGrid>(bill, "alstCustomer").SelText);
                Assert.Equal(TestDb.Scalar("select IM_Id from jobwork_master where IM_RefId = @p0", Challan).ToString(), FormsDriver.Get<TextBox>(bill, "txtJobID").Text);
                Assert.Equal("40", FormsDriver.Get<TextBox>(bill, "txtTotal").Text);
                // Its line shows the 10 pieces received under Pcs only.
                var lines = FormsDriver.Get<DataGridView>(bill, "dataGridView1");
                Assert.Equal(new[] { "Pcs" }, lines.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && Convert.ToString(lines[c.Index, 1].Value) == "10").Select(c => c.HeaderText));
            }
            finally
            {
                main.Close();
                Program.oGlobal.jobworkpurchaseAcc = saved;
            }
        }

        /// <summary>A cutting challan invoiced from CUTING OUT LIST (its invoice saved by its Save) is marked
        /// invoiced, so the list opens no second invoice on it; deleting the invoice from Jobwork Invoice
        /// List P2 takes the mark off (it could be invoiced again and again).</summary>
        [Fact]
        public void Cutting_challan_once_invoiced_is_not_invoiced_again_until_its_invoice_is_deleted()
        {
            Receive("10", "37.5", "4");
            long saved = Program.oGlobal.jobworkpurchaseAcc;
            Program.oGlobal.jobworkpurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", "jobworkpurchaseAcc", "0"));
            var main = new Form { IsMdiContainer = true };
            main.Show();
            try
            {
                var list = new frmJobworkCutingOutList { MdiParent = main };
                list.Show();
                Func<string> invoice = () =>
                {
                    Application.DoEvents();
                    FormsDriver.Click(list, "btnFilter_Click");
                    var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["IM_Id"].Value) == Challan.ToString());
                    row.Cells[0].Value = true;
                    grid.CurrentCell = row.Cells[1];
                    FormsDriver.Said();
                    FormsDriver.Click(list, "btndirectJobworkPurchase_Click");
                    return FormsDriver.Said();
                };
                Assert.Equal("", invoice());
                var bill = main.MdiChildren.OfType<ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew>().Single();
                FormsDriver.Get<TextBox>(bill, "txtPurchaseInvNo").Text = "CR-2";
                FormsDriver.Get<DateTimePicker>(bill, "dtpDate").Value = new DateTime(2024, 6, 10);
                // Saved as btnSave_Click does once the licence check has passed.
                bill.Set_DataObject();
                var inv = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(bill, "ObjInvoice");
                inv.SaveFlag = "New";
                inv.Year__IM_Year = Program.CurrentYear;
                var dl = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(bill, "ObjPurchaseDL");
                long id = dl.Save_InJobworkForQuadalio(inv);
                Assert.True(id > 0, FormsDriver.Said());
                dl.UpdateJobworkOutClear_BELSAREX(bill.strJobworkId, id, "");
                bill.Close();
                Assert.Contains("already Clear", invoice());

                var bills = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList { Suffix = "P2", MdiParent = main };
                bills.Show();
                Application.DoEvents();
                var lines = FormsDriver.Get<DataGridView>(bills, "dataGridView1");
                lines.CurrentCell = lines.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[5].Value) == "CR-2").Cells[2];
                MessageBoxes.Answer = DialogResult.Yes;
                try { FormsDriver.Click(bills, "btnDelete_Click"); }
                finally { MessageBoxes.Answer = DialogResult.None; }
                Assert.DoesNotContain("Err ~", FormsDriver.Said());
                Assert.Equal("", invoice());
            }
            finally
            {
                main.Close();
                Program.oGlobal.jobworkpurchaseAcc = saved;
            }
        }
    }
}
