/*
 * Tests the account data layer against the shared test database through one xUnit collection
 * fixture. AccountFixture sets up a company for 2023-2024, writes a temporary company ini that
 * lists two years, seeds the customer group row and builds the AccountDL that every test in the
 * "ABM6Account" collection shares. Each test first deletes and then inserts rows under fixed ids
 * in the 900000 range, so a rerun starts from the same data. It then calls AccountDL, UpdateOP or
 * SRAllocationDL and reads the resulting rows back. Tests that change a shared Global field for
 * one call put the old value back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using ABM6_Account;
using ABM6_Account.DataLayer;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The company, globals and account data layer as the program builds them at start-up:
    /// Amisys.ini beside the dll, DBStruct.ini written from the database, and a company ini
    /// holding the two financial years 2023-2024 and 2024-2025.
    /// </summary>
    public class AccountFixture
    {
        /// <summary>
        /// Group id given to Global.GrpCustomer and used as AM_GrpNo for every account that
        /// NewAccount and Party insert.
        /// </summary>
        public const long CustomerGroup = 100;
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;
        public readonly AccountDL AccountDL;

        public AccountFixture()
        {
            MessageBoxes.CloseAll();
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            // The four year fields describe the same year in different forms: CurrentYear names
            // it, Year1 and Year2 hold its calendar years, and MyYear 2324 joins the last two
            // digits of 2023 and 2024.
            Cmp.CurrentYear = "2023-2024";
            Cmp.Year1 = 2023;
            Cmp.Year2 = 2024;
            Cmp.MyYear = 2324;
            // Runs after the company's year is set and before any data layer below is constructed.
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            // A new GUID in the file name gives each fixture instance its own ini in the temp
            // folder. The file is not removed afterwards.
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6account_" + Guid.NewGuid().ToString("N") + ".ini");
            // Year=2 with Year1 and Year2 gives UpdateOP two financial years to rebuild.
            // MasterIdDigits=5 is the power of ten that GetId multiplies its prefix by.
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nYear=2\r\nYear1=2023-2024\r\nYear2=2024-2025\r\nMasterIdDigits=5\r\n");
            Global.MacId = 0;
            Global.GrpCustomer = CustomerGroup;

            // Deleting before inserting lets the fixture be built again without a duplicate key.
            // Flag 'G' and group 0 make this row a top-level group.
            TestDb.Exec("delete from account_master where AM_AccId = @p0", CustomerGroup);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_AccType, AM_GrpNo, AM_Level, AM_DeleteFlag) values (@p0, 'Sundry Debtors', 'G', 'A', 0, 1, 'F')", CustomerGroup);
            // Built last, so it sees the company and globals fully set.
            AccountDL = new AccountDL(Cmp, Global);
        }

        /// <summary>An account row as the master form leaves it, with its vouchers of the first year.</summary>
        public long NewAccount(long id, string accType, double opening, string sign, string upOpening)
        {
            // Clears the id's master, voucher and balance rows, then inserts an account in the
            // customer group for 2023-2024. Type, opening, sign and AM_UpOpening come from the
            // caller. It returns the id unchanged.
            TestDb.Exec("delete from account_master where AM_AccId = @p0", id);
            TestDb.Exec("delete from vouchers where V_AccId = @p0", id);
            TestDb.Exec("delete from account_balance where AB_AccId = @p0", id);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_AccType, AM_GrpNo, AM_Year, AM_Opening, AM_OpeningSign, AM_UpOpening, AM_DeleteFlag) values (@p0, @p1, 'A', @p2, @p3, '2023-2024', @p4, @p5, @p6, 'F')",
                id, "Acc" + id, accType, CustomerGroup, opening, sign, upOpening);
            return id;
        }

        /// <summary>
        /// Only account, sign, amount and date are filled. In the tests below, the date alone
        /// places a voucher in a year: 2023-07-01 counts in 2023-2024 and 2024-05-01 in 2024-2025.
        /// </summary>
        public static void Voucher(long accId, string sign, double amt, string date)
        {
            TestDb.Exec("insert into vouchers (V_AccId, V_Sign, V_Amt, V_Date, V_EntryType) values (@p0, @p1, @p2, @p3, 'JV')", accId, sign, amt, date);
        }

        public static string Balance(long accId, string year)
        {
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign from account_balance where AB_AccId = @a and AB_Year = @y", cn))
            {
                cmd.Parameters.AddWithValue("@a", accId);
                cmd.Parameters.AddWithValue("@y", year);
                using (var dr = cmd.ExecuteReader())
                {
                    if (!dr.Read()) return "none";
                    return Convert.ToDouble(dr[0]) + " " + dr[1] + " / " + Convert.ToDouble(dr[2]) + " " + dr[3];
                }
            }
        }
    }

    /// <summary>
    /// xUnit creates one AccountFixture for all classes tagged with this collection name and does
    /// not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("ABM6Account")]
    public class AccountCollection : ICollectionFixture<AccountFixture> { }

    [Collection("ABM6Account")]
    public class AccountTests
    {
        private readonly AccountFixture F;
        public AccountTests(AccountFixture f) { F = f; }

        // Job: a customer saved through AccountDL comes back with its details and this year's balance.
        [Fact]
        public void SavedCustomer_ReadsBackWithDetailsAndOpeningBalance()
        {
            var c = new Customer(AccountFixture.CustomerGroup)
            {
                SaveFlag = "New",
                Name__AM_AccName = "Ramesh Traders",
                Year__AM_Year = "2023-2024",
                Opening__AM_Opening = 500,
                OpeningSign__AM_OpeningSign = "D",
            };
            c.AccDetails.City__AD_City = "Pune";
            // Agent and transport point at the group row the fixture seeded, so both name an
            // existing account id.
            c.AccDetails.AgentId1__AD_AgentId1 = AccountFixture.CustomerGroup;
            c.AccDetails.TransportId__AD_TransportId = AccountFixture.CustomerGroup;

            long id = F.AccountDL.Save(c);

            Assert.True(id > 0);
            Account a = F.AccountDL.ReadAccountNew(id);
            Assert.Equal("Ramesh Traders", a.Name__AM_AccName);
            Assert.Equal("Pune", a.AccDetails.City__AD_City);
            // The type was never set on the Customer, yet "A" comes back after Save.
            Assert.Equal("A", a.AccType__AM_AccType);
            Assert.Equal(500, a.Opening__AM_Opening);
            Assert.Equal("D", a.OpeningSign__AM_OpeningSign);
            // After Save, the detail row's party id equals the new account id.
            Assert.Equal(id, a.AccDetails.PartyId__AD_PartyId);
        }

        // Job: UpdateOP rebuilds the yearly balance rows from the opening and the vouchers.
        [Fact]
        public void UpdateOpeningClosing_TurnsVouchersIntoClosingAndCarriesItForward()
        {
            long id = F.NewAccount(900001, "A", 500, "D", "");
            AccountFixture.Voucher(id, "D", 200, "2023-06-01");
            AccountFixture.Voucher(id, "C", 900, "2023-07-01");
            AccountFixture.Voucher(id, "C", 50, "2024-05-01");

            // Trace for 2023-2024: 500 D + 200 D − 900 C = 200 C. That closing becomes the
            // 2024-2025 opening, and 200 C + 50 C closes at 250 C. The call returns 1.
            int r = UpdateOP.UpdateopeningClosing(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global));

            Assert.Equal(1, r);
            Assert.Equal("500 D / 200 C", AccountFixture.Balance(id, "2023-2024"));
            Assert.Equal("200 C / 250 C", AccountFixture.Balance(id, "2024-2025"));
        }

        [Fact]
        public void UpdateOpeningClosing_IncomeAccountStartsEachYearAtNothing()
        {
            // Type "I" with no opening: the 300 C closing is not carried forward, so 2024-2025
            // opens empty and closes 0 D.
            long id = F.NewAccount(900002, "I", 0, "", "");
            AccountFixture.Voucher(id, "C", 300, "2023-06-01");

            UpdateOP.UpdateopeningClosing(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global));

            Assert.Equal("0  / 300 C", AccountFixture.Balance(id, "2023-2024"));
            Assert.Equal("0  / 0 D", AccountFixture.Balance(id, "2024-2025"));
        }

        [Fact]
        public void UpdateOpeningClosing_UpOpeningF_RebuildsOnlyTheCurrentYear()
        {
            // With AM_UpOpening "F", only 2023-2024 is rebuilt: 100 D + 40 D = 140 D. The
            // hand-made 2024-2025 row of 7 stays as it is. AB_Id 2425 follows the MyYear form of
            // its year.
            long id = F.NewAccount(900003, "A", 100, "D", "F");
            TestDb.Exec("insert into account_balance (AB_Id, AB_AccId, AB_Year, AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign) values (2425, @p0, '2024-2025', 7, 'D', 7, 'D')", id);
            AccountFixture.Voucher(id, "D", 40, "2023-08-01");

            UpdateOP.UpdateopeningClosing(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global));

            Assert.Equal("100 D / 140 D", AccountFixture.Balance(id, "2023-2024"));
            Assert.Equal("7 D / 7 D", AccountFixture.Balance(id, "2024-2025"));
        }

        // The profit and loss account loses no year's row when flagged "F".
        [Fact]
        public void UpdateOpeningClosing_ProfitAndLossFlaggedF_KeepsEveryYear()
        {
            long id = F.NewAccount(900004, "A", 100, "D", "F");
            TestDb.Exec("insert into account_balance (AB_Id, AB_AccId, AB_Year, AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign) values (2425, @p0, '2024-2025', 7, 'D', 7, 'D')", id);
            long pl = F.Global.PLAccountId;
            // Same data as the previous test, but the account is made the profit and loss account.
            // 2024-2025 is then rewritten to 100 D / 100 D, the first year's closing carried over,
            // in place of the 7 row.
            F.Global.PLAccountId = id;
            // Global is shared by the whole collection, so PLAccountId is restored even if the
            // call throws.
            try { UpdateOP.UpdateopeningClosing(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global)); }
            finally { F.Global.PLAccountId = pl; }

            Assert.Equal("100 D / 100 D", AccountFixture.Balance(id, "2024-2025"));
        }

        // Stock in hand: a year without a row gets one closing at 0, and the next year opens at 0.
        [Fact]
        public void UpdateOpeningClosing_StockYearWithoutRow_NextYearOpensAtNothing()
        {
            long id = F.NewAccount(900005, "A", 100, "D", "");
            // Stock rows for 2023-2024 closing 500 D and for 2025-2026 closing 70 D, with nothing
            // for 2024-2025 between them.
            TestDb.Exec("insert into account_balance (AB_Id, AB_AccId, AB_Year, AB_Opening, AB_OpeningSign, AB_Closing, AB_ClosingSign) values (2324, @p0, '2023-2024', 0, 'D', 500, 'D'), (2526, @p0, '2025-2026', 0, 'D', 70, 'D')", id);
            string ini = F.Global.CompanyIni;
            // A second ini with Year=3 is swapped in only for this call. CompanyIni and
            // StockInHand are both restored in the finally block.
            F.Global.CompanyIni = ini + ".3y";
            File.WriteAllText(F.Global.CompanyIni, "[Common]\r\nYear=3\r\nYear1=2023-2024\r\nYear2=2024-2025\r\nYear3=2025-2026\r\n");
            long stock = F.Global.StockInHand;
            F.Global.StockInHand = id;
            try { Assert.Equal(1, UpdateOP.UpdateopeningClosing(id, F.Cmp, F.Global, new LorraTor.AmiDataDL(F.Cmp, F.Global))); }
            finally { F.Global.StockInHand = stock; F.Global.CompanyIni = ini; }

            // The missing year is created, opening at the previous 500 D closing and closing at 0
            // D. 2025-2026 then opens at 0 D and keeps its own 70 D closing.
            Assert.Equal("500 D / 0 D", AccountFixture.Balance(id, "2024-2025"));
            Assert.Equal("0 D / 70 D", AccountFixture.Balance(id, "2025-2026"));
        }

        // Job: the supplier-agent city list lists the supplier agents (group 10106), not the agents (10207).
        [Fact]
        public void ComboCitySupplierAgent_ListsSupplierAgentsOnly()
        {
            // One account in group 10106 in Surat and one in group 10207 in Pune. Only the first
            // may appear in the list.
            foreach (var r in new[] { new object[] { 900011, 10106, "Surat" }, new object[] { 900012, 10207, "Pune" } })
            {
                TestDb.Exec("delete from account_master where AM_AccId = @p0", r[0]);
                TestDb.Exec("delete from account_detail where AD_AccId = @p0", r[0]);
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'Agent', 'A', @p1, 'F')", r[0], r[1]);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, @p1)", r[0], r[2]);
            }

            var list = F.AccountDL.comboCitySupplierAgent();

            Assert.Contains(list, a => a.Id__AM_AccId == 900011 && a.AccDetails.City__AD_City == "Surat");
            Assert.DoesNotContain(list, a => a.Id__AM_AccId == 900012);
        }

        // Job: the mail addresses of several accounts are all returned, not only the last one read.
        [Fact]
        public void GetEmail_ReturnsTheAddressOfEveryAccount()
        {
            foreach (var r in new[] { new object[] { 900013, "a@x.in" }, new object[] { 900014, "b@x.in" } })
            {
                TestDb.Exec("delete from account_detail where AD_AccId = @p0", r[0]);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_Email) values (@p0, @p1)", r[0], r[1]);
            }

            // Ids go in as one comma-separated string, and the addresses come back joined by
            // commas.
            string mails = F.AccountDL.get_Email("900013,900014");

            // The order of the addresses is not fixed, so they are sorted before comparing.
            Assert.Equal(new[] { "a@x.in", "b@x.in" }, mails.Split(',').OrderBy(m => m));
        }

        /// <summary>An account of the customer group with its detail row; the check flags stay NULL.</summary>
        static void Party(long id, string mobile, long agent)
        {
            // Phone_O2 is '222' and the agent id fills both agent columns. Columns not named in
            // the inserts, such as the check flags, stay NULL.
            TestDb.Exec("delete from account_master where AM_AccId = @p0", id);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", id);
            TestDb.Exec("insert into account_master (AM_AccId, AM_MacId, AM_RecId, AM_UserId, AM_AccName, AM_Flag, AM_GrpNo, AM_Opening, AM_DeleteFlag) values (@p0, 0, 1, 1, @p1, 'A', @p2, 0, 'F')", id, "Party" + id, AccountFixture.CustomerGroup);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_UserId, AD_Mobile1, AD_Phone_O1, AD_Phone_O2, AD_AgentId1, AD_AgentId2, AD_HasteId, AD_PartyId, AD_CreditDays) values (@p0, 1, @p1, '111', '222', @p2, @p2, 0, 0, 0)", id, mobile, agent);
        }

        // Job: account reads fill the second office phone, and an empty check flag does not fail the read.
        [Fact]
        public void AccountReads_KeepSecondOfficePhoneAndTakeEmptyCheckFlags()
        {
            Party(900021, "9000000021", 0);

            Assert.Equal("222", F.AccountDL.ReadAccountAll("900021").Single().AccDetails.Phone02__AD_Phone_O2);
            // Exactly one contact entry comes back for the one account.
            Assert.Single(F.AccountDL.ReadContactNum("900021"));
        }

        // Job: the account list report shows the agent's mobile, not the account's own.
        [Fact]
        public void AccountListReport_ShowsTheAgentsMobile()
        {
            Party(900022, "9000000022", 0);
            // 900023 names 900022 as its agent, so the agent's mobile 9000000022 differs from the
            // account's own 9000000023.
            Party(900023, "9000000023", 900022);
            TestDb.Exec("delete from rpt_account where AM_AccId = 900023");

            F.AccountDL.Insert_Data_In_rpt_accountList("900023", 'Y');

            // The report keeps the agent's mobile in its AD_PartyName column.
            Assert.Equal("9000000022", TestDb.Scalar("select AD_PartyName from rpt_account where AM_AccId = 900023"));
        }

        // Job: merging an agent moves the accounts that named it as first or second agent.
        [Fact]
        public void MergeAgent_MovesTheAccountsThatNamedIt()
        {
            Party(900024, "", 0);
            Party(900025, "", 0);
            // 900026 names 900024 in both agent columns.
            Party(900026, "", 900024);

            // The call merges agent 900024 into 900025 and returns 1. Both agent columns of 900026
            // must then read 900025.
            Assert.Equal(1, F.AccountDL.MergeBill_All(900024, 900025, "Agent", "N"));

            Assert.Equal("900025 900025", TestDb.Scalar("select concat(AD_AgentId1, ' ', AD_AgentId2) from account_detail where AD_AccId = 900026"));
        }

        // Account ids: a machine prefix by kind (group 1.., account 2..; copies saved to every
        // company 6.. and 7..) times 10^MasterIdDigits, plus the record number.
        [Fact]
        public void GetId_PrefixesKindAndMachineBeforeTheRecordNumber()
        {
            // Arguments are kind, record number, copy flag and machine. "A" with machine 3 gives
            // prefix 203, and 203 × 10^5 + 7 = 20300007. The copy flag "Y" turns 2 into 7, giving
            // 70300007. "G" with machine 12 gives 112 × 10^5 + 7 = 11200007.
            Assert.Equal(20300007, F.AccountDL.GetId("A", 7, "", 3));
            Assert.Equal(70300007, F.AccountDL.GetId("A", 7, "Y", 3));
            Assert.Equal(11200007, F.AccountDL.GetId("G", 7, null, 12));
        }

        // Job: deleting a worker's account for good also removes its purchase-order references.
        [Fact]
        public void Delete_WorkerAccount_RemovesItsPurchaseOrderReferences()
        {
            // The worker group is set on the shared Global before the worker account is created in
            // that group.
            F.Global.GrpWorker = 10301;
            TestDb.Exec("delete from account_master where AM_AccId = 900021");
            TestDb.Exec("delete from reference where R_AccId = 900021");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (900021, 'Worker', 'A', 10301, 'F')");
            // One 'PO' reference row that belongs to the worker account.
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Type, R_Amt) values (900021, 900021, 'PO', 10)");

            F.AccountDL.Delete(900021, "A");

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_AccId = 900021")));
        }

        // Job: the number list of an LR being edited keeps the branch and type filter.
        [Fact]
        public void SRAllocationFillCombo_EditedLR_ListsOnlyItsBranchNumbers()
        {
            TestDb.Exec("delete from z_srallocation_details where D_Id = 900031");
            // Entry 1 is branch 1 and free, entry 2 is branch 2, and entry 3 is branch 1 and
            // already allocated to LR 77 with status '1'.
            TestDb.Exec("insert into z_srallocation_details (D_Id, D_EntNo, D_Type, D_BranchId, D_LRId, D_Status) values (900031, '1', 'LR', 1, 0, '0'), (900031, '2', 'LR', 2, 0, '0'), (900031, '3', 'LR', 1, 77, '1')");
            var dt = new System.Data.DataTable();

            // Editing LR 77 in branch 1 lists entries 1 and 3. Entry 3 stays because it belongs to
            // the LR being edited; entry 2 is dropped by the branch filter.
            new SRAllocationDL(F.Cmp, F.Global).ReadAll_Fillcmb(ref dt, 1, "LR", false, 77);

            Assert.Equal("1,3", string.Join(",", dt.Select("D_Id = 900031").Select(r => r["D_EntNo"])));
        }
    }
}
