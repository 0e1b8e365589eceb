using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The purchase bill the main window's "Purchase Invoice New" opens (frmPurchaseNew, grid laid
    /// out from AMI.ini's [PurchaseInvoiceNew]) and the purchase list whose Edit reopens it, and the
    /// purchase return list (frmPurchaseReturnListBELSAREX, layout [DBPurchaseReturnList]): supplier 989611, purchase account 989622 under
    /// group 989602, item 989631 of group 989651.
    /// </summary>
    public class PurchaseNewListsFormsTests : IDisposable
    {
        const long Supplier = 989611, PurchaseGrp = 989602, PurchaseAcc = 989622, Item = 989631, ItemGrp = 989651, Hsn = 989641, Return = 989661;

        static PurchaseNewListsFormsTests() { MessageBoxes.CloseAll(); }

        public void Dispose()
        {
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Supplier);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Supplier);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
        }

        public PurchaseNewListsFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpPurchase = PurchaseGrp;
            Program.oGlobal.PurchaseAcc = PurchaseAcc;
            Dispose();
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Supplier, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Supplier, PurchaseAcc);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'S6 Supplier', 0, 'A', '', 'F'), (@p1, 'S6 Purchases', 0, 'G', '', 'F'), (@p2, 'S6 Purchase', @p1, 'A', '', 'F')",
                Supplier, PurchaseGrp, PurchaseAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, " +
                "AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_RateListId, AD_CommRate) values " +
                "(@p0, '', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p1, 'S6P', 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0)",
                Supplier, PurchaseAcc);
            // the other numeric columns as the account screen's save leaves them
            Zero_Numbers("account_master", "AM_AccId", Supplier, PurchaseAcc);
            Zero_Numbers("account_detail", "AD_AccId", Supplier, PurchaseAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemGrp, Item);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'S6 Group', 0, 'G', 'F'), (@p1, 'S6 Cloth', @p0, 'I', 'F')", ItemGrp, Item);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>
        /// Sets the numeric (and, with texts, the text) columns the rows leave null to 0 (''), as
        /// the program's saves do.
        /// </summary>
        static void Zero_Numbers(string table, string key, long id1, long id2, bool texts = false)
        {
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name, data_type from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal','int','tinyint','double','varchar','char')", cn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (!r.GetString(1).Contains("char")) cols.Add(r.GetString(0) + " = ifnull(" + r.GetString(0) + ", 0)");
                        else if (texts) cols.Add(r.GetString(0) + " = ifnull(" + r.GetString(0) + ", '')");
            }
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols) + " where " + key + " in (@p0, @p1)", id1, id2);
        }

        static frmPurchaseNew Open(string saveFlag)
        {
            var form = new frmPurchaseNew { SaveFlag = saveFlag };
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Purchase_bill_is_saved_listed_reopened_and_deleted()
        {
            var form = Open("New");
            long id;
            try
            {
                Assert.True(FormsDriver.Said() is var s0 && s0 == "", s0);
                // the purchase account gives the bill its prefix
                Assert.Equal("S6P", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                var sup = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustomer");
                sup.SelId = (int)Supplier; sup.SelText = "S6 Supplier";
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(form, "cmbGroup"), ItemGrp);
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstItem");
                item.SelId = (int)Item; item.SelText = "S6 Cloth";
                FormsDriver.Get<ComboBox>(form, "cmbPCSMtrs").Text = "PCS";
                FormsDriver.Get<TextBox>(form, "txtPcs").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "25";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "S6-1";

                // the save button's own steps past its licence check
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New"; bill.WhereCondition = "";
                id = FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(form, "ObjPurchaseDL").Save(bill);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);
            }
            finally { form.Close(); }
            Assert.Equal("S6-1|" + PurchaseAcc + "|100.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("4.000|25.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // its line, of an item group (not the GST charges group), goes into stock
            Assert.Equal("4.000", Convert.ToString(TestDb.Scalar("select sum(S_Qty) from stock_master where S_Id = @p0 and S_ItemId = @p1", id, Item)));

            // the bill's reader joins each line's second item and HSN entry
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5208')", Hsn);
            TestDb.Exec("update purchase_transaction set IT_ItemId1 = @p1, IT_HSNId = @p2 where IT_Id = @p0", id, Item, Hsn);

            // the purchase list (frmPurchaseCALRIVIOList, layout [DBPurchasesInvoiceList]) finds it
            var list = new frmPurchaseCALRIVIOList();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmPurchaseCALRIVIOList_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = DateTime.Today.AddDays(-1); period.ToDate = DateTime.Today.AddDays(1);
                list.Fill_InviceGridView();
                Assert.True(FormsDriver.Said() is var s2 && s2 == "", s2);
                var rows = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                for (int r = 0; r < rows.Rows.Count; r++)
                    if (Convert.ToString(rows["IM_Id", r].Value) == id.ToString()) row = r;
                Assert.True(row >= 0);
                Assert.Equal(100, Convert.ToDouble(rows["Pending", row].Value));

                // its Edit (of the ticked bill) reopens it in the entry screen with its line and amount
                rows[0, row].Value = true;
                FormsDriver.Click(list, "btnEdit_Click");
                var edit = Application.OpenForms.OfType<frmPurchaseNew>().Single();
                try
                {
                    Assert.True(FormsDriver.Said() is var s3 && s3 == "", s3);
                    Assert.Equal("S6-1", FormsDriver.Get<TextBox>(edit, "txtPurchaseInvNo").Text);
                    var grid = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
                    Assert.Equal(Item.ToString(), grid[4, 1].Value.ToString());
                    Assert.Equal(100, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));

                    // saved again (its save past the licence check), the bill keeps its line
                    FormsDriver.Get<TextBox>(edit, "txtPurchaseInvNo").Text = "S6-2";
                    FormsDriver.Call(edit, "Set_DataObject");
                    var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(edit, "ObjInvoice");
                    bill.SaveFlag = "Edit"; bill.WhereCondition = "IM_Id=" + bill.Id__IM_Id;
                    Assert.True(FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(edit, "ObjPurchaseDL").Save(bill) > 0, FormsDriver.Said());
                    Assert.Equal("S6-2|100.000", TestDb.Scalar("select concat(IM_CustRefNo, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
                    Assert.Equal("4.000|25.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
                }
                finally { edit.Close(); }

                // and its Delete removes the bill with its lines
                FormsDriver.Set(list, "GvId", id);
                list.DELETE_Function();
            }
            finally { list.Close(); }
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0", id)));
        }

        [Fact]
        public void Purchase_return_is_listed_reopened_and_deleted()
        {
            // a purchase return (prefix and suffix PR) to the purchase account of 6 pcs for 300
            TestDb.Exec("insert into purchase_master (IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_ChallanDate, IM_LRDate, IM_Year, IM_CustId, IM_SalesAccId, IM_AgentId, IM_HasteId, IM_BillAmt, IM_CustRefNo) values " +
                "(@p0, 1, 1, 1, 'P', 'PR', 'PR', 1, 'PR-S6', @p1, @p1, @p1, '2024-2025', @p2, @p3, 0, 0, 300, 'S6-R')", Return, DateTime.Today, Supplier, PurchaseAcc);
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Mtrs, IT_Rate, IT_SubTotal) values (@p0, 1, @p1, 6, 0, 50, 300)", Return, Item);
            Zero_Numbers("purchase_master", "IM_Id", Return, Return, true);
            Zero_Numbers("purchase_transaction", "IT_Id", Return, Return, true);
            // each charge and tax kept as the save writes it ("id,perc,rate,row,operator")
            var percs = new System.Collections.Generic.List<string>();
            for (int n = 1; n <= 15; n++) percs.Add(string.Format("IM_Charges{0:00}Perc = '0,0,0,0,#'", n));
            for (int n = 1; n <= 10; n++) percs.Add(string.Format("IM_Tax{0:00}Perc = '0,0,0,0,#'", n));
            TestDb.Exec("update purchase_master set " + string.Join(", ", percs) + " where IM_Id = @p0", Return);
            // saved on the purchase return account, as Purchase Return New saves it
            Program.oGlobal.PurchaseReturnedAcc = PurchaseAcc;
            // the list's purchase accounts are those used in VAT
            TestDb.Exec("update account_detail set AD_UsedInVat = 'Y' where AD_AccId = @p0", PurchaseAcc);
            // inside a main window, as the menu opens it: the entry its Edit opens is then
            // activated (and laid out) on Show
            var main = new Form { IsMdiContainer = true };
            main.Show();
            var list = new frmPurchaseReturnListBELSAREX { MdiParent = main };
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmPurchaseReturnListBELSAREX_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = DateTime.Today.AddDays(-1); period.ToDate = DateTime.Today.AddDays(1);
                list.Fill_InvoiceGridView();
                // (under Mono, FillGV's totals written into the bound new row raise a message
                // after the rows are bound: the open new-row totals issue)
                FormsDriver.Said();
                var rows = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = -1;
                for (int r = 0; r < rows.Rows.Count; r++)
                    if (Convert.ToString(rows["IM_Id", r].Value) == Return.ToString()) row = r;
                Assert.True(row >= 0);
                // the one return listed (its tick the current cell) can be ticked by a click
                Assert.False(rows.ReadOnly);
                Assert.Equal(6, Convert.ToDouble(rows["Pcs", row].Value));

                // its Edit (of the ticked return) opens the purchase return entry filled with it
                rows[0, row].Value = true;
                FormsDriver.Click(list, "btnEdit_Click");
                var edit = Application.OpenForms.OfType<frmPurchaseReturnBELSAREXNew>().Single();
                try
                {
                    Assert.True(FormsDriver.Said() is var s1 && s1 == "", s1);
                    Assert.Equal((int)Supplier, FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstCustomer").SelId);
                }
                finally { edit.Close(); }
                FormsDriver.Said();

                // and its Delete removes it with its lines
                FormsDriver.Set(list, "GvId", Return);
                FormsDriver.Set(list, "intRow", row);
                list.DELETE_Function();
            }
            finally { list.Close(); main.Close(); }
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", Return)));
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from purchase_transaction where IT_Id = @p0", Return)));
        }
    }
}
