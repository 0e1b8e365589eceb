using System;
using System.Linq;
using ABM6_Invoice.DataLayer;
using LorraTor;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order line read of the Lornelio purchase bill (PurchaseDL.Read_OrderTransactionForBelnodex):
    /// order 885010 of item 885003, bill 885020.
    /// </summary>
    public class PurchaseLornelioTests : IDisposable
    {
        const long Order = 885010, Item = 885003;

        static PurchaseLornelioTests() { MessageBoxes.CloseAll(); }

        public PurchaseLornelioTests()
        {
            Dispose();
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'L13 Yarn')", Item);
            // Line 1 of 10 pieces, line 2 of 4, line 3 of 6 cleared by hand.
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal, IT_Flag, IT_ManualCleared) values (@p0, 1, @p1, 10, 5, 50, 0, 'F'), (@p0, 2, @p1, 4, 5, 20, 0, 'F'), (@p0, 3, @p1, 6, 5, 30, 0, 'T')", Order, Item);
            // An earlier bill took 3 of line 1 and all 4 of line 2 straight from the order.
            TestDb.Exec("insert into purchase_transaction (IT_Id, IT_OrderId, IT_ChallanId, IT_SrNo, IT_ItemId, IT_Pcs, IT_Flag, IT_Extra2) values (885020, @p0, 0, 1, @p1, 3, 0, '0'), (885020, @p0, 0, 2, @p1, 4, 0, '0')", Order, Item);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from purchase_transaction where IT_Id = 885020");
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", Order);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
        }

        // A new bill is offered only the order's lines with pieces still to bill, with what is left.
        [Fact]
        public void New_bill_reads_only_the_pending_order_lines()
        {
            var cmp = new Company(TestDb.Name, TestDb.Host) { CurrentYear = "2024-2025", MyYear = 24 };
            var dl = new PurchaseDL(cmp, new ABM6_Global());
            var lines = dl.Read_OrderTransactionForBelnodex(Order);
            Assert.Equal("1|L13 Yarn|10|3|7", string.Join(";", lines.Select(l => l.SrNo__IT_SrNo + "|" + l.ItemName + "|" + l.Pcs__IT_Pcs + "|" + l.Mtrs__IT_Mtrs + "|" + l.PTR__IT_PTR)));
        }
    }
}
