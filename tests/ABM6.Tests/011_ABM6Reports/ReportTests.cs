/*
 * Builds a small chart of accounts in the test database (four groups with trial-balance settings,
 * four accounts with openings), posts journals and receipts through the voucher data layers and
 * challans through the challan data layers, and checks what LedgerDL reports from them: ledger
 * rows in rpt_ledger, trial-balance totals, stock quantities and opening balances. xUnit makes a
 * new instance for each test, so the constructor deletes the rows of the class's id range and of
 * machine 11 and then reinserts the masters, giving each test the same starting data. The ini path
 * and the report dates are statics and are set again on each construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_reference;
using ABM6_Reports.DataLayer;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Ledger, trial balance and stock summary through LedgerDL on the test database, from
    /// vouchers saved through the voucher data layer (a journal stands where a sales invoice posts
    /// its customer debit and sales credit) and challans saved through the challan data layers
    /// (stock in and out): machine 11, year 2024-2025, a company ini of its own beside the test dll.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// All account and group ids lie in 110001–110099, so the range deletes in the constructor
        /// catch them; the item is cleaned by its own id instead.
        /// </summary>
        const long Customer = 110001, Cash = 110002, Sales = 110003, Capital = 110004;
        /// <summary>
        /// Each group is an account_master row of its own and a setting_finalacc group id, and
        /// accounts point at it through AM_GrpNo.
        /// </summary>
        const long GDebtors = 110011, GCash = 110012, GSales = 110013, GCapital = 110014;
        const int Item = 110021;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly LedgerDL dl;
        /// <summary>
        /// Static, so it outlives the per-test instances and the database structure ini is written
        /// on the first construction only.
        /// </summary>
        static bool dbStructWritten;

        /// <summary>
        /// Closes the message boxes the data layers raise on an error, so a failing call ends its
        /// test instead of waiting for a click.
        /// </summary>
        static ReportTests()
        {
            MessageBoxes.CloseAll();
        }

        public ReportTests()
        {
            // The ini is rewritten beside the test assembly on every construction, so each test
            // reads the same settings; the same path is also given to the global's CompanyIni.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "ReportTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nMasterIdDigits=5\r\nVNumberFormate=00000\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 25;
            cmp.Year1 = 2024;
            cmp.Year2 = 2025;
            // These are statics on Company that the summary tests set to their own dates, so each
            // construction sets them again to 1 April 2024 through 31 March 2025.
            Company.FromDate = new DateTime(2024, 4, 1);
            Company.ToDate = new DateTime(2025, 3, 31);
            oGlobal = new ABM6_Global();
            oGlobal.MacId = 11;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new LedgerDL(cmp, oGlobal);

            // Without these deletes, vouchers and challans saved by one test would add into the
            // balances and quantities another test asserts.
            TestDb.Exec("delete from vouchers where V_AccId between 110001 and 110099");
            TestDb.Exec("delete from account_balance where AB_AccId between 110001 and 110099");
            TestDb.Exec("delete from account_master where AM_AccId between 110001 and 110099");
            TestDb.Exec("delete from account_detail where AD_AccId between 110001 and 110099");
            TestDb.Exec("delete from setting_finalacc where T_GrpId between 110001 and 110099");
            // Report rows are kept per machine, which is why LedgerRows reads only L_MacId 11.
            TestDb.Exec("delete from rpt_ledger where L_MacId = 11");
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", Item);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("delete from items_balance where IB_AccId = @p0", Item);
            TestDb.Exec("delete from challan_transaction where IT_ItemId = @p0", Item);
            TestDb.Exec("delete from purchasechallan_transaction where IT_ItemId = @p0", Item);
            TestDb.Exec("delete from challan_master where IM_MacId = 11");
            TestDb.Exec("delete from purchasechallan_master where IM_MacId = 11");

            // seq gives the groups T_TBSeq 1 to 4 in the order listed; each group is written with
            // group 0 and flag G, and its setting_finalacc row uses the group id for both T_Id and
            // T_GrpId, with T_TBFlag true.
            int seq = 0;
            foreach (var g in new[] { Tuple.Create(GDebtors, "Sundry Debtors"), Tuple.Create(GCash, "Cash In Hand"), Tuple.Create(GSales, "Sales"), Tuple.Create(GCapital, "Capital") })
            {
                Account(g.Item1, g.Item2, 0, "G", "A", 0, "");
                TestDb.Exec("insert into setting_finalacc (T_Id, T_GrpId, T_GrpName, T_GrpDisplayName, T_Type, T_Level, T_ShowGrpName, T_ShowLedgers, T_ShowLedgerClsgBal, T_TBFlag, T_TBSeq, T_DeleteFlag) values (@p0, @p0, @p1, @p1, 'A', 0, 'Y', 'Y', 'Y', true, @p2, 'F')", g.Item1, g.Item2, ++seq);
            }
            // The openings Customer 500 D and Capital 500 C offset each other, so the trial
            // balance starts level; Sales has type I, which the opening-balance test expects to
            // open at zero.
            Account(Customer, "Mehta Textiles", GDebtors, "A", "A", 500, "D");
            Account(Cash, "Cash", GCash, "A", "A", 0, "");
            Account(Sales, "Sales Account", GSales, "A", "I", 0, "");
            Account(Capital, "Capital Account", GCapital, "A", "L", 500, "C");
            // The balance rows of the year, as saving an account master writes them.
            foreach (long acc in new[] { Customer, Cash, Sales, Capital })
                ABM6_Account.UpdateOP.UpdateopeningClosing(acc, cmp, oGlobal, new AmiDataDL(cmp, oGlobal));
        }

        /// <summary>
        /// Writes the master for 2024-2025 with an empty alias and the given opening and sign, then
        /// an account_detail row with an empty city and PAN.
        /// </summary>
        static void Account(long id, string name, long grp, string flag, string type, double opening, string sign)
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccAlias, AM_GrpNo, AM_Flag, AM_AccType, AM_Opening, AM_OpeningSign, AM_UpOpening, AM_DeleteFlag, AM_Year) values (@p0, @p1, '', @p2, @p3, @p4, @p5, @p6, 'F', 'F', '2024-2025')",
                id, name, grp, flag, type, opening, sign);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_PanNo) values (@p0, '', '')", id);
        }

        /// <summary>A journal: debit one account, credit another, as a sales invoice posts its bill.</summary>
        long Journal(DateTime date, long debit, long credit, double amount)
        {
            // The same amount is debited to one account and credited to the other; Save with "New"
            // returns the new voucher's id.
            var j = new Journal
            {
                UserId__V_UserId = 1, Year__V_Year = cmp.CurrentYear, VoucherDate__V_Date = date, VoucherType__V_Type = "Journal",
                DebitAccountId = debit, CreditAccountId = credit, VoucherAmount = amount,
            };
            return new JournalDL(cmp, oGlobal).Save(j, "New");
        }

        long Receipt(DateTime date, long customer, double amount)
        {
            // The customer is credited and the cash account debited, as the ledger rows show
            // (Cash|0|800 on the customer); ReferenceFlag "F" and the empty list pass no bills to
            // settle.
            var r = new Receipt
            {
                UserId__V_UserId = 1, Year__V_Year = cmp.CurrentYear, VoucherDate__V_Date = date, VchFlag__V_VchFlag = "",
                ReferenceFlag__V_ReferenceFlag = "F", CustomerAccountId = customer, CustomerAmount = amount,
                CashBankAccountId = Cash, CashBankAmount = amount,
            };
            return new ReceiptDL(cmp, oGlobal).Save(r, "New", new List<referenceM>(), "");
        }

        /// <summary>The ledger rows the report wrote, in order: particulars, debit, credit, running balance.</summary>
        static List<string> LedgerRows(long acc)
        {
            var rows = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select L_Particulars, L_DebitAmt, L_CreditAmt, L_BalAmt from rpt_ledger where L_MacId = 11 and L_AccId = @a order by L_Id", cn))
            {
                cmd.Parameters.AddWithValue("@a", acc);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        if (dr[0].ToString() != "")
                            rows.Add(dr[0] + "|" + Convert.ToDouble(dr[1]) + "|" + Convert.ToDouble(dr[2]) + "|" + dr[3]);
            }
            return rows;
        }

        /// <summary>Debit and credit totals of the trial balance as the trial balance screen builds it.</summary>
        Tuple<double, double> TrialBalance(DateTime asOn, Dictionary<long, string> balances)
        {
            // Walks only this class's groups and each account in them, asking for the balance as
            // on the date; the sign comes back by ref and is stored with the amount, as "1700 D".
            // A D adds to the debit total and any other sign to the credit total. Example:
            // Customer 500 + 2000 − 800 = 1700 D and Cash 800 D give 2500 debit; Sales 2000 C and
            // Capital 500 C give 2500 credit.
            double dr = 0, cr = 0;
            foreach (var grp in dl.ReadAllTrailBalanceNew().Where(g => g.GrpId__T_GrpId >= 110001 && g.GrpId__T_GrpId <= 110099))
                foreach (var acc in dl.ReadAllAccountByGroupNo_Group(grp.GrpId__T_GrpId))
                {
                    string sign = "", tempSign = "";
                    double tOpen = 0, tDr = 0, tCr = 0;
                    double bal = dl.GetOpeninBalanceForTrialNew(acc.Id__AM_AccId, asOn, ref sign, ref tOpen, ref tempSign, ref tDr, ref tCr);
                    balances[acc.Id__AM_AccId] = bal + " " + sign;
                    if (sign == "D") dr += bal; else cr += bal;
                }
            return Tuple.Create(dr, cr);
        }

        [Fact]
        public void LedgerShowsOpeningEntriesAndRunningBalanceForTheRange()
        {
            Journal(new DateTime(2024, 5, 10), Customer, Sales, 2000);
            Receipt(new DateTime(2024, 6, 15), Customer, 800);
            Journal(new DateTime(2024, 6, 20), Customer, Sales, 100);
            Journal(new DateTime(2024, 7, 20), Customer, Sales, 300);

            // Opening on 1 June is the master 500 D plus the May journal of 2000 = 2500 D; the 15
            // June receipt takes it to 1700 D, the 20 June journal to 1800 D, and the July journal
            // lies after the range and is not listed.
            dl.Insert_InTo_RptLedger_FromGroupSummory(Customer + ",", new DateTime(2024, 6, 1), new DateTime(2024, 6, 30), false, "");

            Assert.Equal(new[]
            {
                "--OpeningBalance|2500|0|2500  D",
                "Cash|0|800|1700  D",
                "Sales Account|100|0|1800  D",
            }, LedgerRows(Customer));
            // The closing balance stands on the credit side, where it makes both sides equal.
            Assert.Equal(1800.0, Convert.ToDouble(TestDb.Scalar("select max(L_ClosingCrBal) from rpt_ledger where L_MacId = 11 and L_AccId = @p0", Customer)));
            Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar("select max(L_ClosingDrBal) from rpt_ledger where L_MacId = 11 and L_AccId = @p0", Customer)));
        }

        [Fact]
        public void TrialBalanceAgreesAfterTheVouchersOfTheYear()
        {
            Journal(new DateTime(2024, 5, 10), Customer, Sales, 2000);
            Receipt(new DateTime(2024, 6, 15), Customer, 800);

            var balances = new Dictionary<long, string>();
            // Taken at the year end, so both vouchers count.
            var totals = TrialBalance(new DateTime(2025, 3, 31), balances);

            Assert.Equal("1700 D", balances[Customer]);
            Assert.Equal("800 D", balances[Cash]);
            Assert.Equal("2000 C", balances[Sales]);
            Assert.Equal("500 C", balances[Capital]);
            Assert.Equal(2500.0, totals.Item1);
            Assert.Equal(totals.Item1, totals.Item2);
        }

        [Fact]
        public void StockSummaryTakesOpeningInwardAndOutwardForTheRange()
        {
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year, IM_Opening) values (@p0, 'Shirting', 0, '2024-2025', 10)", Item);
            TestDb.Exec("insert into items_balance (IB_AccId, IB_Year, IB_Opening) values (@p0, '2024-2025', 10)", Item);
            // The 5 May purchase of 20 falls before the range, so it lands in the opening: 10 + 20
            // = 30.
            new PChallanDL(cmp, oGlobal).Save(NewChallan(new PChallan(), new PChallanTransaction(), 1, new DateTime(2024, 5, 5), 20));
            var sales = new ChallanDL(cmp, oGlobal);
            sales.Save(NewChallan(new Challan(), new ChallanTransaction(), 1, new DateTime(2024, 6, 10), 5));
            sales.Save(NewChallan(new Challan(), new ChallanTransaction(), 2, new DateTime(2024, 7, 15), 3));

            DateTime from = new DateTime(2024, 6, 1), to = new DateTime(2024, 6, 30);
            double opening = dl.GetOpeninItem_New(Item, from, 0, "", "");
            double outward = 0, inward = 0;
            // The opening goes in by ref; the June sale of 5 is the only movement in range, so
            // closing is 30 + 0 − 5 = 25, and the July sale counts nowhere.
            double closing = dl.GetBalanceforStockSummary(Item, from, to, "", "", "", ref outward, ref inward, ref opening);

            Assert.Equal(30, opening);
            Assert.Equal(0, inward);
            Assert.Equal(5, outward);
            Assert.Equal(25, closing);
        }

        [Fact]
        public void StockSummaryAddsInwardRowsWithAnEmptySignToThePlusRows()
        {
            // No items_balance row and an IM_Opening of 0, so the range opens at zero.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year, IM_Opening) values (@p0, 'Shirting', 0, '2024-2025', 0)", Item);
            new PChallanDL(cmp, oGlobal).Save(NewChallan(new PChallan(), new PChallanTransaction(), 1, new DateTime(2024, 6, 5), 20));
            // A stock row written directly with an empty S_QtySign, which the summary counts as
            // inward.
            TestDb.Exec("insert into stock_master (S_Id, S_ItemId, S_Qty, S_QtySign, S_Date, S_VoucherType, S_Year) values (0, @p0, 4, '', '2024-06-06', 'P', '2024-2025')", Item);
            new ChallanDL(cmp, oGlobal).Save(NewChallan(new Challan(), new ChallanTransaction(), 1, new DateTime(2024, 6, 10), 5));

            double opening = 0, outward = 0, inward = 0;
            double closing = dl.GetBalanceforStockSummary(Item, new DateTime(2024, 6, 1), new DateTime(2024, 6, 30), "", "", "", ref outward, ref inward, ref opening);

            // Inward is 20 from the challan plus 4 from the empty-sign row; closing is 0 + 24 − 5
            // = 19.
            Assert.Equal(24, inward);
            Assert.Equal(5, outward);
            Assert.Equal(19, closing);
        }

        /// <summary>
        /// Fills a sales or purchase challan header and one line of pcs pieces of the test item at
        /// rate 10, rate type P, with a bill amount of pcs × 10. The line is typed
        /// PChallanTransaction, so the caller has to pass a ChallanTransaction for a Challan or the
        /// cast below fails.
        /// </summary>
        static T NewChallan<T>(T c, PChallanTransaction line, int invNo, DateTime date, double pcs) where T : baseChallan
        {
            c.SaveFlag = "New";
            c.Prefix__IM_Prefix = "CH";
            c.InvNo__IM_InvNo = invNo;
            c.InvoiceNumber__IM_InvoiceNo = invNo.ToString("0000");
            c.Year__IM_Year = "2024-2025";
            c.Date__IM_Date = date;
            // The account ids are reused as customer, agent and sales account and fit in an int.
            c.CustomerId__IM_CustId = (int)Customer;
            c.AgentId__IM_AgentId = (int)Cash;
            c.SalesAccId__IM_SalesAccId = (int)Sales;
            c.CustRefNo__IM_CustRefNo = "REF" + invNo;
            c.Remarks1__IM_Remarks1 = "";
            c.ChallanId__IM_ChallanIds = "";
            c.BillAmt__IM_BillAmt = pcs * 10;
            line.SrNo__IT_SrNo = 1;
            line.ItemId__IT_ItemId = Item;
            line.ItemId1__IT_ItemId1 = Item;
            line.RateType__IT_RateType = "P";
            line.Pcs__IT_Pcs = pcs;
            line.Rate__IT_Rate = 10;
            line.Extra4__IT_Extra4 = "";
            if (c is Challan) ((Challan)(object)c).ItemDetail.Add((ChallanTransaction)line);
            else ((PChallan)(object)c).InvoiceItemDetail.Add(line);
            return c;
        }

        [Fact]
        public void OpeningBalanceIsTheMasterOpeningPlusVouchersBeforeTheStartDate()
        {
            Journal(new DateTime(2024, 5, 10), Customer, Sales, 2000);
            Receipt(new DateTime(2024, 6, 1), Customer, 800);
            string sign = "", name = "", alias = "", pan = "";

            // A voucher on the start date itself is not in the opening.
            Assert.Equal(2500, dl.GetOpeninBalance_Ledger_New(Customer, new DateTime(2024, 6, 1), ref sign, "", ref name, ref alias, ref pan));
            Assert.Equal("D", sign);
            Assert.Equal("Mehta Textiles", name);
            // From 2 June the receipt counts: 2500 − 800 = 1700 D.
            Assert.Equal(1700, dl.GetOpeninBalance_Ledger_New(Customer, new DateTime(2024, 6, 2), ref sign, "", ref name, ref alias, ref pan));

            // Credits beyond the balance carry it to the other side.
            Receipt(new DateTime(2024, 6, 5), Customer, 2000);
            // The 5 June receipt of 2000 takes 1700 D past zero to 300 C.
            Assert.Equal(300, dl.GetOpeninBalance_Ledger_New(Customer, new DateTime(2024, 7, 1), ref sign, "", ref name, ref alias, ref pan));
            Assert.Equal("C", sign);

            // Income accounts open every period at zero.
            sign = "";
            // Sales holds 2000 of credit from May yet opens at zero.
            Assert.Equal(0, dl.GetOpeninBalance_Ledger_New(Sales, new DateTime(2024, 7, 1), ref sign, "", ref name, ref alias, ref pan));
        }

        [Fact]
        public void AgencyOpeningBalanceTakesTheBillsOfTheDayBeforeTheStartDate()
        {
            const long Supp = 110031;
            Account(Supp, "Surya Silk", 0, "A", "A", 200, "C");
            // The agency's bills stand on line 9, the supplier in V_AccId and the customer in V_Acc2Id.
            TestDb.Exec("insert into vouchers (V_Id, V_AccId, V_Acc2Id, V_EntryType, V_SrNo, V_MacId, V_RecId, V_UserId, V_Date, V_Amt, V_Sign, V_Type, V_VchNo, V_VoucherNo, V_RefNo, V_Year) values " +
                "(110901, @p0, @p1, 'I', 9, 0, 0, 0, '2024-05-31', 1000, 'C', 'Sales', 1, 'B-1', 'B-1', '2024-2025'), (110902, @p0, @p1, 'I', 9, 0, 0, 0, '2024-06-01', 500, 'C', 'Sales', 2, 'B-2', 'B-2', '2024-2025')", Supp, Customer);
            // Expected 1200 C is the 200 C opening plus the 31 May bill of 1000.
            string sign = "";

            // The bill of 31 May is in the opening of 1 June; the bill of 1 June is not.
            Assert.Equal(1200, dl.GetOpeninBalanceForAgency_201105(Supp, 0, "Supplier", new DateTime(2024, 6, 1), ref sign));
            Assert.Equal("C", sign);
        }

        [Fact]
        public void RunningBalanceCrossesToTheOtherSideAndTheRangeKeepsItsEndDate()
        {
            Journal(new DateTime(2024, 6, 30), Customer, Sales, 50);
            Journal(new DateTime(2024, 7, 1), Customer, Sales, 70);
            Receipt(new DateTime(2024, 6, 10), Customer, 900);

            // Opening is the master 500 D alone; the 10 June receipt of 900 crosses to 400 C, the
            // journal on 30 June, the range's last day, brings it to 350 C, and the July journal
            // is left out.
            dl.Insert_InTo_RptLedger_FromGroupSummory(Customer + ",", new DateTime(2024, 6, 1), new DateTime(2024, 6, 30), false, "");

            Assert.Equal(new[]
            {
                "--OpeningBalance|500|0|500  D",
                "Cash|0|900|400  C",
                "Sales Account|50|0|350  C",
            }, LedgerRows(Customer));
            // With a credit balance the closing stands on the debit side, the reverse of the first
            // ledger test.
            Assert.Equal(350.0, Convert.ToDouble(TestDb.Scalar("select max(L_ClosingDrBal) from rpt_ledger where L_MacId = 11 and L_AccId = @p0", Customer)));
        }
    }
}
