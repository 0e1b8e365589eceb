using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Challan;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Issue #24: the purchase challan list's (menu "List Purchase Challan") "Generate Purchase"
    /// opens the purchase bill frmPurchaseNew filled from the ticked challans, and the bill's save
    /// marks them billed. Supplier 987841, purchase account 987843 under group 987842, item 987845
    /// of group 987844.
    /// </summary>
    public class PurchaseFromChallansFormsTests : IDisposable
    {
        const long Supplier = 987841, PurchaseGrp = 987842, PurchaseAcc = 987843, Group = 987844, Item = 987845, Unit = 987846, Hsn = 987847;
        const string OrderNo = "PS7B", BillNo = "PS7B-9781";
        readonly long oldGrp, oldAcc;

        static PurchaseFromChallansFormsTests() { MessageBoxes.CloseAll(); }

        public PurchaseFromChallansFormsTests()
        {
            FormsDriver.Open_Company();
            oldGrp = Program.oGlobal.GrpPurchase; oldAcc = Program.oGlobal.PurchaseAcc;
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.PurchaseAcc = PurchaseAcc;
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Flag, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values " +
                "(@p0, 'S7B Supplier', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p1, 'S7B Purchases', 0, 0, 'G', '', 0, 0, 0, 'F'), (@p2, 'S7B Purchase', @p1, 0, 'A', '', 0, 0, 0, 'F')",
                Supplier, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_City, AD_PrintingAddress, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, '', 'Surat', 'Surat Road', 'F', 'F', 'F', 'F', 'F'), (@p1, 'S7B', '', '', 'F', 'F', 'F', 'F', 'F')", Supplier, PurchaseAcc);
            // the other numeric columns as the account screen's save leaves them
            foreach (var t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                var p = t.Split('|');
                var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double')", p[0]));
                TestDb.Exec("update " + p[0] + " set " + cols + " where " + p[1] + " in (@p0, @p1)", Supplier, PurchaseAcc);
            }
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from items where IM_ItemId = 0")) == 0)
                TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (0, '-', 'I', 0, 0, 0, 0, 0, 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'S7B Group', 'G', 0, 0, 0, 0, 'F')", Group);
            // the item's unit and HSN, as Item New saves them
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_UnitId, IM_HSNId, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'S7B Item', 'I', @p1, @p2, @p3, 0, 0, 0, 0, 0, 'F')", Item, Group, Unit, Hsn);
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode, UM_Unit) values (@p0, 'S7B', 'S7B Pcs')", Unit);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5208')", Hsn);
        }

        public void Dispose()
        {
            Cleanup();
            Program.oGlobal.GrpPurchase = oldGrp; Program.oGlobal.PurchaseAcc = oldAcc;
        }

        static void Cleanup()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmPurchaseChallanGSTNew || f is frmListPurchaseChallan || f is frmPurchaseNew).ToList())
                f.Close();
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Supplier);
            TestDb.Exec("delete from purchasechallan_transaction where IT_Id in (select IM_Id from purchasechallan_master where IM_OrderNo = @p0)", OrderNo);
            TestDb.Exec("delete from purchasechallan_master where IM_OrderNo = @p0", OrderNo);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Supplier, PurchaseAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Supplier, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
        }

        [Fact]
        public void Generate_purchase_fills_the_bill_from_the_ticked_challan_and_its_save_marks_it_billed()
        {
            // A challan of 2 pcs at 100 saved by the GST purchase challan screen.
            var entry = new frmPurchaseChallanGSTNew();
            entry.Show();
            Application.DoEvents();
            FormsDriver.Click(entry, "frmPurchaseChallanGSTNew_Activated");
            var unit = FormsDriver.Get<ComboBox>(entry, "cmbUnit");
            unit.SelectedIndex = unit.FindStringExact("S7B Pcs");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
            cust.SelId = (int)Supplier; cust.SelText = "S7B Supplier";
            FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "9781";
            FormsDriver.Get<TextBox>(entry, "txtOrderNo").Text = OrderNo;
            FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = BillNo;
            FormsDriver.Get<ComboBox>(entry, "cmbRegisterd").Text = "Registered";
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "S7B Item";
            var hsn = FormsDriver.Get<ObbeNix.ObbeNixHSN>(entry, "alstHSNCode");
            hsn.SelId = (int)Hsn; hsn.SelText = "5208";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "100";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
            FormsDriver.Click(entry, "btnAdd_Click");
            FormsDriver.Call(entry, "Set_DataObject");
            var ch = FormsDriver.Get<ABM6_Challan.Defination.PChallan>(entry, "ObjInvoice");
            ch.SaveFlag = "New"; ch.WhereCondition = "";
            Assert.True(new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal).Save(ch) > 0, FormsDriver.Said());
            entry.Close();
            long challanId = Convert.ToInt64(TestDb.Scalar("select IM_Id from purchasechallan_master where IM_OrderNo = @p0", OrderNo));

            // The list, filtered by the supplier's bill number: tick it and Generate Purchase.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "T");
            var list = new frmListPurchaseChallan();
            list.Show();
            Application.DoEvents();
            FormsDriver.Click(list, "frmListPurchaseChallan_Activated");
            FormsDriver.Get<TextBox>(list, "txtPurcInvNo").Text = BillNo;
            list.Fill_InviceGridView();
            var rows = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            Assert.Equal(challanId.ToString(), rows["IM_Id", 0].Value.ToString());
            rows[0, 0].Value = true;
            // (the list's totals row raises an error of its own under Mono: not this job's)
            FormsDriver.Said();
            FormsDriver.Click(list, "btndirectInvoice_Click");
            Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);

            // The bill opens with the challan's supplier, number and line.
            var bill = Application.OpenForms.OfType<frmPurchaseNew>().Single();
            Assert.Equal(challanId.ToString(), bill.strChallanId);
            Assert.Equal((int)Supplier, FormsDriver.Get<ObbeNix.ObbeNixGrid>(bill, "alstCustomer").SelId);
            Assert.Equal(BillNo, FormsDriver.Get<TextBox>(bill, "txtChallanNo").Text);
            var grid = FormsDriver.Get<DataGridView>(bill, "dataGridView1");
            Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
            Assert.Equal(200, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));

            // Its save (the save button's steps past the licence check of the date).
            FormsDriver.Get<TextBox>(bill, "txtPurchaseInvNo").Text = BillNo;
            FormsDriver.Call(bill, "Set_DataObject");
            var pur = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(bill, "ObjInvoice");
            pur.SaveFlag = "New"; pur.WhereCondition = "";
            long id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(bill, "ObjPurchaseDL").Save(pur);
            Assert.True(id > 0, FormsDriver.Said());
            Assert.Equal(challanId + "|200.000", TestDb.Scalar("select concat(IM_ChallanIds, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("2.000|100.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            Assert.Equal("T|" + id, TestDb.Scalar("select concat(IM_Cleared, '|', IM_ChallanIds) from purchasechallan_master where IM_Id = @p0", challanId));
            // The 2 pcs came in once: the challan moved them, the bill made from it moves nothing.
            Assert.Equal(2m, Convert.ToDecimal(TestDb.Scalar("select sum(if(S_QtySign = '-', -S_Qty, S_Qty)) from stock_master where S_ItemId = @p0", Item)));
            Assert.Equal("", FormsDriver.Said());
        }
    }
}
