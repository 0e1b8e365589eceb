/*
 * Attendance tests run against the shared test database through one collection fixture that is
 * built once for all tests in the collection. The fixture seeds month_master for the twelve
 * months, replaces the year_master row for YearId and creates the employee, month, month-detail
 * and attendance data layers over one company and one set of globals. Each test first saves a
 * month calendar through MonthDetail, because grid rows and the pay slip take working days and
 * Sundays from that saved calendar. It then adds an employee with NewEmployee and reads that
 * employee's grid row through GridRow. Employee names carry the per-run Tag so that lookups and
 * duplicate-name checks find this run's rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ABM6_Attendence.DataLayer;
using ABM6_Attendence.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The company, globals and attendance data layers as the program builds them: Amisys.ini
    /// beside the dll, DBStruct.ini written from the database, a company ini, and the twelve
    /// months and the year the attendance masters are kept under.
    /// </summary>
    public class AttendenceFixture
    {
        /// <summary>
        /// Year is the calendar year used for day counts and passed to the grid read, while YearId
        /// is the year_master key that calendars and attendance rows are stored under.
        /// </summary>
        public const int Year = 2024;
        public readonly int YearId = 9024;
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;
        public readonly EmpDL EmpDL;
        public readonly MonthNewDL MonthDL;
        public readonly monthdetailDL MonthDetailDL;
        public readonly attendenceDL AttDL;

        public AttendenceFixture()
        {
            // CurrentYear is set before the DBStruct ini is written, and the data layers are built
            // only at the end of the constructor, after the globals and seed rows exist.
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            Cmp.CurrentYear = "2023-2024";
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            // A fresh temp file per fixture keeps this collection's company ini separate from the
            // complaint fixture's, which writes its own.
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6att_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nMasterIdDigits=4\r\n");
            // Machine id 0 for this collection, while the complaint fixture uses 6.
            Global.MacId = 0;

            string[] names = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            for (int m = 1; m <= 12; m++)
            {
                // Months are inserted only when missing, so existing rows are kept. Day counts
                // come from Year, so February gets 29 because 2024 is a leap year.
                if (Convert.ToInt32(TestDb.Scalar("select count(*) from month_master where mn_id = @p0", m)) == 0)
                    TestDb.Exec("insert into month_master (mn_id, mn_month, mn_totaldays) values (@p0, @p1, @p2)", m, names[m - 1], DateTime.DaysInMonth(Year, m));
            }
            // Delete then insert leaves exactly one year row for YearId, whatever an earlier run
            // left behind.
            TestDb.Exec("delete from year_master where yr_id = @p0", YearId);
            TestDb.Exec("insert into year_master (yr_id, yr_year) values (@p0, @p1)", YearId, Year);

            EmpDL = new EmpDL(Cmp, Global);
            MonthDL = new MonthNewDL(Cmp, Global);
            MonthDetailDL = new monthdetailDL(Cmp, Global);
            AttDL = new attendenceDL(Cmp, Global);
        }

        /// <summary>The month's calendar (days, Sundays, holidays) as the month detail form saves it.</summary>
        public monthdetail MonthDetail(int month, int sundays, int holidays)
        {
            // Any earlier calendar for this month and year is removed first, so a Save with "New"
            // always inserts and the assertion below can expect exactly one row.
            TestDb.Exec("delete from monthdetail_master where md_mn_id = @p0 and md_yr_id = @p1", month, YearId);
            // Worked example for January with 4 Sundays and 1 holiday: 31 days, total holidays 4 +
            // 1 = 5, and working days 31 - 5 = 26.
            int days = DateTime.DaysInMonth(Year, month);
            var md = new monthdetail
            {
                MNID__md_mn_id = month,
                YEARID__md_yr_id = YearId,
                yearName = Year.ToString(),
                TOTALDAYS__md_totaldays = days,
                SUNDAYS__md_sundays = sundays,
                OTHERHOLIDAYS__md_otherholidays = holidays,
                TOTALHOLIDAYS__md_totalholidays = sundays + holidays,
                WORKINGDAYS__md_workingdays = days - sundays - holidays
            };
            Assert.Equal(1, MonthDetailDL.Save(md, "New"));
            return md;
        }

        public Employee NewEmployee(string name, double salary)
        {
            // Designation, mobile number and hiring date are fixed, so only the name and salary
            // vary between tests.
            var e = new Employee
            {
                Name__em_name = name,
                Designation__em_designation = "Clerk",
                Salary__em_salary = salary,
                mobileno__em_mobileno = "9800000000",
                hiringdate__em_hiringdate = new DateTime(2020, 1, 1)
            };
            // The tests read Id__em_id from the returned object, so they depend on Save filling
            // the new id into it.
            Assert.Equal(1, EmpDL.Save(e, "New"));
            return e;
        }

        /// <summary>The grid row of one employee for the month, as the attendance form shows it.</summary>
        public Attendence GridRow(int month, int empId)
        {
            // The grid is read for the month, YearId and calendar year. Find returns null when the
            // employee is not listed, which the leaving-date test checks with NotNull.
            List<Attendence> rows = AttDL.ReadAllForGridview(month, YearId, Year);
            Assert.NotNull(rows);
            return rows.Find(r => r.EMPID__at_empid == empId);
        }
    }

    /// <summary>
    /// Ties AttendenceFixture to the collection name, so every test class in "ABM6Attendence"
    /// shares one fixture instance.
    /// </summary>
    [CollectionDefinition("ABM6Attendence")]
    public class AttendenceCollection : ICollectionFixture<AttendenceFixture> { }

    [Collection("ABM6Attendence")]
    public class AttendenceTests
    {
        private readonly AttendenceFixture F;
        /// <summary>
        /// Ticks modulo 10^9 gives at most nine digits. The value is fixed once per test run and
        /// shared by all tests in the class.
        /// </summary>
        private static readonly string Tag = "E" + DateTime.Now.Ticks % 1000000000;

        public AttendenceTests(AttendenceFixture f) { F = f; }

        [Fact]
        public void MonthOfAttendanceSavedAndTotalledOnThePaySlip()
        {
            // January calendar gives 31 - 4 - 1 = 26 working days, the value expected in
            // EM_workingdays.
            F.MonthDetail(1, 4, 1);
            Employee emp = F.NewEmployee("Ravi " + Tag, 26000);

            // The row has not been saved yet. The test sets every figure itself: gross 24000 +
            // bonus 500 - advance 300 = net 24200.
            Attendence row = F.GridRow(1, emp.Id__em_id);
            row.ABSDYS__at_absdays = 2;
            row.PRESENTDAYS__at_presentdays = 24;
            row.NETPRESENTDAYS__at_netpresentdays = 24;
            row.ADD1__at_add1 = 500;
            row.Addname1__at_addname1 = "Bonus";
            row.DED1__at_ded1 = 300;
            row.Dedname1__at_dedname1 = "Advance";
            row.GROWSALARY__at_growsalary = 24000;
            row.NETSALARY__at_netsalary = 24200;
            row.Date__at_date = new DateTime(2024, 2, 1);
            F.AttDL.SaveFromGrid(new List<Attendence> { row });
            // SaveFromGrid must write the new attendance id back into the row object, because the
            // next call needs it.
            Assert.True(row.ATID__at_id > 0);

            // Copies the saved attendance, identified by its id as a string, into rpt_Emp for the
            // pay slip.
            F.AttDL.InsertData_InRptEmp(row.ATID__at_id.ToString());

            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select * from rpt_Emp where EM_id = @id", cn))
            {
                cmd.Parameters.AddWithValue("@id", emp.Id__em_id);
                using (var dr = cmd.ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal("Ravi " + Tag, dr["EM_empNmae"].ToString());
                    Assert.Equal(24200m, Convert.ToDecimal(dr["EM_NetSalary"]));
                    Assert.Equal(26, Convert.ToInt32(dr["EM_workingdays"]));
                    Assert.Equal(31, Convert.ToInt32(dr["Em_totaldays"]));
                    Assert.Equal(4, Convert.ToInt32(dr["EM_sundays"]));
                    Assert.Equal("January", dr["EM_monthname"].ToString());
                    // The amount in words is built with the same CurrencyToWord call, followed by
                    // " Only ".
                    Assert.Equal(Weldano.AmiGridView.CurrencyToWord(24200, "") + " Only ", dr["EM_amount"].ToString());
                    // Exactly one pay-slip row may exist for this employee.
                    Assert.False(dr.Read());
                }
            }
        }

        [Fact]
        public void UnsavedMonthShowsFullAttendanceAndSavingTheGridAgainUpdatesTheRow()
        {
            // March with 5 Sundays and no holidays: 31 - 5 = 26 working days.
            F.MonthDetail(3, 5, 0);
            Employee emp = F.NewEmployee("Sita " + Tag, 31000);

            Attendence row = F.GridRow(3, emp.Id__em_id);
            // With no attendance saved, the row has id 0, present days equal to working days and
            // the full salary as net salary.
            Assert.Equal(0, row.ATID__at_id);
            Assert.Equal(26, row.WORKINGDAYS__at_workingdays);
            Assert.Equal(26, row.PRESENTDAYS__at_presentdays);
            Assert.Equal(31000, row.NETSALARY__at_netsalary);

            // The first save inserts. The row is then read again so it carries the assigned id,
            // which makes the second save an edit.
            F.AttDL.SaveFromGrid(new List<Attendence> { row });
            row = F.GridRow(3, emp.Id__em_id);
            Assert.True(row.ATID__at_id > 0);
            row.ABSDYS__at_absdays = 1;
            row.NETSALARY__at_netsalary = 29800;
            F.AttDL.SaveFromGrid(new List<Attendence> { row });

            // A count of one shows that the second save updated the row instead of adding another.
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from attendencedetail_master where at_empid = @p0", emp.Id__em_id)));
            Attendence saved = F.AttDL.read(row.ATID__at_id);
            Assert.Equal(1, saved.ABSDYS__at_absdays);
            Assert.Equal(29800, saved.NETSALARY__at_netsalary);
            // duplicate ignores the row whose id is passed, so the saved row does not clash with
            // itself. With id 0 it counts that row.
            Assert.Equal(0, F.AttDL.duplicate(3, F.YearId, emp.Id__em_id, row.ATID__at_id));
            Assert.Equal(1, F.AttDL.duplicate(3, F.YearId, emp.Id__em_id, 0));
            Assert.True(F.EmpDL.Is_Validation(emp.Id__em_id));
        }

        [Fact]
        public void EmployeeLeavingInAnEarlierMonthOfTheNextYearStaysOnTheGrid()
        {
            // July with 4 Sundays gives 31 - 4 = 27 working days.
            F.MonthDetail(7, 4, 0);
            Employee emp = F.NewEmployee("Kiran " + Tag, 20000);
            // The leaving month (3) is numerically earlier than the grid month (7) but falls in
            // the next year, so the employee must still appear on the July grid.
            emp.Leavingdate__em_leavingdate = new DateTime(2025, 3, 15);
            Assert.Equal(1, F.EmpDL.Save(emp, "Edit"));

            Attendence row = F.GridRow(7, emp.Id__em_id);
            Assert.NotNull(row);
            Assert.Equal(20000, row.NETSALARY__at_netsalary);
        }

        [Fact]
        public void MonthDetailIdIsTheYearFollowedByTheTwoDigitMonth()
        {
            F.MonthDetail(3, 5, 0);
            F.MonthDetail(11, 4, 2);

            // The month-detail id is Year * 100 + month, for example 2024 * 100 + 3 = 202403.
            Assert.Equal(202403, F.MonthDetailDL.ReadMonthDetail(3, F.YearId).ID__md_id);
            monthdetail nov = F.MonthDetailDL.Read(202411);
            // November: 30 - 4 Sundays - 2 holidays = 24 working days. MonthName comes back as the
            // month_master name.
            Assert.Equal(24, nov.WORKINGDAYS__md_workingdays);
            Assert.Equal("November", nov.MonthName);
            Assert.Equal(0, F.MonthDetailDL.duplicate(11, F.YearId, 202411));
            Assert.Equal(1, F.MonthDetailDL.duplicate(11, F.YearId, 0));
        }

        [Fact]
        public void NewEmployeeIdGoesPast32767()
        {
            MessageBoxes.CloseAll();
            // 32767 is the largest 16-bit signed value, so the next employee id must be 32768 for
            // the test to pass.
            TestDb.Exec("insert into employeedetail_master (em_id, em_name) values (32767, @p0)", "Top " + Tag);
            try
            {
                Employee e = F.NewEmployee("Next " + Tag, 12000);
                Assert.Equal(32768, e.Id__em_id);
            }
            finally
            {
                // Runs even when the assertion fails, so neither the seeded row nor the new one is
                // left to raise ids in later tests.
                TestDb.Exec("delete from employeedetail_master where em_id >= 32767");
            }
        }

        [Fact]
        public void EditedMonthAndEmployeeKeepTheirIds()
        {
            // A month saved as "New" and then as "Edit" must keep its id, which the read and the
            // duplicate check below rely on. The test deletes the month afterwards.
            var m = new monthnew { name__mn_month = "M" + Tag, tataldays__mn_totaldays = 30 };
            Assert.Equal(1, F.MonthDL.save(m, "New"));
            m.name__mn_month = "N" + Tag;
            Assert.Equal(1, F.MonthDL.save(m, "Edit"));
            Assert.Equal("N" + Tag, F.MonthDL.read(m.id__mn_id).name__mn_month);
            Assert.Equal(0, F.MonthDL.duplicate("N" + Tag, m.id__mn_id));
            F.MonthDL.delete(m.id__mn_id);

            Employee e = F.NewEmployee("Amar " + Tag, 15000);
            e.Salary__em_salary = 16000;
            Assert.Equal(1, F.EmpDL.Save(e, "Edit"));
            // The edited salary is read straight from the table to show the edit updated the same
            // employee row.
            Assert.Equal(16000m, Convert.ToDecimal(TestDb.Scalar("select em_salary from employeedetail_master where em_id = @p0", e.Id__em_id)));
            Assert.Equal(0, F.EmpDL.duplicate("Amar " + Tag, e.Id__em_id));
            Assert.Equal(1, F.EmpDL.duplicate("Amar " + Tag, 0));
        }
    }
}
