using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Challan;
using ABM_6.Forms.GPurchase;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The purchase challan, GST jobwork bill, purchase returns and purchase lists as their screens
    /// join them: supplier 979911 under group 979901 (state 27), item 979931 of group 979932, HSN
    /// 979941; purchase bills of the supplier, purchase challan 979951.
    /// </summary>
    public class PurchaseEntriesFormsTests : IDisposable
    {
        const long Suppliers = 979901, Supplier = 979911, Item = 979931, ItemGrp = 979932, Hsn = 979941, Challan = 979951, Bill = 979961, EmptyGrp = 979971;

        static PurchaseEntriesFormsTests() { MessageBoxes.CloseAll(); }

        readonly long oldSuppliers, oldPurchaseGrp, oldGstPurchaseAcc;

        public PurchaseEntriesFormsTests()
        {
            FormsDriver.Open_Company();
            oldSuppliers = Program.oGlobal.GrpSupplier;
            oldPurchaseGrp = Program.oGlobal.GrpPurchase;
            oldGstPurchaseAcc = Program.oGlobal.GSTPurchaseAcc;
            Program.oGlobal.GrpSupplier = Suppliers;
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'PE Creditors', 0, 'G', '', 'F'), (@p1, 'PE Supplier', @p0, 'A', '', 'F')", Suppliers, Supplier);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_GStateCode, AD_GSTType, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values (@p0, '27', 'Registered', 'F', 'F', 'F', 'F', 'F')", Supplier);
            GPurchaseDressFromChallanFormsTests.No_Nulls("account_detail", "AD_AccId", Supplier);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'PE Fabrics', 0, 'G', 'F'), (@p1, 'PE Cloth', @p0, 'I', 'F')", ItemGrp, Item);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5208')", Hsn);
        }

        public void Dispose()
        {
            Cleanup();
            Program.oGlobal.GrpSupplier = oldSuppliers;
            Program.oGlobal.GrpPurchase = oldPurchaseGrp;
            Program.oGlobal.GSTPurchaseAcc = oldGstPurchaseAcc;
        }

        static void Cleanup()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmPurchaseChallanGSTNew || f is frmGJobworkPurchaseNew || f is frmPurchaseReturnBELSAREXNew
                || f is frmPurchaseReturnNew || f is frmPurchaseReturnListBELSAREX || f is frmPurchaseCALRIVIOList || f is frmGPurchaseOBDEZAList || f is frmGPurchasediscountBELLEVIONew).ToList())
                f.Close();
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            TestDb.Exec("delete from purchasechallan_master where IM_Id in (@p0, @p1)", Challan, Challan + 1);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Supplier);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Suppliers, Supplier);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemGrp, Item);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
        }

        static T Open<T>(T form, string activated) where T : Form
        {
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, activated);
            return form;
        }

        /// <summary>Raises a picker's ShowList as its typing does, before it opens its list.</summary>
        static void Show_List(ObbeNix.ObbeNixGrid picker)
        {
            typeof(ObbeNix.ObbeNixGrid).GetMethod("OnShowList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
        }

        [Fact]
        public void Purchase_challan_supplier_picker_lists_the_supplier_group_and_takes_the_supplier()
        {
            var entry = Open(new frmPurchaseChallanGSTNew(), "frmPurchaseChallanGSTNew_Activated");
            FormsDriver.Said();
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
            Show_List(cust);
            Assert.Equal(Suppliers.ToString(), cust.GrpNo);
            Assert.Same(Program.MyCmp2, cust.objCmp);
            cust.SelText = "PE Supplier"; cust.SelId = (int)Supplier;
            Assert.Equal(Supplier, Program.oGlobal.SelectedSupplierId);
            Assert.Equal("27", FormsDriver.Get<TextBox>(entry, "txtGStateCode").Text);
            Assert.Equal("", FormsDriver.Said());
        }

        [Fact]
        public void Gst_jobwork_bill_adds_a_line_by_its_add_button()
        {
            var entry = Open(new frmGJobworkPurchaseNew { SaveFlag = "New", Flag = "N" }, "frmGJobworkPurchaseNew_Activated");
            FormsDriver.Said();
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), ItemGrp);
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "PE Cloth";
            FormsDriver.Get<ComboBox>(entry, "cmbPCSMtrs").Text = "PCS";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "4";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "25";
            FormsDriver.Get<TextBox>(entry, "txtDesign").Text = "D-7";
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FormsDriver.Get<Button>(entry, "btnAdd"), new object[] { EventArgs.Empty });
            Assert.Equal("", FormsDriver.Said());
            var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
            Assert.Equal(Item.ToString(), Convert.ToString(grid[4, 1].Value));
            Assert.Equal("I", Convert.ToString(grid[10, 1].Value));
            // the design stands under the Design header (its challan line id's column is hidden)
            var design = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && c.HeaderText == "Design");
            Assert.Equal("D-7", Convert.ToString(grid[design.Index, 1].Value));
        }

        [Fact]
        public void Gst_jobwork_bill_keeps_its_line_and_remarks_when_it_is_activated_again()
        {
            var entry = Open(new frmGJobworkPurchaseNew { SaveFlag = "New", Flag = "N" }, "frmGJobworkPurchaseNew_Activated");
            FormsDriver.Said();
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), ItemGrp);
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "PE Cloth";
            FormsDriver.Get<ComboBox>(entry, "cmbPCSMtrs").Text = "PCS";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "4";
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "25";
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FormsDriver.Get<Button>(entry, "btnAdd"), new object[] { EventArgs.Empty });
            FormsDriver.Get<TextBox>(entry, "txtRemarks").Text = "half entered";
            // the user comes back to the bill from another window
            FormsDriver.Click(entry, "frmGJobworkPurchaseNew_Activated");
            var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
            Assert.Equal(Item.ToString(), Convert.ToString(grid[4, 1].Value));
            Assert.Equal("half entered", FormsDriver.Get<TextBox>(entry, "txtRemarks").Text);
        }

        /// <summary>A purchase bill of one line on the HSN, as the GST screens save it.</summary>
        static void Insert_Bill(long id, string suffix, DateTime? date = null)
        {
            TestDb.Exec("insert into purchase_master (IM_Id, IM_CustId, IM_Date, IM_InvNo, IM_InvoiceNo, IM_Suffix, IM_Type, IM_BillAmt, IM_Year, IM_ChallanIds) values (@p0, @p1, @p4, 1, 'PE-1', @p2, 'P', 100, @p3, '')", id, Supplier, suffix, Program.CurrentYear, date ?? new DateTime(2024, 6, 10));
            GPurchaseDressFromChallanFormsTests.No_Nulls("purchase_master", "IM_Id", id);
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_ItemId1, IT_HSNId, IT_Pcs, IT_RateType, IT_InvQty, IT_StockQty, IT_Rate, IT_SubTotal, IT_ChallanId) values (@p0, 1, @p1, @p1, @p2, 4, 'P', 4, 4, 25, 100, 0)", id, Item, Hsn);
            GPurchaseDressFromChallanFormsTests.No_Nulls("purchase_transaction", "IT_Id", id);
        }

        [Fact]
        public void Purchase_return_edit_keeps_the_hsn_of_its_lines()
        {
            Insert_Bill(Bill, "PR");
            var entry = Open(new frmPurchaseReturnBELSAREXNew { SaveFlag = "Edit", Flag = "N", ItemId = Bill, GvId = Bill }, "frmPurchaseReturnBELSAREXNew_Activated");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
            cust.SelText = "PE Supplier"; cust.SelId = (int)Supplier;
            FormsDriver.Said();
            // the edit's lines keep their HSN in the column its save reads them from
            entry.Fillgv(Bill);
            Assert.Equal("", FormsDriver.Said());
            Assert.Equal(Hsn, Convert.ToInt64(FormsDriver.Get<DataGridView>(entry, "dataGridView1")[12, 1].Value));
        }

        [Fact]
        public void Purchase_return_edit_reopens_a_plain_return_tax_free_on_the_purchase_return_account()
        {
            // a return of Invoice > Purchase Return New (no tax type) on a new company's Purchase
            // Return A/C, which the Edit entry offers under the tax type TaxFree
            Program.oGlobal.GrpPurchase = 10100301;
            Program.oGlobal.PurchaseReturnedAcc = 29900205;
            Insert_Bill(Bill, "PR");
            TestDb.Exec("update purchase_master set IM_SalesAccId = 29900205 where IM_Id = @p0", Bill);
            var entry = Open(new frmPurchaseReturnBELSAREXNew { SaveFlag = "Edit", Flag = "N", ItemId = Bill, GvId = Bill }, "frmPurchaseReturnBELSAREXNew_Activated");
            FormsDriver.Said();
            entry.Fill_ControlsWithData(Bill);
            FormsDriver.Said();
            Assert.Equal("TaxFree", FormsDriver.Get<ComboBox>(entry, "cmbtaxtype").Text);
            Assert.Equal(29900205L, Convert.ToInt64(((Weldano.AmisysItem)FormsDriver.Get<ComboBox>(entry, "cmbsales").SelectedItem).Value));
        }

        [Fact]
        public void Deleting_a_bill_from_a_challan_gives_the_challan_back_and_its_list_row()
        {
            Insert_Bill(Bill, "");
            // the challan the bill cleared, and another that no bill cleared ('' as a challan keeps it)
            TestDb.Exec("insert into purchasechallan_master (IM_Id, IM_CustId, IM_Cleared, IM_ChallanIds) values (@p0, @p1, 'T', @p2), (@p3, @p1, 'F', '')", Challan, Supplier, Bill.ToString(), Challan + 1);
            var list = Open(new frmPurchaseCALRIVIOList(), "frmPurchaseCALRIVIOList_Activated");
            var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            period.FromDate = new DateTime(2024, 6, 9); period.ToDate = new DateTime(2024, 6, 11);
            list.Fill_InviceGridView();
            FormsDriver.Said();
            FormsDriver.Set(list, "GvId", Bill);
            list.DELETE_Function();
            Assert.Equal("Record Deleted Successfully.", FormsDriver.Said());
            Assert.Equal("F|0", TestDb.Scalar("select concat(IM_Cleared, '|', IM_ChallanIds) from purchasechallan_master where IM_Id = @p0", Challan));
        }

        [Fact]
        public void Deleting_the_current_bill_of_two_leaves_the_other_and_its_totals_row()
        {
            Insert_Bill(Bill, "");
            Insert_Bill(Bill + 1, "", new DateTime(2024, 6, 11));
            var list = Open(new frmPurchaseCALRIVIOList(), "frmPurchaseCALRIVIOList_Activated");
            var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            period.FromDate = new DateTime(2024, 6, 9); period.ToDate = new DateTime(2024, 6, 12);
            list.Fill_InviceGridView();
            FormsDriver.Said();
            var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            // the second bill is the current row, as Delete takes it
            dg.CurrentCell = dg["IM_Date", 1];
            FormsDriver.Set(list, "intRow", 1);
            FormsDriver.Set(list, "GvId", Bill + 1);
            list.DELETE_Function();
            Assert.Equal("Record Deleted Successfully.", FormsDriver.Said());
            Assert.Equal(2, dg.Rows.Count);
            Assert.Equal(Bill.ToString(), Convert.ToString(dg["IM_Id", 0].Value));
            Assert.Equal(100m, Convert.ToDecimal(dg["IM_BillAmt", 1].Value));
        }

        [Fact]
        public void Gst_purchase_list_opens_with_its_bills_and_their_totals()
        {
            // a GST purchase account of the purchase group (the list's account combo)
            Program.oGlobal.GrpPurchase = Suppliers;
            Program.oGlobal.GSTPurchaseAcc = Supplier;
            TestDb.Exec("update account_master set AM_Type = 'G' where AM_AccId = @p0", Supplier);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // a GST bill of today, in the period the list opens with
            Insert_Bill(Bill, "", DateTime.Today);
            TestDb.Exec("update purchase_master set IM_Prefix = 'PE', IM_SalesAccId = @p1, IM_TaxTypeId = 10, IM_GTotalAmt01 = 100, IM_GTaxable = 100 where IM_Id = @p0", Bill, Supplier);
            var list = Open(new frmGPurchaseOBDEZAList(), "frmGPurchaseOBDEZAList_Activated");
            var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
            period.FromDate = DateTime.Today.AddDays(-1); period.ToDate = DateTime.Today.AddDays(1);
            list.Fill_InvoiceGridView();
            Assert.Equal("", FormsDriver.Said());
            var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            Assert.Equal(Bill.ToString(), Convert.ToString(dg["IM_Id", 0].Value));
            Assert.Equal(100m, Convert.ToDecimal(dg["IM_GTaxable", dg.Rows.Count - 1].Value));
        }

        [Fact]
        public void Gst_purchase_entry_shows_its_invoice_type_by_name()
        {
            Insert_Bill(Bill, "");
            TestDb.Exec("delete from z_taxtype where Z_Id = 10");
            TestDb.Exec("insert into z_taxtype (Z_Id, z_taxtype, Z_Flag, Z_InvType) values (10, 'GST', 'Y', '2')");
            TestDb.Exec("delete from z_invoicetype where Z_Id = 2");
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (2, 'Tax Invoice')");
            // opened as the GST purchase list's Edit opens it
            var entry = Open(new frmGPurchasediscountBELLEVIONew { SaveFlag = "Edit", Flag = "N" }, "frmGPurchasediscountBELLEVIONew_Activated");
            FormsDriver.Said();
            entry.Fill_ControlsWithData(Bill);
            string said = FormsDriver.Said();
            var cmb = FormsDriver.Get<ComboBox>(entry, "cmbInvType");
            Assert.True(cmb.Items.Count > 0, said);
            Assert.NotEqual("System.Data.DataRowView", cmb.Text);
            var nan = entry.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(f => f.GetValue(entry)).OfType<TextBox>().Where(t => t.Text == "NaN").Select(t => t.Name);
            Assert.Equal("", string.Join(",", nan));
        }

        [Fact]
        public void Gst_purchase_entry_takes_a_tax_amount_typed_by_hand_on_the_discounted_amount()
        {
            var entry = Open(new frmGPurchasediscountBELLEVIONew { SaveFlag = "New", Flag = "N" }, "frmGPurchasediscountBELLEVIONew_Activated");
            try
            {
                FormsDriver.Said();
                // 3 pieces at 100 with a 10 discount, CGST 9
                FormsDriver.Get<RadioButton>(entry, "rdRate").Checked = true;
                FormsDriver.Get<TextBox>(entry, "txtcgstper").Text = "9";
                foreach (string box in new[] { "txtsgstper", "txtIgstPer", "txtCessPer" })
                    FormsDriver.Get<TextBox>(entry, box).Text = "0";
                FormsDriver.Get<TextBox>(entry, "txtDiscper").Text = "10";
                FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "3";
                FormsDriver.Get<TextBox>(entry, "txtRateNetAmt").Text = "100";
                Assert.True("270" == FormsDriver.Get<TextBox>(entry, "txtTaxableAmt").Text, FormsDriver.Said());
                // the CGST amount typed over by hand
                FormsDriver.Get<TextBox>(entry, "txtcgstAmt").Text = "25";
                Assert.Equal("295", FormsDriver.Get<TextBox>(entry, "txtNetAmt").Text);
            }
            finally { entry.Close(); }
        }

        [Fact]
        public void Purchase_return_new_gets_the_return_suffix_and_shows_its_supplier_above_the_grid()
        {
            var entry = Open(new frmPurchaseReturnNew { SaveFlag = "New" }, "frmPurchaseReturnNew_Activated");
            FormsDriver.Said();
            FormsDriver.Call(entry, "Clear_Controls");
            Assert.Equal("PR", FormsDriver.Get<TextBox>(entry, "txtSuffix").Text);
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
            Assert.True(cust.Bottom <= FormsDriver.Get<DataGridView>(entry, "dataGridView1").Top);
        }

        [Fact]
        public void Purchase_return_list_opens_for_a_purchase_group_without_accounts()
        {
            Program.oGlobal.GrpPurchase = EmptyGrp;
            var list = Open(new frmPurchaseReturnListBELSAREX(), "frmPurchaseReturnListBELSAREX_Activated");
            list.fill_comboSales();
            Assert.Equal("", FormsDriver.Said());
        }
    }
}
