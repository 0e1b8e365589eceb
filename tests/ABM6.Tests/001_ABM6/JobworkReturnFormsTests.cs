using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The jobwork return the main window's "Jobwork Return New" opens (frmJobworkPurchaseReturnNew,
    /// grid laid out from AMI.ini's [PurchaseInvoiceNew] and [selesReturnBillNew]) and the
    /// "Jobwork Return List" (frmJobworkPurchaseReturnList) whose Edit reopens it: worker 997711,
    /// jobwork return account 997721 (prefix JWR), item 997731 of group 997751 (unit 997761, HSN
    /// 997762); and the process purchase bill (frmPurchaseNewPeocess) on purchase account 997722 under
    /// group 997702.
    /// </summary>
    public class JobworkReturnFormsTests : IDisposable
    {
        const long Worker = 997711, ReturnAcc = 997721, Item = 997731, ItemGrp = 997751, Unit = 997761, Hsn = 997762, PurchaseGrp = 997702, PurchaseAcc = 997722;

        static JobworkReturnFormsTests() { MessageBoxes.CloseAll(); }

        public void Dispose()
        {
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from unit_master where UM_Id in (@p0, @p1)", Unit, Unit + 1);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
        }

        public JobworkReturnFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.JobworkReturnedAcc = ReturnAcc;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.PurchaseAcc = PurchaseAcc;
            Dispose();
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Worker, ReturnAcc, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Worker, ReturnAcc, PurchaseAcc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'S7 Worker', 0, 'A', '', 'F'), (@p1, 'S7 Jobwork Return', 0, 'A', '', 'F'), (@p2, 'S7 Purchases', 0, 'G', '', 'F'), (@p3, 'S7 Purchase', @p2, 'A', '', 'F')",
                Worker, ReturnAcc, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, " +
                "AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_RateListId, AD_CommRate) values " +
                "(@p0, '', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p1, 'JWR', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p2, 'S7P', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)",
                Worker, ReturnAcc, PurchaseAcc);
            Zero_Numbers("account_master", "AM_AccId", Worker, ReturnAcc);
            Zero_Numbers("account_master", "AM_AccId", PurchaseAcc, PurchaseAcc);
            Zero_Numbers("account_detail", "AD_AccId", Worker, ReturnAcc);
            Zero_Numbers("account_detail", "AD_AccId", PurchaseAcc, PurchaseAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemGrp, Item);
            // the item with its unit and HSN entry, as the item screen saves it (the item reader joins both)
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (@p0, 'S7U')", Unit);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5207')", Hsn);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag, IM_UnitId, IM_HSNId) values (@p0, 'S7 Group', 0, 'G', 'F', 0, 0), (@p1, 'S7 Cloth', @p0, 'I', 'F', @p2, @p3)", ItemGrp, Item, Unit, Hsn);
            Zero_Numbers("items", "IM_ItemId", ItemGrp, Item);
            // account 0 ("-") stands for "no agent"
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>Sets the numeric columns the rows leave null to 0, as the program's saves do.</summary>
        static void Zero_Numbers(string table, string key, long id1, long id2)
        {
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal','int','tinyint','double')", cn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(r.GetString(0) + " = ifnull(" + r.GetString(0) + ", 0)");
            }
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols) + " where " + key + " in (@p0, @p1)", id1, id2);
        }

        /// <summary>Jobwork Return New's line of 4 pcs at 25 for the worker, saved as its save button
        /// does past the licence check; the prefix its return account gave it comes back too.</summary>
        static long Save_Return(Form main, out string prefix)
        {
            long id;
            var form = new frmJobworkPurchaseReturnNew { MdiParent = main };
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmJobworkPurchaseReturnNew_Activated");
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                prefix = FormsDriver.Get<TextBox>(form, "txtPrefix").Text;
                var worker = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstWorker");
                worker.SelId = (int)Worker; worker.SelText = "S7 Worker";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                item.SelGroupId = ItemGrp; item.SelGroup = "S7 Group";
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "S7-1";

                // the save button's own steps past its licence check
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                var refs = FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(form, "ObjreferenceMLst");
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save_JobworkReturn(bill, refs);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);
            }
            finally { form.Close(); }
            return id;
        }

        /// <summary>The list of the period around today, with the return's row made current.</summary>
        static DataGridView List_Row(frmJobworkPurchaseReturnList list, long id)
        {
            list.Show();
            Application.DoEvents();
            FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = DateTime.Today.AddDays(-1);
            FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = DateTime.Today.AddDays(1);
            FormsDriver.Click(list, "btnShow_Click");
            Assert.True(FormsDriver.Said() is var s2 && s2 == "", s2);
            var rows = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            for (int r = 0; r < rows.Rows.Count; r++)
                if (Convert.ToString(rows[0, r].Value) == id.ToString()) rows.CurrentCell = rows[1, r];
            Assert.Equal(id.ToString(), Convert.ToString(rows[0, rows.CurrentCell.RowIndex].Value));
            return rows;
        }

        [Fact]
        public void Jobwork_return_is_saved_listed_reopened_and_updated()
        {
            var main = new Form { IsMdiContainer = true };
            main.Show();
            string prefix;
            long id = Save_Return(main, out prefix);
            // the jobwork return account gives the return its prefix
            Assert.Equal("JWR", prefix);
            Assert.Equal("JWR|S7-1|" + ReturnAcc + "|100.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("4.000|25.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // the pieces go out of stock
            Assert.Equal("-|4.000", TestDb.Scalar("select concat(S_QtySign, '|', S_Qty) from stock_master where S_Id = @p0 and S_ItemId = @p1", id, Item));

            var list = new frmJobworkPurchaseReturnList { MdiParent = main };
            try
            {
                var rows = List_Row(list, id);
                int row = rows.CurrentCell.RowIndex;
                Assert.Equal("S7 Worker|100.00", rows[4, row].Value + "|" + rows[6, row].Value);

                // its Edit reopens the return in the entry screen with its line and amount
                FormsDriver.Click(list, "btnEdit_Click");
                Application.DoEvents();
                var edit = Application.OpenForms.OfType<frmJobworkPurchaseReturnNew>().Single();
                try
                {
                    Assert.True(FormsDriver.Said() is var s3 && s3 == "", s3);
                    Assert.Equal("S7-1", FormsDriver.Get<TextBox>(edit, "txtPurchaseInvNo").Text);
                    var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                    Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                    Assert.Equal(ItemGrp.ToString(), grid[2, 1].Value.ToString());
                    Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));

                    // and saves it again as an update of the same return
                    FormsDriver.Get<TextBox>(edit, "txtRemarks").Text = "S7 changed";
                    FormsDriver.Call(edit, "Set_DataObject");
                    var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(edit, "ObjInvoice");
                    bill.SaveFlag = "Edit"; bill.WhereCondition = "IM_Id=" + id;
                    var refs = FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(edit, "ObjreferenceMLst");
                    long saved = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(edit, "ObjPurchaseDL").Save_JobworkReturn(bill, refs);
                    string said = FormsDriver.Said();
                    Assert.True(saved > 0 && said == "", said);
                }
                finally { edit.Close(); }
            }
            finally { list.Close(); main.Close(); }
            Assert.Equal("S7 changed|100.000", TestDb.Scalar("select concat(IM_Remarks1, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0", id)));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0 and S_ItemId = @p1", id, Item)));
        }

        /// <summary>On a new company's Jobwork Return A/C (its prefix JR, the type its stock lines take
        /// and its delete looks for) the list's Delete removes the return and its stock lines.</summary>
        [Fact]
        public void Jobwork_return_on_the_started_ledger_is_deleted_with_its_stock()
        {
            Program.oGlobal.JobworkReturnedAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini", "Global", "JobworkReturnedAcc", "0"));
            var main = new Form { IsMdiContainer = true };
            main.Show();
            var list = new frmJobworkPurchaseReturnList { MdiParent = main };
            string prefix;
            long id = Save_Return(main, out prefix);
            // vouchers that other classes' deleted bills left under the same id (the delete reads ten at most)
            TestDb.Exec("delete from vouchers where V_Id = @p0 and V_AccId not in (@p1, @p2)", id, Worker, Program.oGlobal.JobworkReturnedAcc);
            MessageBoxes.Answer = DialogResult.Yes;
            try
            {
                List_Row(list, id);
                FormsDriver.Click(list, "btnDelete_Click");
                Application.DoEvents();
            }
            finally { MessageBoxes.Answer = DialogResult.None; main.Close(); }
            string said = FormsDriver.Said();
            Assert.True(0 == Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", id)), said);
            Assert.True(0 == Convert.ToInt32(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0 and S_AccId = @p1", id, Worker)), said + " " + prefix);
        }

        /// <summary>A line in metres is priced on its metres: 12.5 m (2 pcs) at 10 comes to 125.</summary>
        [Fact]
        public void Jobwork_return_line_in_metres_is_priced_on_its_metres()
        {
            var form = new frmJobworkPurchaseReturnNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmJobworkPurchaseReturnNew_Activated");
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                item.SelGroupId = ItemGrp; item.SelGroup = "S7 Group";
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "MTRS";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "2";
                FormsDriver.Get<TextBox>(form, "txtMeterQty").Text = "12.5";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "10";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(125, Convert.ToDouble(grid[35, 1].Value));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Process_purchase_bill_is_saved()
        {
            // the bill's unit list opens at the company's second unit
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit, UM_UnitCode) values (@p0, 'S7V', 'S7V')", Unit + 1);
            Program.lstUnitMaster = Program.ObjUnitMasterDL.ReadAll();
            var form = new frmPurchaseNewPeocess();
            long id;
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmPurchaseNewPeocess_Activated");
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                // the purchase account gives the bill its prefix
                Assert.Equal("S7P", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                sup.SelId = (int)Worker; sup.SelText = "S7 Worker";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), ItemGrp);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S7 Cloth";
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "40";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(120, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "S7-P";

                // the save button's own steps past its licence check
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(bill);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);
            }
            finally { form.Close(); }
            Assert.Equal("S7-P|" + PurchaseAcc + "|120.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("3.000|40.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
        }
    }
}
