/*
 * Runs the complaint data layer against the test database through one shared fixture. CmsFixture
 * sets up the company for the year 2023-2024 and writes the structure INI plus a temporary company
 * INI with 4-digit master ids. It also points the globals at machine 5, seeds the master rows a
 * complaint refers to, and builds one ComplaintDL. xUnit creates the fixture once for the whole
 * collection, so the tests share its rows, and complaint numbers keep rising from test to test.
 * NewComplaint, Solution and Filter build the objects the entry and list forms would pass to the
 * data layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CMS_ComplaintNew.DataLayer;
using CMS_ComplaintNew.Defination;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The company, globals and complaint data layer as the program builds them: Amisys.ini beside
    /// the dll, DBStruct.ini written from the database, a company ini with 4-digit master ids on
    /// machine 5, and the customer, engineers, category, problem type and product a complaint
    /// names.
    /// </summary>
    public class CmsFixture
    {
        /// <summary>
        /// Fixed ids of the seeded customer, two engineers, category, complaint type and product;
        /// the tests compare against them directly.
        /// </summary>
        public const long Cust = 1601001, Engg = 1601002, Engg2 = 1601003, Category = 1601011, CType = 1601021, Item = 1601031;
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;
        public readonly ComplaintDL DL;

        public CmsFixture()
        {
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            Cmp.CurrentYear = "2023-2024";
            // Written from the live database before ComplaintDL is built below.
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            // A fresh temp file for each fixture, holding only MasterIdDigits=4; the four-digit
            // record part of the ids checked in the GetId test matches it.
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6cms_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nMasterIdDigits=4\r\n");
            Global.MacId = 5;

            TestDb.Exec("delete from comp_master where cm_macid = 5");
            TestDb.Exec("delete from solution_master where sl_id between 1050000 and 2059999");
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Cust, Engg, Engg2);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName, AM_AccAlias) values (@p0, 'C1', 'Mehta Traders', 'Mehta')", Cust);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName) values (@p0, 'E1', 'Engineer One')", Engg);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName) values (@p0, 'E2', 'Engineer Two')", Engg2);
            // AD_Fax holds the number that the SMS list shows in brackets after the alias.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area, AD_Fax) values (@p0, 'Ring Road', '9825000000')", Cust);
            TestDb.Exec("delete from comp_category where c_id = @p0", Category);
            TestDb.Exec("insert into comp_category (c_id, c_categoryname) values (@p0, 'Software')", Category);
            TestDb.Exec("delete from comp_type where ct_id = @p0", CType);
            TestDb.Exec("insert into comp_type (ct_id, ct_comptype, ct_categoryid, ct_type) values (@p0, 'Report error', @p1, 'C')", CType, Category);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'ABM6')", Item);

            DL = new ComplaintDL(Cmp, Global);
        }

        /// <summary>A complaint and its first solution row, filled the way the entry form fills them.</summary>
        public Cust_Comp NewComplaint(string type, DateTime date, string status, out solution_master sol)
        {
            // Takes the next complaint number for this month, this type and the CM prefix.
            int no = DL.GetCompNo(date.Month, type, "CM");
            var c = new Cust_Comp
            {
                SaveFlag = "New",
                WhereCondition = "",
                Type__cm_type = type,
                Prefix__cm_prefix = "CM",
                No__cm_no = no,
                CompNo__cm_compno = "CM/" + no,
                ComplainNo__cm_complainno = "CM/" + no,
                Year__cm_year = Cmp.CurrentYear,
                Date__cm_date = date,
                CustId__cm_custid = Cust,
                CategoryId__cm_categoryid = Category,
                CompTypeId__cm_comptypeid = CType,
                productiid__cm_productiid = (int)Item,
                EnggId__cm_enggid = Engg,
                MainEngId__cm_mainengid = Engg,
                CompReport__cm_compreport = "Ledger report does not print",
                Priority__cm_priority = "High",
                Status__cm_status = status,
                Version__cm_version = "6.1"
            };
            sol = Solution(c, status);
            sol.ReportNo__sl_reportno = "0";
            return c;
        }

        public static solution_master Solution(Cust_Comp c, string status)
        {
            return new solution_master
            {
                AllocatedDate__sl_allocateddate = c.Date__cm_date,
                EnggId__sl_enggid = c.EnggId__cm_enggid,
                Engg2Id__sl_engg2id = c.EnggId__cm_enggid,
                Enggreport__sl_enggreport = c.CompReport__cm_compreport,
                TaskStatus__sl_taskstatus = status,
                MasterStatus__sl_masterstatus = status,
                Version__sl_version = "",
                Type__sl_type = c.Type__cm_type,
                Priority__sl_priority = c.Priority__cm_priority
            };
        }

        /// <summary>
        /// The date range spans the 2023-2024 year, so every complaint these tests date falls
        /// inside it.
        /// </summary>
        public static InvoiceFilter Filter(string status, string compType = "")
        {
            return new InvoiceFilter
            {
                CallingNo = "", InvoiceNo = "", Area = "", Version = "", Product = "", Priority = "",
                Status = status, AssignStatus = "", CompType = compType,
                FromDate = new DateTime(2023, 4, 1), ToDate = new DateTime(2024, 3, 31)
            };
        }
    }

    /// <summary>
    /// Binds CmsFixture to this collection, so one instance is built and handed to every test class
    /// marked with this name.
    /// </summary>
    [CollectionDefinition("CMSComplaintNew")]
    public class CmsCollection : ICollectionFixture<CmsFixture> { }

    [Collection("CMSComplaintNew")]
    public class ComplaintNewTests
    {
        private readonly CmsFixture F;

        public ComplaintNewTests(CmsFixture f) { F = f; }

        /// <summary>
        /// Gathers the cm_id column, so tests can check whether their own complaints appear among
        /// rows that other tests also saved.
        /// </summary>
        private static List<long> Ids(DataTable dt)
        {
            var ids = new List<long>();
            foreach (DataRow r in dt.Rows) ids.Add(Convert.ToInt64(r["cm_id"]));
            return ids;
        }

        [Fact]
        public void ComplaintLoggedAssignedAndSolved()
        {
            solution_master sol;
            Cust_Comp c = F.NewComplaint("C", new DateTime(2023, 5, 10), "Pending", out sol);
            long id = F.DL.Save(c, sol, "C");
            Assert.True(id > 0);

            solution_master task = CmsFixture.Solution(c, "Assigned");
            task.SaveFlag = "New";
            task.Engg2Id__sl_engg2id = CmsFixture.Engg2;
            // The first task saved for a complaint reports 1 and gets SrNo 1 written back into the
            // object.
            Assert.Equal(1, F.DL.Save_Solution(task, id, "C"));
            Assert.Equal(1, task.SrNo__sl_srno);

            c.SaveFlag = "Edit";
            // An edit goes through the same Save, with the row selected by this where text; it
            // returns the same id.
            c.WhereCondition = "cm_id=" + id;
            c.Status__cm_status = "Solved";
            Assert.Equal(id, F.DL.Save(c, CmsFixture.Solution(c, "Solved"), "C"));

            Cust_Comp read = F.DL.ReadComplain(id, "C");
            Assert.Equal("Solved", read.Status__cm_status);
            Assert.Equal("Mehta Traders", read.Custname);
            Assert.Equal("ABM6", read.ProductName);

            var pending = new DataTable();
            // After the edit, the complaint leaves the Pending list and shows in Solved, both
            // filtered to complaint type 'Complaint'.
            F.DL.ReadAllSolution(ref pending, CmsFixture.Filter("Pending", "Complaint"));
            Assert.DoesNotContain(id, Ids(pending));
            var solved = new DataTable();
            F.DL.ReadAllSolution(ref solved, CmsFixture.Filter("Solved", "Complaint"));
            Assert.Contains(id, Ids(solved));
            var tasks = new DataTable();
            F.DL.ReadAllSolutionNew(ref tasks, id);
            // Two solution rows exist for this complaint; the second is the assigned task and
            // carries its second engineer's name.
            Assert.Equal(2, tasks.Rows.Count);
            Assert.Equal("Engineer Two", tasks.Rows[1]["Eng2Name"].ToString());
        }

        [Fact]
        public void IdsCarryTheTypeAndMachineAndNumbersRunPerMonthAndPrefix()
        {
            // The expected ids fit the layout type digit × 1,000,000 + machine × 10,000 + record
            // no.: for C, 1,000,000 + 50,000 + 37 = 1050037; for I, the same with 2,000,000.
            Assert.Equal(1050037, F.DL.GetId(37, "C"));
            Assert.Equal(2050037, F.DL.GetId(37, "I"));

            solution_master sol;
            Cust_Comp first = F.NewComplaint("C", new DateTime(2023, 8, 3), "Pending", out sol);
            long id = F.DL.Save(first, sol, "C");
            Assert.Equal(F.DL.GetId(first.RecId__cm_recid, "C"), id);
            // The saved id is built from the record no. that the save wrote into the object, and
            // the next record no. for machine 5 is one higher.
            Assert.Equal(first.RecId__cm_recid + 1, F.DL.GetRecId(5, "C"));

            Assert.Equal(first.No__cm_no + 1, F.DL.GetCompNo(8, "C", "CM"));
            // Numbers run per prefix: the next CM number follows the one just used, while the
            // unused prefix XX starts at 1.
            Assert.Equal(1, F.DL.GetCompNo(8, "C", "XX"));
            // Validate_CompNo answers true when the number is held by a record other than the id
            // passed: false for the complaint's own id, true for 0, a new entry.
            Assert.False(F.DL.Validate_CompNo(first.No__cm_no, id, "C", "CM", 8));
            Assert.True(F.DL.Validate_CompNo(first.No__cm_no, 0, "C", "CM", 8));
        }

        [Fact]
        public void TaskEntriesNumberFromOneAndCarryTheVersionToTheCustomer()
        {
            solution_master sol;
            Cust_Comp c = F.NewComplaint("C", new DateTime(2023, 9, 1), "Pending", out sol);
            long id = F.DL.Save(c, sol, "C");

            for (int i = 1; i <= 2; i++)
            {
                solution_master task = CmsFixture.Solution(c, "Visited");
                task.SaveFlag = "New";
                task.Version__sl_version = "6." + (i + 1);
                F.DL.Save_Solution(task, id, "C");
                Assert.Equal(i, task.SrNo__sl_srno);
            }
            // After tasks with versions 6.2 and 6.3, the customer's AD_Version holds 6.3, the
            // version of the last task saved.
            Assert.Equal("6.3", TestDb.Scalar("select AD_Version from account_detail where AD_AccId = @p0", CmsFixture.Cust).ToString());

            var entries = new DataTable();
            // An empty status with type 'Transaction' lists the task entries, two of them for this
            // complaint.
            F.DL.ReadAllSolution(ref entries, CmsFixture.Filter("", "Transaction"));
            Assert.Equal(2, Ids(entries).FindAll(x => x == id).Count);

            Assert.Equal(1, F.DL.Delete(id));
            // Delete reports 1 and removes the complaint's solution rows as well.
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from solution_master where sl_id = @p0", id)));
        }

        [Fact]
        public void VisitSequenceOrdersTheAssignedListAndClearingOnlyTouchesTheListedIds()
        {
            solution_master sol;
            long a = F.DL.Save(F.NewComplaint("C", new DateTime(2023, 10, 2), "Pending", out sol), sol, "C");
            long b = F.DL.Save(F.NewComplaint("C", new DateTime(2023, 10, 3), "Pending", out sol), sol, "C");

            // Value is the complaint id and Value2 its visit sequence: b goes first with 1, and a
            // second with 2.
            var seq = new List<AmisysItem> { new AmisysItem { Value = a, Value2 = 2 }, new AmisysItem { Value = b, Value2 = 1 } };
            Assert.Equal(1, F.DL.Set_Sequence(seq));

            InvoiceFilter assigned = CmsFixture.Filter("");
            assigned.AssignStatus = "C";
            var dt = new DataTable();
            F.DL.ReadAllComplain(ref dt, assigned);
            List<long> ids = Ids(dt).FindAll(x => x == a || x == b);
            // The assigned list is ordered by that sequence, so b comes before a even though a was
            // saved first.
            Assert.Equal(new List<long> { b, a }, ids);

            var sms = new DataTable();
            F.DL.ReadAllComplain_SMS(ref sms, b + "," + a);
            // The first SMS row for 'b,a' joins the serial, the customer alias and its AD_Fax
            // number.
            Assert.Equal("1.Mehta (9825000000)", sms.Rows[0]["Message"].ToString());

            // The argument holds a's id followed by further text; the return of 1 and the two
            // reads below show that only a's sequence was reset to 0, while b keeps 1.
            Assert.Equal(1, F.DL.Clear_Sequence(a + ", x) or (1=1"));
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select cm_tempsrno from comp_master where cm_id = @p0", a)));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select cm_tempsrno from comp_master where cm_id = @p0", b)));
        }
    }
}
