using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxveRix.DataLayer;
using IxveRix.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Sales orders through OrderDL on the test database, as the order forms drive them: machine 8,
    /// year 2024-2025, a company ini of its own beside the test dll. The invoice rows that close an
    /// order are written straight into invoice_master and invoice_transaction, as the invoice data
    /// layer leaves them.
    /// </summary>
    public class OrderTests
    {
        const int Cust = 80801, Sales = 80802, ItemA = 80811, ItemB = 80812;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly OrderDL dl;
        static bool dbStructWritten;

        /// <summary>
        /// Closes the message boxes the data layer raises on an error, so a failing call ends its
        /// test instead of waiting for a click.
        /// </summary>
        static OrderTests()
        {
            MessageBoxes.CloseAll();
        }

        public OrderTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "OrderTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            oGlobal.MacId = 8;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new OrderDL(cmp, oGlobal);

            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_MacId = 8)");
            TestDb.Exec("delete from order_master where IM_MacId = 8");
            TestDb.Exec("delete from invoice_transaction where IT_ItemId in (@p0, @p1)", ItemA, ItemB);
            TestDb.Exec("delete from invoice_master where IM_CustId = @p0", Cust);
            TestDb.Exec("delete from challan_transaction where IT_ItemId in (@p0, @p1)", ItemA, ItemB);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Sales);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", ItemA, ItemB);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, 'Mehta Textiles'), (@p1, 'Sales')", Cust, Sales);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'Shirting'), (@p1, 'Suiting')", ItemA, ItemB);
        }

        static OrderTransaction Line(int srNo, int itemId, double pcs, int flag)
        {
            return new OrderTransaction
            {
                SrNo__IT_SrNo = srNo, ItemId__IT_ItemId = itemId, Pcs__IT_Pcs = pcs, Rate__IT_Rate = 100,
                SubTotal__IT_SubTotal = pcs * 100, Flag__IT_Flag = flag, RateType__IT_RateType = "P",
            };
        }

        Order NewOrder(int invNo)
        {
            var o = new Order();
            o.SaveFlag = "New";
            o.Type__IM_Type = "O";
            o.Prefix__IM_Prefix = "SO";
            o.Year__IM_Year = "2024-2025";
            o.InvNo__IM_InvNo = invNo;
            o.InvoiceNumber__IM_InvoiceNo = "SO" + invNo;
            o.OrderNo__IM_OrderNo = "P-" + invNo;
            o.Date__IM_Date = new DateTime(2024, 6, 3);
            o.CustomerId__IM_CustId = Cust;
            o.SalesAccId__IM_SalesAccId = Sales;
            o.BillAmt__IM_BillAmt = 1500;
            o.InvoiceItemDetail.Add(Line(1, ItemA, 10, 1));
            o.InvoiceItemDetail.Add(Line(2, ItemB, 5, 2));
            return o;
        }

        /// <summary>An invoice against the order: one line per (item, pieces, order line flag).</summary>
        static long Invoice(long id, long orderId, params object[] lines)
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_CustId, IM_OrderId) values (@p0, @p1, @p2)", id, Cust, orderId);
            for (int i = 0; i < lines.Length; i += 3)
                TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Flag, IT_OrderId) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                    id, i / 3 + 1, lines[i], lines[i + 1], lines[i + 2], orderId);
            return id;
        }

        List<Order> Pending()
        {
            return dl.ReadPendingOrder(Cust, 0, 0, "SO");
        }

        static string Cleared(string sql, long id)
        {
            return Convert.ToString(TestDb.Scalar(sql, id));
        }

        [Fact]
        public void OrderIsSavedListedAndClosedByItsInvoice()
        {
            long id = dl.Save(NewOrder(1));

            Assert.Equal(dl.GetId("O", 1), id);
            Assert.Equal(AmiGridView.CurrencyToWord(1500, ""), TestDb.Scalar("select IM_AmtInWords from order_master where IM_Id = @p0", id));
            Order listed = Assert.Single(Pending());
            Assert.Equal(id, listed.Id__IM_Id);
            Assert.Equal("SO1", listed.InvoiceNumber__IM_InvoiceNo);
            Assert.Equal(15, listed.OrderTrn.Pcs__IT_Pcs);

            long inv = Invoice(80890001, id, ItemA, 10, 1, ItemB, 5, 2);
            dl.UpdateOrderClear(id, inv, "New");

            Assert.Equal("T", Cleared("select IM_Cleared from order_master where IM_Id = @p0", id));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0 and IT_Cleared != 'T'", id)));
            Assert.Empty(Pending());
        }

        [Fact]
        public void OrderStaysPendingUntilEveryLineIsInvoicedInFull()
        {
            long id = dl.Save(NewOrder(2));

            // 7 of the 10 pieces of line 1, and line 2's item invoiced against line 1's flag: neither
            // clears a line.
            long inv = Invoice(80890002, id, ItemA, 7, 1, ItemB, 5, 1);
            dl.UpdateOrderClear(id, inv, "New");

            Assert.Equal("F", Cleared("select IM_Cleared from order_master where IM_Id = @p0", id));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0 and IT_Cleared = 'F'", id)));
            Assert.Equal(id, Assert.Single(Pending()).Id__IM_Id);

            // The rest of line 1 on a second invoice clears that line alone.
            long inv2 = Invoice(80890003, id, ItemA, 3, 1);
            dl.UpdateOrderClear(id, inv2, "New");
            Assert.Equal("T", Cleared("select IT_Cleared from order_transaction where IT_Id = @p0 and IT_SrNo = 1", id));
            Assert.Equal("F", Cleared("select IM_Cleared from order_master where IM_Id = @p0", id));
        }

        /// <summary>An item on two lines of an order stays open while its invoice covers only one line.</summary>
        [Fact]
        public void DressOrderClear_ItemOnTwoLines_StaysOpenUntilBothAreInvoiced()
        {
            Order o = NewOrder(4);
            o.InvoiceItemDetail[1].ItemId__IT_ItemId = ItemA;
            long id = dl.Save(o);

            Invoice(80890004, id, ItemA, 10, 1);
            dl.UpdateOrderClear_Dress(id, "New");

            Assert.Equal("F", Cleared("select IM_Cleared from order_master where IM_Id = @p0", id));
        }

        /// <summary>A line of an item cleared by hand stays cleared while another line of that item is open.</summary>
        [Fact]
        public void DressOrderClear_KeepsTheManualClearOfEachLine()
        {
            Order o = NewOrder(5);
            o.InvoiceItemDetail[1].ItemId__IT_ItemId = ItemA;
            long id = dl.Save(o);
            TestDb.Exec("update order_transaction set IT_Cleared = 'T', IT_ManualCleared = 'T' where IT_Id = @p0 and IT_SrNo = 2", id);

            dl.UpdateOrderClear_Dress(id, "New");

            Assert.Equal("T", Cleared("select IT_ManualCleared from order_transaction where IT_Id = @p0 and IT_SrNo = 2", id));
            Assert.Equal("T", Cleared("select IT_Cleared from order_transaction where IT_Id = @p0 and IT_SrNo = 2", id));
            Assert.Equal("F", Cleared("select IT_Cleared from order_transaction where IT_Id = @p0 and IT_SrNo = 1", id));
        }

        /// <summary>An open order with no lines left is still offered for picking.</summary>
        [Fact]
        public void OrderWithNoLinesIsStillListedForPicking()
        {
            long id = dl.Save(NewOrder(7));
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", id);

            List<Order> list = dl.ReadOrderNo_ForLornelio(Cust, 0, 0, "SO");

            Assert.NotNull(list);
            Assert.Equal(id, Assert.Single(list).Id__IM_Id);
        }

        /// <summary>
        /// A delivery note opened for editing: the pieces that two other open notes delivered
        /// against the same order line come back once, summed, on the note's single line.
        /// </summary>
        [Fact]
        public void NoteEdit_OtherNotesOnTheSameOrderLine_GiveOneLineWithTheirSum()
        {
            long id = dl.Save(NewOrder(5));
            // Note lines: note id, own serial number, pieces; each carries order line 1 in IT_Flag.
            foreach (var n in new[] { new[] { 80890101, 1, 4 }, new[] { 80890102, 1, 2 }, new[] { 80890103, 2, 3 } })
                TestDb.Exec("insert into challan_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Rate, IT_SubTotal, IT_Flag, IT_OrderId, IT_Cleared) values (@p0, @p1, @p2, @p3, 100, 0, 1, @p4, 'F')",
                    n[0], n[1], ItemA, n[2], id);

            List<OrderTransaction> lines = dl.ReadTransactionForMat_ForEdit(id, 80890101);

            OrderTransaction line = Assert.Single(lines);
            Assert.Equal(4, line.Pcs__IT_Pcs);
            Assert.Equal(10, line.InvQty__IT_InvQty);
            Assert.Equal(5, line.MRP__IT_MRP);
        }

        [Fact]
        public void EditReplacesTheLinesOfTheOrder()
        {
            Order o = NewOrder(3);
            long id = dl.Save(o);

            o.SaveFlag = "Edit";
            o.WhereCondition = "IM_Id = " + id;
            o.InvoiceItemDetail.RemoveAt(1);
            o.InvoiceItemDetail[0].Pcs__IT_Pcs = 12;
            Assert.Equal(id, dl.Save(o));

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from order_transaction where IT_Id = @p0", id)));
            Assert.Equal(12, Convert.ToDouble(TestDb.Scalar("select IT_Pcs from order_transaction where IT_Id = @p0", id)));
            Assert.Equal(12, Assert.Single(Pending()).OrderTrn.Pcs__IT_Pcs);
        }

        [Fact]
        public void OrdersAreNumberedPerYear()
        {
            int next = dl.GetInvNo();
            long first = dl.Save(NewOrder(next));
            Assert.Equal(next + 1, dl.GetInvNo());
            long second = dl.Save(NewOrder(dl.GetInvNo()));

            Assert.Equal(dl.GetId("O", 1), first);
            Assert.Equal(dl.GetId("O", 2), second);

            // Another year starts again from 1.
            cmp.CurrentYear = "2031-2032";
            Assert.Equal(1, dl.GetInvNo());
            Assert.Equal(1, dl.GetRecId("O"));
        }

        [Fact]
        public void DeletingAnOrderRemovesAllElevenOfItsReceipts()
        {
            long id = dl.Save(NewOrder(6));
            TestDb.Exec("delete from vouchers where V_OrderId = @p0", id);
            for (int i = 1; i <= 11; i++)
                TestDb.Exec("insert into vouchers (V_Id, V_SrNo, V_OrderId, V_AccId, V_Amt, V_Sign, V_EntryType, V_Year) values (@p0, 1, @p1, @p2, 100, 'C', 'RCPT', '2024-2025')", 80895000 + i, id, Cust);

            dl.DeleteOrder_ZENVATEC(id, false);

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_OrderId = @p0", id)));
        }

        /// <summary>An order saved before any of its lines is still listed among the customer's open orders.</summary>
        [Fact]
        public void OrderWithNoLinesYet_IsListedAmongTheOpenOrders()
        {
            Order o = NewOrder(9);
            o.InvoiceItemDetail.Clear();
            long id = dl.Save(o);

            List<Order> open = dl.ReadOrderNo_TALMERA(Cust, 0, 0, "SO");

            Assert.NotNull(open);
            Assert.Equal(id, Assert.Single(open).Id__IM_Id);
        }

        /// <summary>A chosen order whose transport account is gone keeps the transport typed on it.</summary>
        [Fact]
        public void ChosenOrder_WithItsTransportAccountGone_KeepsTheTypedTransport()
        {
            TestDb.Exec("update account_master set AM_GrpNo = 1, AM_MacId = 8, AM_RecId = 1, AM_UserId = 1 where AM_AccId = @p0", Cust);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            TestDb.Exec("delete from account_master where AM_AccId = 80809");
            Order o = NewOrder(10);
            o.TransportId__IM_TransportId = 80809;
            o.TransportName__IM_Transport = "Road Lines";
            long id = dl.Save(o);

            var accs = new List<ABM6_Account.Account>();
            List<Order> read = dl.ReadAll_SelectedCustomerNum(ref accs, id.ToString());

            Assert.Equal("Road Lines", read.Single().TransportName__IM_Transport);
        }
    }
}
