using System;
using System.IO;
using ABM6_reference;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Company and globals as the program builds them, for the reference (bill-by-bill) tables.
    /// </summary>
    public class ReferenceFixture
    {
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;

        public ReferenceFixture()
        {
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            Cmp.CurrentYear = "2023-2024";
            Cmp.MyYear = 24;
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6reference_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nMasterIdDigits=5\r\n");
            Global.MacId = 3;
        }

        /// <summary>A reference row saved the way the voucher and opening forms save one.</summary>
        public referenceM Save(long accId, string type, string no, double amt, long refId, string refType)
        {
            var r = new referenceM(Cmp, Global)
            {
                Type__R_Type = type,
                No__R_No = no,
                Date__R_Date = new DateTime(2023, 5, 10),
                AccId__R_AccId = (int)accId,
                Amount__R_Amt = amt,
                Sign__R_Sign = 'D',
                Clear__R_Clear = "F",
                ManualClear__R_ManualClear = "F",
                RefId__R_RefId = refId,
                RefType__R_RefType = refType,
            };
            r.Save(Global);
            return r;
        }
    }

    [CollectionDefinition("ABM6reference")]
    public class ReferenceCollection : ICollectionFixture<ReferenceFixture> { }

    [Collection("ABM6reference")]
    public class ReferenceTests
    {
        private readonly ReferenceFixture F;
        public ReferenceTests(ReferenceFixture f) { F = f; }

        private static void Clear(long accId) => TestDb.Exec("delete from reference where R_AccId = @p0", accId);

        // Job: an opening bill saved as a reference is listed for its account.
        [Fact]
        public void SavedOpeningReference_IsListedForTheAccount()
        {
            Clear(800001);
            referenceM bill = F.Save(800001, "IO", "OP-1", 500, 0, "");

            var list = new referenceM(F.Cmp, F.Global).ReadCustomerRef(800001);

            var r = Assert.Single(list);
            Assert.Equal(bill.Id__R_Id, r.Id__R_Id);
            Assert.Equal("OP-1", r.No__R_No);
            Assert.Equal(500, r.Amount__R_Amt);
            Assert.Equal(new DateTime(2023, 5, 10), r.Date__R_Date);
            Assert.Equal("F", r.Clear__R_Clear);
        }

        // The list shows a bill as part paid (P) or cleared (T) from the receipts that point at it.
        [Fact]
        public void ReadCustomerRef_ClearStatusFollowsTheReceiptsAgainstTheBill()
        {
            Clear(800002);
            referenceM part = F.Save(800002, "IO", "OP-2", 500, 0, "");
            referenceM full = F.Save(800002, "IO", "OP-3", 300, 0, "");
            F.Save(800002, "RCPT", "R-1", 200, part.Id__R_Id, "IO");
            F.Save(800002, "RCPT", "R-2", 300, full.Id__R_Id, "IO");

            var list = new referenceM(F.Cmp, F.Global).ReadCustomerRef(800002);

            Assert.Equal(2, list.Count);
            Assert.Equal("P", list.Find(x => x.No__R_No == "OP-2").Clear__R_Clear);
            Assert.Equal("T", list.Find(x => x.No__R_No == "OP-3").Clear__R_Clear);
        }

        // Ids: the year written before the machine prefix (1 + two-digit MacId) and the record
        // number, which counts per type and year.
        [Fact]
        public void Save_NumbersPerTypeAndBuildsTheIdFromYearMachineAndRecord()
        {
            TestDb.Exec("delete from reference where R_Type in ('TO','TX')");

            referenceM a = F.Save(800003, "TO", "T-1", 10, 0, "");
            referenceM b = F.Save(800003, "TO", "T-2", 10, 0, "");
            referenceM c = F.Save(800003, "TX", "X-1", 10, 0, "");

            Assert.Equal(2410300001L, a.Id__R_Id);
            Assert.Equal(2410300002L, b.Id__R_Id);
            Assert.Equal(2410300001L, c.Id__R_Id);
        }

        // Job: a new reference keeps the second account the voucher forms set on it.
        [Fact]
        public void Save_StoresTheSecondAccountOfANewReference()
        {
            Clear(800004);
            var r = new referenceM(F.Cmp, F.Global)
            {
                Type__R_Type = "IC",
                No__R_No = "AG-1",
                Date__R_Date = new DateTime(2023, 5, 10),
                AccId__R_AccId = 800004,
                Acc2Id__R_Acc2Id = 800005,
                Amount__R_Amt = 500,
                Sign__R_Sign = 'D',
                Clear__R_Clear = "F",
                ManualClear__R_ManualClear = "F",
                RefType__R_RefType = "",
            };
            r.Save(F.Global);

            Assert.Equal(800005L, Convert.ToInt64(TestDb.Scalar("select R_Acc2Id from reference where R_Id = @p0 and R_Type = 'IC' and R_AccId = 800004", r.Id__R_Id)));
        }

        // Job: the on-account payments of a supplier are totalled over all its customers.
        [Fact]
        public void OnAccountPayments_AreTotalledOverEveryCustomer()
        {
            TestDb.Exec("delete from vouchers where V_AccId = 800006");
            TestDb.Exec("insert into vouchers (V_Id, V_SrNo, V_EntryType, V_AccId, V_Acc2Id, V_onAccAmt, V_Extra2) values (800006, 1, 'PYMT', 800006, 800007, 300, 'F'), (800008, 1, 'PYMT', 800006, 800009, 200, 'F')");

            double onAccSR = 0;
            double total = new referenceM(F.Cmp, F.Global).Read_Pending_OnAcc_PYMT("", "800006", "P", ref onAccSR);

            Assert.Equal(500, total);
        }

        // Job: the bills a return can settle are the open bills alone, not the rows settled
        // against them, and each shows what is still pending.
        [Fact]
        public void PendingBillsForAReturn_LeaveOutTheRowsSettledAgainstABill()
        {
            Clear(800011);
            referenceM bill = F.Save(800011, "P", "PB-1", 1000, 0, "");
            F.Save(800011, "TDS", "TDS-1", 10, bill.Id__R_Id, "P");

            var list = new referenceM(F.Cmp, F.Global).Read_Pending_references_RCPTPYMT_Edit_July_18(800011, "P", 0, "", "PR");

            var r = Assert.Single(list);
            Assert.Equal(bill.Id__R_Id, r.Id__R_Id);
            Assert.Equal(990, r.AmountPending);
        }

        // Job: the cheque/bank lines of a voucher are saved as reference details and read back by
        // voucher and kind; the bank or cash total of an order is their sum by kind.
        [Fact]
        public void SavedDetails_ReadBackByKindAndSumByRefType()
        {
            TestDb.Exec("delete from reference_details where RD_Id = 800010");
            var d = new referenceD(F.Cmp, F.Global);
            d.Save(Detail(1, "B", 5000, "CHQ-11"));
            d.Save(Detail(2, "B", 1500, "CHQ-12"));
            d.Save(Detail(3, "C", 800, ""));

            var rows = d.ReadAll(800010, "ADV");

            Assert.Equal(3, rows.Count);
            Assert.Equal("CHQ-11", rows.Find(x => x.SrNo__RD_SrNo == 1).ChqNo__RD_ChqNo);
            Assert.Equal(6500, d.ReadAllAmt(800010, "B"));
            Assert.Equal(800, d.ReadAllAmt(800010, "C"));
        }

        private referenceD Detail(int srNo, string refType, double amt, string chqNo)
        {
            return new referenceD(F.Cmp, F.Global)
            {
                SaveFlag = "New",
                Id__RD_Id = 800010,
                SrNo__RD_SrNo = srNo,
                Type__RD_Type = "ADV",
                RefType__RD_RefType = refType,
                Date__RD_Date = new DateTime(2023, 6, 1),
                ChqNo__RD_ChqNo = chqNo,
                Amt__RD_Amt = amt,
            };
        }
    }
}
