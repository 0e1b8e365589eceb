/*
 * Tests the branch and truck readers that fill the transaction screens' pickers, each on its own
 * freshly built Company and ABM6_Global. Both tests clear ids 130001 to 130099, insert their own
 * rows, read through the data layer, and look only at rows in that range. Any other rows already
 * in the tables therefore do not affect the asserts.
 */
using System.Data;
using ABM6_Account.DataLayer;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>The branch and truck lists the transaction screens fill their pickers from.</summary>
    public class BranchTruckTests
    {
        static BranchTruckTests()
        {
            MessageBoxes.CloseAll();
        }

        /// <summary>
        /// A new Company for each call, so the two tests share no state.
        /// </summary>
        private static LorraTor.Company Cmp()
        {
            return new LorraTor.Company(TestDb.Name, TestDb.Host);
        }

        // Job: branch 0 lists every branch by name, any other id only that branch.
        [Fact]
        public void Branches_AllForBranchZero_OnlyTheOwnBranchOtherwise()
        {
            TestDb.Exec("delete from branch_master where BM_AccId between 130001 and 130099");
            // The rows are inserted with Surat first, so the name ordering seen below comes from
            // the reader.
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (130002, 'zz Surat'), (130001, 'zz Ahmedabad')");
            var dl = new BranchDL(Cmp(), new LorraTor.ABM6_Global());

            var all = new DataTable();
            dl.ReadAll_DataTable(ref all, 0);
            var own = new DataTable();
            dl.ReadAll_DataTable(ref own, 130002);

            // An empty sort string keeps the table's own order, so "zz Ahmedabad" before "zz
            // Surat" shows the read sorts by name.
            var mine = all.Select("BM_AccId >= 130001 and BM_AccId <= 130099", "");
            Assert.Equal(new[] { "zz Ahmedabad", "zz Surat" }, new[] { mine[0]["BM_AccName"].ToString(), mine[1]["BM_AccName"].ToString() });
            // Passing a branch id returns only that branch's row.
            var row = Assert.Single(own.Select());
            Assert.Equal("zz Surat", row["BM_AccName"].ToString());
        }

        // Job: the truck picked on the memo screen gives its engine and chassis numbers.
        [Fact]
        public void Truck_ReadByAccount_GivesEngineAndChassis()
        {
            TestDb.Exec("delete from truck_master where TM_AccId between 130001 and 130099");
            TestDb.Exec("insert into truck_master (TM_AccId, TM_TruckNo, TM_EngineNo, TM_ChasisNo) values (130011, 'GJ05 AB 1', 'E-1', 'C-1'), (130012, 'GJ05 AB 2', 'E-2', 'C-2')");
            var dl = new TruckDL(Cmp(), new LorraTor.ABM6_Global());

            var dt = new DataTable();
            // Only truck 130012 is asked for, and its engine E-2 and chassis C-2 must come back.
            dl.ReadAll_DataTable(ref dt, 130012);

            var row = Assert.Single(dt.Select());
            Assert.Equal("E-2", row["TM_EngineNo"].ToString());
            Assert.Equal("C-2", row["TM_ChasisNo"].ToString());
        }
    }
}
