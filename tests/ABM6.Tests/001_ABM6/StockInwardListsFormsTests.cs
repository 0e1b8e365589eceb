using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using ABM6_Voucher.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The stock inward lists of the ZENVATEC and MILEVIA companies list the stock vouchers (type
    /// "S") and open them on the stock voucher entry: a voucher of account 996601 taking item
    /// 996602 in (12 at 4), saved through StockMaster as that entry saves, is listed with its in
    /// quantity, and the list's Edit opens frmStockVoucheNew filled with it.
    /// </summary>
    public class StockInwardListsFormsTests : IDisposable
    {
        const long Acc = 996601, ItemId = 996602, Grp = 996603;

        public StockInwardListsFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values (@p0, 'S6 Inward Party', @p0, 'A', 'F')", Acc);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Acc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'S6 Inward Cloth', @p1, 'I', 'F'), (@p1, 'S6 Inward Group', @p1, 'G', 'F')", ItemId, Grp);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from stock_master where S_AccId = @p0", Acc);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Acc);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Acc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemId, Grp);
        }

        [Theory]
        [InlineData(typeof(frmStockInwardZENVATECList), "weldanoPeriod1")]
        [InlineData(typeof(frmStockInwardMILEVIAList), "amisysPeriod1")]
        public void Stock_inward_list_shows_the_voucher_and_edits_it_on_the_stock_voucher_entry(Type listType, string period)
        {
            var list = (Form)Activator.CreateInstance(listType);
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, listType.Name + "_Activated");
                DateTime day = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, period).FromDate;
                var stock = new StockMaster(ABM_6.Program.MyCmp2, ABM_6.Program.oGlobal);
                var line = new StockMaster(ABM_6.Program.MyCmp2, ABM_6.Program.oGlobal)
                {
                    SrNo__S_SrNo = 1, VoucherType__S_VoucherType = "S", Year__S_Year = ABM_6.Program.MyCmp2.CurrentYear,
                    EntryNo__S_EntryNo = "1", Date__S_Date = day, EntryDate__S_EntryDate = DateTime.Now, ModifiedDate__S_ModifiedDate = DateTime.Now,
                    AccId__S_AccId = Acc, ItemId__S_ItemId = ItemId, BillNo__S_BillNo = "SI-6", VchFlag__S_VchFlag = "", Remarks__S_Remarks = "",
                    Qty__S_Qty = 12, QtySign__S_QtySign = '+', Rate__S_Rate = 4
                };
                stock.SaveFor_StockVoucher(new List<StockMaster> { line }, "New", "S", 0, 0, 0);
                long id = Convert.ToInt64(TestDb.Scalar("select max(S_Id) from stock_master where S_AccId = @p0", Acc));

                FormsDriver.Call(list, "filInvoiceGrid");
                var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                int row = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && Convert.ToString(r.Cells["S_Id"].Value) == id.ToString()).Select(r => r.Index).DefaultIfEmpty(-1).First();
                Assert.True(row >= 0, FormsDriver.Said());
                Assert.Equal(12.0, Convert.ToDouble(grid["InQty", row].Value));

                grid[0, row].Value = true;
                grid.CurrentCell = grid[0, row];
                FormsDriver.Click(list, "btnEdit_Click");
                var entry = Application.OpenForms.OfType<frmStockVoucheNew>().FirstOrDefault();
                Assert.True(entry != null, FormsDriver.Said());
                try
                {
                    Assert.Equal("", FormsDriver.Said());
                    Assert.Equal("Edit", entry.SaveFlag);
                    Assert.Equal(id, entry.GvId);
                    Assert.Equal(Acc, ((Weldano.AmisysItem)FormsDriver.Get<ComboBox>(entry, "cmbAccount").SelectedItem).Value);
                    Assert.Equal("SI-6", FormsDriver.Get<TextBox>(entry, "txtBillNo").Text);
                }
                finally { entry.Close(); }
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        // The catalogue inward list totals a catalogue voucher (type "CS") from its own lines.
        [Fact]
        public void Catalogue_inward_list_totals_the_vouchers_own_lines()
        {
            var stock = new StockMaster(ABM_6.Program.MyCmp2, ABM_6.Program.oGlobal);
            var line = new StockMaster(ABM_6.Program.MyCmp2, ABM_6.Program.oGlobal)
            {
                SrNo__S_SrNo = 1, VoucherType__S_VoucherType = "CS", Year__S_Year = ABM_6.Program.MyCmp2.CurrentYear,
                EntryNo__S_EntryNo = "1", Date__S_Date = new DateTime(2024, 6, 3), EntryDate__S_EntryDate = DateTime.Now, ModifiedDate__S_ModifiedDate = DateTime.Now,
                AccId__S_AccId = Acc, ItemId__S_ItemId = ItemId, BillNo__S_BillNo = "CS-6", VchFlag__S_VchFlag = "", Remarks__S_Remarks = "",
                Qty__S_Qty = 7, QtySign__S_QtySign = '+', Rate__S_Rate = 4
            };
            stock.SaveFor_StockVoucher(new List<StockMaster> { line }, "New", "CS", 0, 0, 0);
            long id = Convert.ToInt64(TestDb.Scalar("select max(S_Id) from stock_master where S_AccId = @p0", Acc));

            var dt = new System.Data.DataTable();
            stock.ReadAll_ForStockVoucher_DataTable_Catalogue(ref dt, new DateTime(2024, 4, 1), new DateTime(2025, 3, 31), "", "", "", "");

            Assert.Equal(7.0, Convert.ToDouble(dt.Select("S_Id = " + id)[0]["InQty"]));
        }
    }
}
