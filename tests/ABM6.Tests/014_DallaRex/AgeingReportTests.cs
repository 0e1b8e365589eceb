using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The ageing service: for each customer with open bills it spreads the pending amounts of the
    /// invoices over the age bands of the company INI, squares them with the ledger closing
    /// balance, and writes one CSV line per customer plus a totals line.
    /// </summary>
    public class AgeingReportTests
    {
        const long Grp = 914001;
        const string Year = "2024-2025";

        static AgeingReportTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The service's own settings beside the program; no sender address, so no mail goes out.
            // Its other keys (the restore's database user) stay as shipped.
            string ini = Path.Combine(dir, "Weldano.ini");
            ClassLibrary1.INIAccess.INIWrite(ini, "Local", "DataSource", TestDb.Host);
            ClassLibrary1.INIAccess.INIWrite(ini, "Service", "DBName", TestDb.Name);
            ClassLibrary1.INIAccess.INIWrite(ini, "Service", "CmpName", "Zq014 Test Co");
            ClassLibrary1.INIAccess.INIWrite(ini, "Service", "DateType", "DueDate");
            ClassLibrary1.INIAccess.INIWrite(ini, "Common", "FromEmailId", "");
            foreach (string t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId", "account_balance|AB_AccId", "reference|R_AccId", "invoice_master|IM_CustId" })
                TestDb.Exec("delete from " + t.Split('|')[0] + " where " + t.Split('|')[1] + " between 914000 and 914099");
            // Alpha's ledger closing equals its open bills; Beta's is 200 less, paid against its
            // oldest bill.
            Customer(914011, "Zq014 Alpha", 600);
            Customer(914012, "Zq014 Beta", 400);
        }

        static void Customer(long id, string name, double closing)
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, @p2, 'F')", id, name, Grp);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", id);
            TestDb.Exec("insert into account_balance (AB_AccId, AB_Year, AB_Closing, AB_ClosingSign) values (@p0, @p1, @p2, 'D')", id, Year, closing);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Type, R_Clear) values (@p0, @p0, 'I', 'F')", id);
            // 10, 45 and 120 days past due: bands 1 (<=30), 2 (31-60) and 4 (past 90, the band
            // after the last limit).
            int n = 0;
            foreach (var bill in new[] { new { Days = 10, Amt = 100 }, new { Days = 45, Amt = 200 }, new { Days = 120, Amt = 300 } })
                TestDb.Exec("insert into invoice_master (IM_Id, IM_InvNo, IM_InvoiceNo, IM_Date, IM_CustId, IM_BillAmt, IM_GrAmt, IM_NetAMT, IM_PymtDays, IM_Prefix) " +
                            "values (@p0, @p1, @p2, @p3, @p4, @p5, 0, 0, 0, 'GST')",
                            id * 10 + n, ++n, "Zq" + id + "-" + n, DateTime.Today.AddDays(-bill.Days), id, bill.Amt);
        }

        /// <summary>Runs the report and returns its lines.</summary>
        static string[] RunReport()
        {
            // The company INI goes where the program reads it, by the very path it reads, and only
            // while the report runs: the other tests read the company without it. Both groups it
            // lists are the test's own, so other tests' customers stay out.
            var cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            GC.SuppressFinalize(cmp);
            string companyIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cmp.CompanyINI.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(companyIni));
            File.WriteAllText(companyIni,
                "[Common]\nYear=1\nYear1=" + Year + "\n[Global]\nGrpCustomer=" + Grp + "\nGrpHaste=" + Grp + "\n" +
                "[AgeingDays]\nT1=30\nT2=60\nT3=90\nT4=0\nT5=0\nT6=0\nF1=0\nF2=31\nF3=61\nF4=91\nF5=0\nF6=0\n");
            try
            {
                new DallaRex.DallaRex().CSV();
            }
            finally
            {
                File.Delete(companyIni);
            }
            // The report names its folder with Windows separators; here the separators may stay
            // part of the file's name.
            var newest = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles("*.csv", SearchOption.AllDirectories)
                .Where(f => f.FullName.Replace('\\', '/').Contains("/AgeingReport/")).OrderByDescending(f => f.LastWriteTimeUtc).First();
            return File.ReadAllLines(newest.FullName);
        }

        [Fact]
        public void CSV_SpreadsOpenBillsOverTheAgeBands()
        {
            string[] lines = RunReport();

            Assert.Equal("Sr No.,Account       ,Amount    ,<=30,31-60,61-90,91&Above,0,0,", lines[3]);
            Assert.Contains("Zq014 Alpha,600,100,200,0,300,0,0,", lines[4]);
            Assert.Equal(" , ,1000,200,400,0,400,0,0,", lines.Last());
        }

        [Fact]
        public void CSV_SquaresBandsWithTheClosingBalanceOldestFirst()
        {
            string[] lines = RunReport();

            Assert.Contains("Zq014 Beta,400,100,200,0,100,0,0,", lines[5]);
        }
    }
}
