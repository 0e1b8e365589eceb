/*
 * Tests the challan and purchase challan data layers on the test database for machine 16. Each
 * test instance writes an ini beside the test dll, sets the company and globals for 2024-2025, and
 * writes DBStruct.ini only on the first run. It then clears machine 16's masters, the test item's
 * lines, and the customer, agent and sales accounts, and seeds them again. Header and Line fill
 * the same fields on challans and purchase challans. Each test saves one document and then reads
 * it back, sends it to rpt_invoice, or deletes it.
 */
using System;
using System.IO;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The transport fields of a challan (distance, mode, export IGST) and the purchase challan
    /// print row, through ChallanDL and PChallanDL on the test database: machine 16.
    /// </summary>
    public class ChallanLRTests
    {
        /// <summary>
        /// Customer, agent, sales branch and item ids. The cleanup deletes rows in the 40421 to
        /// 40423 range.
        /// </summary>
        const int Cust = 40421, Agent = 40422, Sales = 40423, Item = 40431;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;

        /// <summary>
        /// Static, so DBStruct.ini is written once for all instances in the same process.
        /// </summary>
        static bool dbStructWritten;

        static ChallanLRTests()
        {
            MessageBoxes.CloseAll();
        }

        public ChallanLRTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The ini path is held in a static field, and the ini sets StockSaveFlag=F for both
            // challan item sections.
            AmiGridView.CmpIniPath = Path.Combine(dir, "ChallanLRTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n[ChallanItemNew]\r\nStockSaveFlag=F\r\n[PurchaseChallanItemNew]\r\nStockSaveFlag=F\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            oGlobal.MacId = 16;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }

            // Every IM_MacId delete matches oGlobal.MacId 16, so only this machine's rows are
            // cleared.
            foreach (var t in new[] { "challan_master", "purchasechallan_master", "rpt_invoice" })
                TestDb.Exec("delete from " + t + " where IM_MacId = 16");
            TestDb.Exec("delete from challan_transaction where IT_ItemId = @p0", Item);
            TestDb.Exec("delete from purchasechallan_transaction where IT_ItemId = @p0", Item);
            TestDb.Exec("delete from account_master where AM_AccId between 40421 and 40423");
            TestDb.Exec("delete from account_detail where AD_AccId between 40421 and 40423");
            TestDb.Exec("delete from branch_master where BM_AccId = @p0", Sales);
            // The three accounts get only an id and a name ("Acc" + id). The customer also gets a
            // detail row with city and printing address.
            foreach (var a in new[] { Cust, Agent, Sales })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PrintingAddress) values (@p0, 'Surat', 'Ring Road')", Cust);
            TestDb.Exec("insert into branch_master (BM_AccId, BM_AccName) values (@p0, 'Branch')", Sales);
        }

        /// <summary>
        /// Fills the fields both challan kinds share: customer, agent, sales branch, bill amount,
        /// and the transport fields the first test reads back.
        /// </summary>
        static void Header(baseChallan c, int invNo)
        {
            c.SaveFlag = "New";
            c.Prefix__IM_Prefix = "LR";
            c.InvNo__IM_InvNo = invNo;
            c.InvoiceNumber__IM_InvoiceNo = "LR" + invNo;
            c.Year__IM_Year = "2024-2025";
            c.Date__IM_Date = new DateTime(2024, 6, 3);
            c.CustomerId__IM_CustId = Cust;
            c.Customer2Id__IM_Cust2Id = Cust;
            c.HasteId__IM_HasteId = Agent;
            c.AgentId__IM_AgentId = Agent;
            c.SalesAccId__IM_SalesAccId = Sales;
            c.ChallanId__IM_ChallanIds = "";
            c.BillAmt__IM_BillAmt = 900;
            c.Distance__IM_Distance = 42;
            c.TransMode__IM_TransMode = "Road";
            c.IsExportIGST__IM_IsExportIGST = true;
        }

        /// <summary>
        /// ChallanTransaction lines are passed here too, and get the same single 3 × 300 line.
        /// </summary>
        static void Line(PChallanTransaction t)
        {
            t.SrNo__IT_SrNo = 1;
            t.ItemId__IT_ItemId = Item;
            t.RateType__IT_RateType = "P";
            t.Pcs__IT_Pcs = 3;
            t.Rate__IT_Rate = 300;
            t.Extra4__IT_Extra4 = "";
        }

        // Job: an LR's distance, transport mode and export-IGST flag are saved and read back.
        [Fact]
        public void LR_TransportFields_SavedAndReadBack()
        {
            var dl = new ChallanDL(cmp, oGlobal);
            var c = new Challan();
            Header(c, 1);
            var t = new ChallanTransaction(); Line(t);
            c.ItemDetail.Add(t);

            long id = dl.Save(c);
            Challan back = dl.Read_Challan_LR(id);

            Assert.Equal(42.0, back.Distance__IM_Distance);
            Assert.Equal("Road", back.TransMode__IM_TransMode);
            Assert.True(back.IsExportIGST__IM_IsExportIGST);
        }

        // Job: a purchase challan goes to the print table as one row for this machine, with the
        // party's name and address and the bale count chosen.
        [Fact]
        public void PurchaseChallan_PrintRow_ForThisMachine()
        {
            var pdl = new PChallanDL(cmp, oGlobal);
            var c = new PChallan();
            Header(c, 2);
            var t = new PChallanTransaction(); Line(t);
            c.InvoiceItemDetail.Add(t);
            long id = pdl.Save(c);
            TestDb.Exec("insert into rpt_invoice (IM_Id, IM_MacId) values (1, 16)");

            // Returns 1, the one machine-16 row inserted just above.
            Assert.Equal(1, pdl.Delete_rpt_invoice(0));
            // Third argument 2 becomes the bale count in the row checked below. The call itself
            // returns 0.
            Assert.Equal(0, pdl.Insert_SingleData_In_RptInvoice(id, "", 2, 'Y'));

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_MacId = 16")));
            // Invoice number LR2, customer name Acc40421 and address Ring Road all come from the
            // seeded rows.
            Assert.Equal("LR2|Acc40421|Ring Road|2", TestDb.Scalar("select concat(IM_InvoiceNo, '|', IM_CustName, '|', IM_PrintingAddress, '|', IM_NoOfBale) from rpt_invoice where IM_MacId = 16 and IM_Id = @p0", id).ToString());
        }

        // Job: a purchase challan without a third tax still prints its line.
        [Fact]
        public void PurchaseChallan_PrintsWithoutThirdTax()
        {
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Item);
            // The item and unit rows share the item id, so the printed line can find its unit
            // code.
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode) values (@p0, 'MTR')", Item);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_UnitId) values (@p0, 'Shirting', @p0)", Item);
            var pdl = new PChallanDL(cmp, oGlobal);
            var c = new PChallan();
            Header(c, 3);
            var t = new PChallanTransaction(); Line(t);
            c.InvoiceItemDetail.Add(t);
            long id = pdl.Save(c);

            // The item line must reach rpt_invoice even though no third tax is set.
            pdl.InsertData_FromChallan_ToRptInvoice(id, "", "", "Challan", 'Y');

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_MacId = 16 and IT_ItemId = @p0", Item)));
        }

        // Job: deleting an LR purchase note removes all its 'P' vouchers, more than ten too.
        [Fact]
        public void LR_DeleteRemovesAllItsVouchers()
        {
            var pdl = new PChallanDL(cmp, oGlobal);
            var c = new PChallan();
            Header(c, 4);
            // No lines are added; this test uses only the header.
            long id = pdl.Save(c);
            // Eleven 'P' vouchers with serial numbers 0 to 10 share the challan's id.
            for (int i = 0; i < 11; i++)
                TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_AccId, V_SrNo) values (@p0, 'P', @p1, @p2)", id, Cust, i);

            pdl.DeleteChallan_LR(id);

            // None of the eleven may be left once the challan is deleted.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
        }
    }
}
