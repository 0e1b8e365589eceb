/*
 * Exercises the item, group, unit, rate-list and stock-balance data layers against the test
 * database, through one shared ItemFixture that builds the company, globals and data layers the
 * way the program does at start-up. Each test first creates its own unit, group and item through
 * the fixture helpers. Those helpers save through UnitMasterDL and ItemDL and return the new ids,
 * which the test then feeds to reads, merges, deletes and balance rebuilds. Names carry a per-run
 * tag so list reads filter down to this run's rows. Tests that change shared state, such as MacId
 * or a company ini key, restore it in a finally block because every test in the collection sees
 * the same fixture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ABM6_Item;
using ABM6_Item.DataLayer;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The company, globals and data layers the program builds at start-up (Program / mdi1ABM6),
    /// reached the same way: Amisys.ini beside the dll, DBStruct.ini written from the database,
    /// and a company ini holding the financial years.
    /// </summary>
    public class ItemFixture
    {
        /// <summary>
        /// Built once per collection and handed to every test, so any field a test changes must be
        /// put back by that test.
        /// </summary>
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;
        public readonly ItemDL ItemDL;
        public readonly RateListDL RateDL;
        public readonly UnitMasterDL UnitDL;
        public readonly string CompanyIni;

        public ItemFixture()
        {
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            // The current-year label must match the Year1 entry of the company ini and the S_Year
            // and IB_Year values the tests write, or balance and stock reads miss the rows.
            Cmp.CurrentYear = "2023-2024";
            // FromDate and ToDate are static, so they bound the financial year for every Company
            // in the process, not only Cmp.
            LorraTor.Company.FromDate = new DateTime(2023, 4, 1);
            LorraTor.Company.ToDate = new DateTime(2024, 3, 31);
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            // A Guid-named file in the temp folder gives each fixture its own company ini, so a
            // test that writes a key cannot affect another run.
            CompanyIni = Path.Combine(Path.GetTempPath(), "abm6item_" + Guid.NewGuid().ToString("N") + ".ini");
            // Year=2 with Year1 and Year2 lists two financial years, which lets the balance
            // rebuild carry stock into the second year. MasterIdDigits=5 is the width GetId pads
            // the running number to, as in 42 becoming 00042.
            File.WriteAllText(CompanyIni, "[Common]\r\nYear=2\r\nYear1=2023-2024\r\nYear2=2024-2025\r\nMasterIdDigits=5\r\n");
            Global.CompanyIni = CompanyIni;
            // Machine 0 is the default; the id test sets other machine numbers and restores this
            // one afterwards.
            Global.MacId = 0;

            ItemDL = new ItemDL(Cmp, Global);
            RateDL = new RateListDL(Cmp, Global);
            UnitDL = new UnitMasterDL(Cmp, Global);
        }

        /// <summary>
        /// Saving with SaveFlag "New" fills UnitID__UM_Id on the same object, which is why the id
        /// is read back from u after Save.
        /// </summary>
        public long NewUnit(string code)
        {
            var u = new UnitMaster { SaveFlag = "New", UnitCode__UM_UnitCode = code, Unit__UM_Unit = code };
            UnitDL.Save(u);
            return u.UnitID__UM_Id;
        }

        public long NewGroup(string name)
        {
            var g = new ItemGroup { SaveFlag = "New", Name__IM_ItemName = name, Year__IM_Year = "2023-2024" };
            // ItemDL.Save returns the new id for a group as well as for an item.
            return ItemDL.Save(g);
        }

        /// <summary>
        /// The group id is cast to int because GroupNo__IM_GrpNo is an int, so group ids must stay
        /// within int range.
        /// </summary>
        public long NewItem(string name, long grp, long unit, double opening, double rate)
        {
            var i = new Item
            {
                SaveFlag = "New",
                Name__IM_ItemName = name,
                GroupNo__IM_GrpNo = (int)grp,
                UnitId__IM_UnitId = unit,
                Opening__IM_Opening = opening,
                SaleRate1__IM_SRate1 = rate,
                Year__IM_Year = "2023-2024"
            };
            return ItemDL.Save(i);
        }

        /// <summary>
        /// Writes a stock movement straight into stock_master, with sign "+" for inward and "-" for
        /// outward. The date decides which financial year the movement counts in.
        /// </summary>
        public static void Stock(long itemId, string sign, double qty, string date)
        {
            TestDb.Exec("insert into stock_master (S_Id, S_ItemId, S_Qty, S_QtySign, S_Date, S_VoucherType, S_Year) values (@p0, @p1, @p2, @p3, @p4, 'P', '2023-2024')",
                itemId, itemId, qty, sign, date);
        }
    }

    /// <summary>
    /// One ItemFixture is shared by all classes in the "ABM6Item" collection, and xUnit runs tests
    /// within a collection one at a time, so the shared fixture is never used by two tests at once.
    /// </summary>
    [CollectionDefinition("ABM6Item")]
    public class ItemCollection : ICollectionFixture<ItemFixture> { }

    [Collection("ABM6Item")]
    public class ItemTests
    {
        private readonly ItemFixture F;
        /// <summary>
        /// The tick count modulo a billion gives each run a suffix of its own, so ReadAllItemNew's
        /// name filter matches only the rows this run created.
        /// </summary>
        private static readonly string Tag = "T" + DateTime.Now.Ticks % 1000000000;

        public ItemTests(ItemFixture f) { F = f; }

        [Fact]
        public void ItemSavedIsListedUnderItsGroupAndUnit()
        {
            long unit = F.NewUnit("U" + Tag);
            long grp = F.NewGroup("Grp " + Tag);
            long id = F.NewItem("Pen " + Tag, grp, unit, 10, 12.5);

            Assert.True(id > 0);
            // The read joins in the group and unit names, which is what GroupName and UnitName are
            // checked against.
            List<Item> list = F.ItemDL.ReadAllItemNew("Pen " + Tag, grp);
            var it = Assert.Single(list);
            Assert.Equal(id, it.Id__IM_ItemId);
            Assert.Equal("Grp " + Tag, it.GroupName);
            Assert.Equal("U" + Tag, it.UnitName);
            Assert.Equal(12.5, it.SaleRate1__IM_SRate1);
        }

        [Fact]
        public void CustomerRateListGivesTheInvoiceRate()
        {
            long grp = F.NewGroup("RGrp " + Tag);
            long id = F.NewItem("Ink " + Tag, grp, 0, 0, 40);
            // The customer id is derived from the item id so each run uses a fresh customer. For
            // example, item 20300042 gives 900000 + 42 = 900042.
            long cust = 900000 + id % 100000;

            var rates = new List<RateList> { new RateList { CustId__R_CustId = cust, ItemId__R_ItemId = id, Rate__R_Rate = 35 } };
            F.RateDL.Save(rates, new RateList { SaveFlag = "New" });

            // The invoice read returns both the customer's own rate (35) and the item's master
            // sale rate (40) in one object.
            RateList r = F.RateDL.ReadItemInvoice(cust, id);
            Assert.Equal(35, r.Rate__R_Rate);
            Assert.Equal(40, r.MasterRate);
        }

        [Fact]
        public void ItemLedgerStockIsOpeningPlusInwardLessOutward()
        {
            long grp = F.NewGroup("SGrp " + Tag);
            long id = F.NewItem("Cap " + Tag, grp, 0, 10, 0);
            ItemFixture.Stock(id, "+", 25, "2023-06-01");
            ItemFixture.Stock(id, "-", 8, "2023-07-01");

            // The rebuild returns 1 on success. It must run before the reads, because both reads
            // take the stock from the balance it writes.
            Assert.Equal(1, UpdateOPStock.UpdateopeningClosing_Stock(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global)));

            // Opening 10 plus 25 inward less 8 outward gives 27.
            Assert.Equal(27, F.ItemDL.GetItemStockByItemId(id));
            Assert.Equal(27, F.ItemDL.GetOpeningStockSummary(id));
        }
            // ---- the rules the jobs rest on ----

        [Fact]
        public void ItemIdsCarryTheKindAndMachineInTheirLeadingDigits()
        {
            int mac = F.Global.MacId;
            F.Global.MacId = 3;
            try
            {
                // The id is the kind digit, then two machine digits, then the number padded to
                // five digits. Group 42 on machine 3 gives 1, 03, 00042, which is 10300042.
                Assert.Equal(10300042, F.ItemDL.GetId("G", 42, null));
                // A "Y" flag raises the kind digit by five, from 1 to 6 for groups and from 2 to 7
                // for items. A null or empty flag leaves it unchanged.
                Assert.Equal(60300042, F.ItemDL.GetId("G", 42, "Y"));
                Assert.Equal(20300042, F.ItemDL.GetId("I", 42, ""));
                Assert.Equal(70300042, F.ItemDL.GetId("I", 42, "Y"));
                Assert.Equal(30300042, F.ItemDL.GetId("P", 42, null));
                F.Global.MacId = 12;
                // A two-digit machine number fills both machine digits: 2, 12, 00042 gives
                // 21200042.
                Assert.Equal(21200042, F.ItemDL.GetId("I", 42, null));
            }
            finally { F.Global.MacId = mac; }
        }

        [Fact]
        public void EditingAnItemUpdatesItsRowAndReplacesItsRateRows()
        {
            long grp = F.NewGroup("EGrp " + Tag);
            var item = new Item { SaveFlag = "New", Name__IM_ItemName = "Old " + Tag, GroupNo__IM_GrpNo = (int)grp, Year__IM_Year = "2023-2024" };
            long id = F.ItemDL.Save(item);

            item.SaveFlag = "Edit";
            // An edit updates only the rows this condition matches, so it must name the item's own
            // id.
            item.WhereCondition = "IM_ItemId = " + id;
            item.Name__IM_ItemName = "New " + Tag;
            item.RateListDetail = new List<RateList> { new RateList { CustId__R_CustId = 77, Rate__R_Rate = 7 } };
            Assert.Equal(id, F.ItemDL.Save(item));
            // Saving the same edit twice still leaves one rate row, which shows the rate rows are
            // replaced rather than added to.
            Assert.Equal(id, F.ItemDL.Save(item));

            // group_concat would join the names of any duplicate rows with commas, so a match
            // against the single new name also shows there is only one row.
            Assert.Equal("New " + Tag, TestDb.Scalar("select group_concat(IM_ItemName) from items where IM_ItemId = @p0", id));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from rate_list where R_ItemId = @p0", id)));
        }

        [Fact]
        public void ADeletedItemLeavesTheList()
        {
            long unit = F.NewUnit("D" + Tag);
            long grp = F.NewGroup("DGrp " + Tag);
            long id = F.NewItem("Gone " + Tag, grp, unit, 0, 0);
            Assert.Single(F.ItemDL.ReadAllItemNew("Gone " + Tag, grp));

            // The item must be listed before this delete, so the empty list afterwards comes from
            // the delete and not from a failed save.
            F.ItemDL.Delete_Torvavo(id, "I");

            Assert.Empty(F.ItemDL.ReadAllItemNew("Gone " + Tag, grp));
        }

        [Fact]
        public void SavingACustomerRateAgainReplacesTheOldRate()
        {
            long grp = F.NewGroup("R2Grp " + Tag);
            long id = F.NewItem("Nib " + Tag, grp, 0, 0, 40);
            // Uses an 800000 base so these customers never collide with the 900000 ones in the
            // invoice-rate test.
            long cust = 800000 + id % 100000;

            F.RateDL.Save(new List<RateList> { new RateList { CustId__R_CustId = cust, ItemId__R_ItemId = id, Rate__R_Rate = 35 } }, new RateList { SaveFlag = "New" });
            // The second save for the same customer and item is expected to replace the first
            // rate, not add a second row.
            F.RateDL.Save(new List<RateList> { new RateList { CustId__R_CustId = cust, ItemId__R_ItemId = id, Rate__R_Rate = 30 } }, new RateList { SaveFlag = "New" });

            Assert.Equal(30, F.RateDL.GetCustItemRate(cust, id));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from rate_list where R_CustId = @p0 and R_ItemId = @p1", cust, id)));
        }

        [Fact]
        public void NextYearOpensAtZeroOrAtLastClosingByTheCompanySetting()
        {
            long grp = F.NewGroup("YGrp " + Tag);
            long id = F.NewItem("Tape " + Tag, grp, 0, 10, 0);
            ItemFixture.Stock(id, "+", 25, "2023-06-01");
            // A movement on the last day of the first year still counts in that year, and the next
            // one opens the second year.
            ItemFixture.Stock(id, "-", 8, "2024-03-31");
            ItemFixture.Stock(id, "+", 1, "2024-04-01");
            var dl = new LorraTor.AmiDataDL(F.Cmp, F.Global);
            // Reads the stored closing balance of the item for a given year label.
            Func<string, double> closing = y => Convert.ToDouble(TestDb.Scalar("select IB_Closing from items_balance where IB_AccId = @p0 and IB_Year = @p1", id, y));

            UpdateOPStock.UpdateopeningClosing_Stock(id, F.Cmp, F.Global, dl);
            Assert.Equal(27, closing("2023-2024"));
            // By default the second year opens at zero, so its closing is only its own inward 1.
            Assert.Equal(1, closing("2024-2025"));

            // With ItemBalanceOpening set to "T", the second year opens at the first year's
            // closing, giving 27 + 1 = 28.
            ClassLibrary1.INIAccess.INIWrite(F.CompanyIni, "Common", "ItemBalanceOpening", "T");
            try
            {
                UpdateOPStock.UpdateopeningClosing_Stock(id, F.Cmp, F.Global, dl);
                Assert.Equal(27, closing("2023-2024"));
                Assert.Equal(28, closing("2024-2025"));
            }
            finally { ClassLibrary1.INIAccess.INIDelete(F.CompanyIni, "Common", "ItemBalanceOpening"); }
        }

        [Fact]
        public void MergingAnItemMovesItsStockAndRebuildsBothItemBalances()
        {
            long grp = F.NewGroup("MGrp " + Tag);
            long from = F.NewItem("MFrom " + Tag, grp, 0, 5, 0);
            long to = F.NewItem("MTo " + Tag, grp, 0, 2, 0);
            ItemFixture.Stock(from, "+", 3, "2023-05-01");
            UpdateOPStock.UpdateopeningClosing_Stock(from, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global));
            // The source item holds opening 5 plus 3 inward, which is 8.
            Assert.Equal(8, F.ItemDL.GetItemStockByItemId(from));

            Assert.Equal(1, F.ItemDL.MergeItem_All(from, to, "N"));

            // The target's opening 2 plus the 3 moved in gives 5. The source keeps only its
            // opening 5, so its stock movements move but its opening does not.
            Assert.Equal(5, F.ItemDL.GetItemStockByItemId(to));
            Assert.Equal(5, F.ItemDL.GetItemStockByItemId(from));
        }

        [Fact]
        public void ColourStockListsTheOutwardQuantityAsOutQty()
        {
            long grp = F.NewGroup("CGrp " + Tag);
            long id = F.NewItem("Cloth " + Tag, grp, 0, 0, 0);
            // A colour id derived from the item id keeps each run's colour row separate.
            long color = 950000 + id % 100000;
            TestDb.Exec("insert into color_master (CM_Id, CM_ColorName, CM_ColorCode) values (@p0, @p1, 'C')", color, "Red " + Tag);
            string stock = "insert into stock_master (S_Id, S_ItemId, S_Qty, S_QtySign, S_Date, S_VoucherType, S_Year, S_ColorIds) values (@p0, @p1, @p2, @p3, '2023-06-01', 'P', '2023-2024', @p4)";
            // S_ColorIds holds the colour id as text, so the colour stock read matches movements
            // by that text.
            TestDb.Exec(stock, id, id, 10, "+", color.ToString());
            TestDb.Exec(stock, id, id, 4, "-", color.ToString());

            DataTable dt = new DataTable();
            F.ItemDL.ReadAll_Color_DNX(ref dt, id, false);

            // Inward and outward movements of one colour fold into a single row: 10 in and 4 out
            // give OutQty 4 and Stock 6.
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(4, Convert.ToDouble(dt.Rows[0]["OutQty"]));
            Assert.Equal(6, Convert.ToDouble(dt.Rows[0]["Stock"]));
        }

        [Fact]
        public void ItemListTakesTheOpeningOfTheCompanysYear()
        {
            long unit = F.NewUnit("B" + Tag);
            long grp = F.NewGroup("BGrp " + Tag);
            long id = F.NewItem("Bag " + Tag, grp, unit, 0, 0);
            // Removes any balance row the item save may have written, so the single row inserted
            // next is the only opening for the year.
            TestDb.Exec("delete from items_balance where IB_AccId = @p0", id);
            TestDb.Exec("insert into items_balance (IB_AccId, IB_Year, IB_Opening) values (@p0, '2023-2024', 15)", id);

            Item it = Assert.Single(F.ItemDL.ReadAllItemNew("Bag " + Tag, grp));
            // The list takes its opening from items_balance for the company's current year (15),
            // not the 0 given when the item was saved.
            Assert.Equal(15, it.Opening__IM_Opening);
        }

        [Fact]
        public void OpeningStockTotalCountsTheSizesHeldWhenAnotherSizeIsEmpty()
        {
            MessageBoxes.CloseAll();
            // A fixed item id that no other test uses; its stock rows are deleted before and after
            // so the summary reads only the one row inserted here.
            long id = 970117;
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", id);
            // A single opening row holds 5 in S_Size and 3 in S_Extra1.
            TestDb.Exec("insert into stock_master (S_Id, S_ItemId, S_VoucherType, S_Size, S_Extra1) values (@p0, @p0, 'S', '5', '3')", id);
            DataTable dt = new DataTable();
            F.ItemDL.ReadAll_StockSummaryMILEVIA(ref dt, id);
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", id);

            // The summary ends with the opening row, marked by Process "S". Its Total and Stock
            // add the held size quantities, 5 + 3 = 8.
            DataRow opening = dt.Rows[dt.Rows.Count - 1];
            Assert.Equal("S", opening["Process"].ToString());
            Assert.Equal(8, Convert.ToDouble(opening["Total"]));
            Assert.Equal(8, Convert.ToDouble(opening["Stock"]));
        }
    }
}
