/*
 * Tests that an order saved through OrderDL for machine 18 keeps its booking time and commission,
 * and that the LR read gives the time back. Each test gets a fresh instance, so the constructor
 * runs every time. It rewrites a company ini beside the test dll and builds the Company and global
 * settings. It writes the database structure ini once per run, then clears machine 18's orders and
 * reseeds the accounts and branch the order points at. The test saves one order with one line,
 * reads it back with Read_Challan_OrderLR, and checks the time through that read and the
 * commission straight from the table.
 */
using System;
using System.IO;
using IxveRix.DataLayer;
using IxveRix.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The LR order as the LR and memo entry screens read it back through OrderDL: machine 18.
    /// </summary>
    public class OrderLRTests
    {
        /// <summary>
        /// Account, branch and item ids in the 8082x–8083x range, apart from the 808xx ids
        /// OrderTests seeds.
        /// </summary>
        const int Cust = 80821, Haste = 80822, Sales = 80823, Item = 80831;
        readonly OrderDL dl;
        /// <summary>
        /// Static, so it outlives the per-test instances and keeps WriteDBStructIni to the first
        /// construction in a run; the flag belongs to this class alone.
        /// </summary>
        static bool dbStructWritten;

        static OrderLRTests()
        {
            // Runs once, before the first instance of the class is built.
            MessageBoxes.CloseAll();
        }

        public OrderLRTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "OrderLRTests.ini");
            // Overwritten on every construction, so each test starts from this one year entry.
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            var cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            var oGlobal = new ABM6_Global();
            // Every cleanup delete below is limited to machine 18, so rows saved under other
            // machine ids are left alone.
            oGlobal.MacId = 18;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new OrderDL(cmp, oGlobal);

            // Must come before the master delete, because the subquery finds the transaction rows
            // through their masters; with the masters gone first, those lines would stay behind.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_MacId = 18)");
            TestDb.Exec("delete from order_master where IM_MacId = 18");
            // The range covers all three ids, including Sales, which is then reseeded into
            // branch_master rather than account_master.
            TestDb.Exec("delete from account_master where AM_AccId between 80821 and 80823");
            TestDb.Exec("delete from branch_master where BM_AccId = @p0", Sales);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, 'Consignor'), (@p1, 'Haste')", Cust, Haste);
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (@p0, 'Branch')", Sales);
        }

        // Job: an LR order keeps its booking time and commission, and the LR screen reads the time
        // back.
        [Fact]
        public void LROrder_TimeAndCommission_SavedAndReadBack()
        {
            var o = new Order();
            o.SaveFlag = "New";
            o.Type__IM_Type = "O";
            o.Prefix__IM_Prefix = "LO";
            o.Year__IM_Year = "2024-2025";
            o.InvNo__IM_InvNo = 1;
            o.InvoiceNumber__IM_InvoiceNo = "LO1";
            o.Date__IM_Date = new DateTime(2024, 6, 3);
            o.Time__IM_Time = new DateTime(2024, 6, 3, 14, 35, 0);
            o.CustomerId__IM_CustId = Cust;
            o.Customer2Id__IM_Cust2Id = Cust;
            o.HasteId__IM_HasteId = Haste;
            o.SalesAccId__IM_SalesAccId = Sales;
            o.CommAmt__IM_CommAmt = 120;
            o.CommFlag__IM_CommFlag = "F";
            o.InvoiceItemDetail.Add(new OrderTransaction { SrNo__IT_SrNo = 1, ItemId__IT_ItemId = Item, Pcs__IT_Pcs = 2, Rate__IT_Rate = 50, SubTotal__IT_SubTotal = 100, RateType__IT_RateType = "P" });

            // Save returns the new order's id, which the read and the scalar query below both use.
            long id = dl.Save(o);
            Order back = dl.Read_Challan_OrderLR(id);

            Assert.Equal(new DateTime(2024, 6, 3, 14, 35, 0), back.Time__IM_Time);
            Assert.Equal(120.0, Convert.ToDouble(TestDb.Scalar("select IM_CommAmt from order_master where IM_Id = @p0", id)));
        }
    }
}
