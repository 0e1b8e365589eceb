using System;
using System.Data;
using ABM6_Reports.DataLayer;
using ABM6_Voucher.Defination;
using LorraTor;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The MIS total summary (open sales bills less what was received against them, per invoice
    /// prefix) and the voucher list by amount, through LedgerDL on the test database: machine 14.
    /// </summary>
    public class LedgerSummaryTests
    {
        const long Customer = 111101, SalesAcc = 111102;
        const long Bill1 = 111111, Bill2 = 111112, Rcpt = 111113;
        readonly LedgerDL dl;

        static LedgerSummaryTests()
        {
            MessageBoxes.CloseAll();
        }

        public LedgerSummaryTests()
        {
            var cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            Company.FromDate = new DateTime(2024, 4, 1);
            Company.ToDate = new DateTime(2025, 3, 31);
            var oGlobal = new ABM6_Global();
            oGlobal.MacId = 14;
            dl = new LedgerDL(cmp, oGlobal);

            TestDb.Exec("delete from account_master where AM_AccId between 111101 and 111199");
            TestDb.Exec("delete from invoice_master where IM_Id between 111101 and 111199");
            TestDb.Exec("delete from reference where R_AccId between 111101 and 111199");
            TestDb.Exec("delete from vouchers where V_AccId between 111101 and 111199");
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo) values (@p0, 'Customer', @p0), (@p1, 'Sales Local', @p1)", Customer, SalesAcc);
        }

        private static void Bill(long id, double amount)
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_Type, IM_Date, IM_SalesAccId, IM_Year) values (@p0, 'GT', 'I', '2024-06-10', @p1, '2024-2025')", id, SalesAcc);
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_Amt, R_Date, R_Clear, R_Year) values (@p0, 'I', @p1, @p2, '2024-06-10', 'F', '2024-2025')", id, Customer, amount);
        }

        // Job: the total summary gives, per invoice prefix, what is still pending on the open sales
        // bills of the period after the amounts received against them (the period lies inside the
        // company's year, so the bills are also matched on the current year).
        [Fact]
        public void TotalSummary_SumsPendingOfOpenSalesBillsPerPrefix()
        {
            Bill(Bill1, 1000);
            Bill(Bill2, 500);
            TestDb.Exec("insert into reference (R_Id, R_Type, R_AccId, R_Amt, R_Date, R_RefId, R_RefType) values (@p0, 'RCPT', @p1, 400, '2024-06-20', @p2, 'I')", Rcpt, Customer, Bill1);

            var filter = new Filter { Type = "I", FromDate = new DateTime(2024, 6, 1), ToDate = new DateTime(2024, 6, 30) };
            var dt = new DataTable();
            dl.Read_TotalSummary(filter, ref dt);

            var row = Assert.Single(dt.Select("IM_Prefix = 'GT'"));
            Assert.Equal(1100.0, Convert.ToDouble(row["Pending"]));
            Assert.Equal("Sales Local", row["SalesAccName"].ToString());
            Assert.Equal("I", row["VType"].ToString());
        }

        // Job: the voucher list holds the vouchers whose amount lies within the bounds, -1 leaving
        // a side open.
        [Fact]
        public void ReadAllVoucher_KeepsVouchersWithinTheAmountBounds()
        {
            TestDb.Exec("insert into vouchers (V_Id, V_SrNo, V_AccId, V_Amt, V_Sign, V_Type, V_EntryType, V_Year, V_Date, V_VoucherNo) values (111121, 1, @p0, 100, 'D', 'Receipt', 'RCPT', '2024-2025', '2024-06-10', 'R1'), (111122, 1, @p0, 5000, 'D', 'Receipt', 'RCPT', '2024-2025', '2024-06-11', 'R2')", Customer);

            var dt = new DataTable();
            dl.ReadAllVoucher(ref dt, 1000, -1);

            var rows = dt.Select("AccountName = 'Customer'");
            var row = Assert.Single(rows);
            Assert.Equal("R2", row["V_VoucherNo"].ToString());
            Assert.Equal("Customer", row["GroupName"].ToString());
        }
    }
}
