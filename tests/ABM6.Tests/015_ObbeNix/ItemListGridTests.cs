/*
 * Drives the item pick box end to end: a key press sent to its text box opens the modal item grid,
 * a callback armed beforehand with WhenShown fills or cancels that grid, and the box is then read
 * for the chosen item and its group. The static constructor seeds one group row and three items
 * under it. Each test arms WhenShown before typing, because the grid blocks the typing call until
 * it closes.
 */
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using Xunit;
using static ABM6.Tests.PickListDriver;

namespace ABM6.Tests
{
    /// <summary>
    /// The item box: a typed key opens the item grid on the items of a group read from the
    /// company database; the item picked there comes back with its group. The items of the test
    /// live in their own group.
    /// </summary>
    public class ItemListGridTests : IClassFixture<PickListColors>
    {
        /// <summary>
        /// Id of the seeded group row; the items below carry it in IM_GrpNo, and each test hands it
        /// to the box as GrpNo.
        /// </summary>
        const long ItemGrp = 915100;

        static ItemListGridTests()
        {
            // Rows are deleted by the test's own ids first, so running the constructor again
            // against the same database does not hit duplicate keys.
            TestDb.Exec("delete from items where IM_ItemId between 915100 and 915199");
            TestDb.Exec("delete from unit_master where UM_Id = 915100");
            TestDb.Exec("delete from g_hsn_master where HM_Id = 915100");
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode) values (915100, 'PCS')");
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (915100, '6205')");
            // Row 915100, flagged 'G', is the group whose name comes back as SelGroup; the three
            // 'I' rows are its items, and all of them point at the unit and HSN rows inserted just
            // above.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemCode, IM_ItemName, IM_Flag, IM_GrpNo, IM_UnitId, IM_HSNId, IM_DeleteFlag) values " +
                        "(915100, 'G1', 'Zq015 Garments', 'G', 0, 915100, 915100, 'F'), " +
                        "(915101, 'A1', 'Zq015 Apron', 'I', @p0, 915100, 915100, 'F'), " +
                        "(915102, 'C1', 'Zq015 Cotton Shirt', 'I', @p0, 915100, 915100, 'F'), " +
                        "(915103, 'C2', 'Zq015 Cotton Trouser', 'I', @p0, 915100, 915100, 'F')", ItemGrp);
        }

        /// <summary>A key typed in the item box opens the item grid seeded with that key.</summary>
        static void TypeKey(WeldanoItemListGrid grid, char key)
        {
            var txt = grid.Controls["txtName"];
            // OnKeyPress is protected, so reflection raises it on the child text box as a real key
            // press would.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(txt, new object[] { new KeyPressEventArgs(key) });
        }

        [Fact]
        public void WeldanoItemListGrid_TypedTextPicksItemOfTheGroupFromDatabase()
        {
            var grid = new WeldanoItemListGrid { objCmp = Company(), GrpNo = ItemGrp.ToString() };
            // Of the three item names, only 'Zq015 Cotton Trouser' matches this text, so Save
            // hands back id 915103.
            WhenShown<MyGridItemList>(f => { f.Controls["txtName"].Text = "zq015 cotton t"; f.Save(); });

            TypeKey(grid, 'z');

            Assert.Equal(915103, grid.SelId);
            Assert.Equal("Zq015 Cotton Trouser", grid.SelText);
            Assert.Equal((int)ItemGrp, grid.SelGroupId);
            Assert.Equal("Zq015 Garments", grid.SelGroup);
        }

        [Fact]
        public void MyGridItemList_SearchFlagTrueListsOnlyNamesHoldingTheText()
        {
            var grid = new WeldanoItemListGrid { objCmp = Company(), GrpNo = ItemGrp.ToString(), SearchFlag = "true" };
            int shown = -1;
            WhenShown<MyGridItemList>(f =>
            {
                // 'shirt' sits in the middle of a name, so the single row shown confirms that this
                // flag matches text anywhere in the name.
                f.Controls["txtName"].Text = "shirt";
                shown = ((DataGridView)f.Controls["dgvItems"]).Rows.Count;
                f.Save();
            });

            TypeKey(grid, 's');

            Assert.Equal(1, shown);
            Assert.Equal(915102, grid.SelId);
        }

        [Fact]
        public void MyGridItemList_CancelLeavesNoItem()
        {
            var grid = new WeldanoItemListGrid { objCmp = Company(), GrpNo = ItemGrp.ToString() };
            // Cancel closes the grid without Save, so the box keeps its empty defaults: id 0 and
            // "".
            WhenShown<MyGridItemList>(f => ((Button)f.Controls["btnCancel"]).PerformClick());

            TypeKey(grid, 'z');

            Assert.Equal(0, grid.SelId);
            Assert.Equal("", grid.SelText);
        }
    }
}
