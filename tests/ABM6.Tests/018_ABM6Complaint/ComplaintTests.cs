/*
 * Service-complaint tests run against the shared database as machine 6, through one collection
 * fixture. The fixture first clears machine-6 complaints, entries and versions and the
 * 1060000–1069999 id range. It then seeds the accounts, item, category, complaint type and nine
 * client accounts the tests refer to, and builds the counter-complaint, registered-complaint and
 * version data layers. Counter tests number and save complaints with Log, add process entries
 * built by Entry, and read lists through Filter and the Row lookup by cm_id. Registered-complaint
 * tests save a complaint, add its solution rows and read it back. The version test records one
 * update per listed client and checks the clear flag after each update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The company, globals and service-complaint data layer as the program builds them:
    /// Amisys.ini beside the dll, DBStruct.ini written from the database, a company ini with
    /// 4-digit master ids on machine 6, and the customer, branch and product a complaint names.
    /// </summary>
    public class Abm6ComplaintFixture
    {
        /// <summary>
        /// Fixed seed ids, each deleted before being inserted again in the constructor, so a rerun
        /// starts from the same rows.
        /// </summary>
        public const long Cust = 1801001, Branch = 1801002, Engg = 1801003, Item = 1801031, Category = 1801011, CType = 1801021;
        /// <summary>
        /// Nine client accounts follow this id, FirstClient to FirstClient + 8, with codes CL1 to
        /// CL9.
        /// </summary>
        public const long FirstClient = 1802001;
        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;
        public readonly ComplaintDL DL;
        public readonly Cust_CompDL RegisterDL;
        public readonly VersionDL VersionDL;

        public Abm6ComplaintFixture()
        {
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            Cmp.CurrentYear = "2023-2024";
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6comp_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nMasterIdDigits=4\r\n");
            // Machine 6 shows up in the ids: the tests expect GetId(25) to be 1060025, which is
            // why the cleanup ranges run from 1060000 to 1069999.
            Global.MacId = 6;

            // Clearing before seeding lets the fixture run again on a database that still holds a
            // previous run's complaints.
            TestDb.Exec("delete from complaint_master where cm_macid = 6");
            TestDb.Exec("delete from complaints_master where sm_id between 1060000 and 1069999");
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Branch);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, 'Shah Opticals')", Cust);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccAlias) values (@p0, 'Service Centre Surat', 'SRT')", Branch);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'Camera X100')", Item);

            TestDb.Exec("delete from comp_master where CM_MacId = 6");
            TestDb.Exec("delete from solution_master where SL_CompId between 1060000 and 1069999");
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Engg);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName) values (@p0, 'EN1', 'Engineer Patel')", Engg);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area) values (@p0, 'Adajan')", Cust);
            TestDb.Exec("delete from comp_category where C_Id = @p0", Category);
            TestDb.Exec("insert into comp_category (C_Id, C_CategoryName) values (@p0, 'Hardware')", Category);
            TestDb.Exec("delete from comp_type where CT_Id = @p0", CType);
            // The complaint type belongs to the seeded category and has type 'C', the same type
            // char passed to every Cust_CompDL call in these tests.
            TestDb.Exec("insert into comp_type (CT_Id, CT_CompType, CT_CategoryId, CT_Type) values (@p0, 'No display', @p1, 'C')", CType, Category);

            TestDb.Exec("delete from version_master where V_MacId = 6");
            TestDb.Exec("delete from versionupdate_master where V_MacId = 6");
            for (long i = 0; i < 9; i++)
            {
                TestDb.Exec("delete from account_master where AM_AccId = @p0", FirstClient + i);
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccCode, AM_AccName) values (@p0, @p1, @p1)", FirstClient + i, "CL" + (i + 1));
            }

            DL = new ComplaintDL(Cmp, Global);
            RegisterDL = new Cust_CompDL(Cmp, Global);
            VersionDL = new VersionDL(Cmp, Global);
        }

        /// <summary>A complaint as the counter enters it: numbered for its branch and day, then saved.</summary>
        public CompMaster Log(DateTime date, string serialNo)
        {
            // The number is the next one for this branch on this month and day. The complaint
            // number then prefixes it with the branch alias, for example "SRT/1".
            int no = DL.GetCompNo(date.Month, date.Day, Branch);
            var c = new CompMaster
            {
                SaveFlag = "New",
                year__cm_year = Cmp.CurrentYear,
                branchid__cm_branchid = Branch,
                date__cm_date = date,
                no__cm_no = no,
                compno__cm_compno = "SRT/" + no,
                complainno__cm_complainno = "SRT/" + no,
                custid__cm_custid = Cust,
                mobno__cm_mobno = "9824000000",
                itemid__cm_itemid = Item,
                productseriolno__cm_productseriolno = serialNo,
                description__cm_description = "Lens does not focus",
                status__cm_status = "Open"
            };
            // Save returns the new id and also stores it in the object. The assertion checks that
            // both agree.
            long id = DL.Save(c);
            Assert.Equal(c.id__cm_id, id);
            return c;
        }

        public CompSMaster Entry(long id, int srno, string process)
        {
            // Each entry's date is the base day plus srno days, so a higher serial number is also
            // a later entry. The status equals the process.
            return new CompSMaster
            {
                SaveFlag = "New",
                id__sm_id = id,
                srno__sm_srno = srno,
                process__sm_process = process,
                date__sm_date = new DateTime(2023, 6, 1).AddDays(srno),
                status__sm_status = process
            };
        }

        /// <summary>
        /// The text filters are blank and the range covers April to March of the company's year.
        /// Cleared ' ' applies no billing filter, and 'T' and 'F' select billed and unbilled
        /// complaints, as the billing test shows.
        /// </summary>
        public static InvoiceFilter Filter(string status, char cleared)
        {
            return new InvoiceFilter
            {
                InvoiceNo = "", RollNo = "", MobileNo = "", ServiceType = "",
                Status = status, Cleared = cleared,
                FromDate = new DateTime(2023, 4, 1), ToDate = new DateTime(2024, 3, 31)
            };
        }
    }

    [CollectionDefinition("ABM6Complaint")]
    public class Abm6ComplaintCollection : ICollectionFixture<Abm6ComplaintFixture> { }

    [Collection("ABM6Complaint")]
    public class ComplaintTests
    {
        private readonly Abm6ComplaintFixture F;

        public ComplaintTests(Abm6ComplaintFixture f) { F = f; }

        /// <summary>
        /// Linear scan by cm_id that returns null when the complaint is absent. Tests use it to
        /// check that a complaint is included in or excluded from a list.
        /// </summary>
        private static DataRow Row(DataTable dt, long id)
        {
            foreach (DataRow r in dt.Rows)
                if (Convert.ToInt64(r["cm_id"]) == id) return r;
            return null;
        }

        [Fact]
        public void ComplaintLoggedTakenUpAndSolved()
        {
            CompMaster c = F.Log(new DateTime(2023, 6, 1, 10, 30, 0), "SN-1");
            Assert.True(c.id__cm_id > 0);

            // Two entries with serials 1 and 2. The complaint is then expected under the "Solved"
            // filter, which matches the process of the last entry.
            F.DL.SaveS(F.Entry(c.id__cm_id, 1, "In Repair"));
            F.DL.SaveS(F.Entry(c.id__cm_id, 2, "Solved"));

            var solved = new DataTable();
            F.DL.ReadAllComplain(ref solved, Abm6ComplaintFixture.Filter("Solved", ' '));
            DataRow r = Row(solved, c.id__cm_id);
            Assert.NotNull(r);
            Assert.Equal("Shah Opticals", r["CustName"].ToString());
            Assert.Equal("SRT", r["Branch"].ToString());
            Assert.Equal("Camera X100", r["ModelNo"].ToString());
            // InvoiceId reads 0 when no invoice names the complaint.
            Assert.Equal(0L, Convert.ToInt64(r["InvoiceId"]));

            var history = new DataTable();
            var byId = Abm6ComplaintFixture.Filter("", ' ');
            // EditId limits the solution history to this complaint. Rows come back in serial
            // order.
            byId.EditId = c.id__cm_id;
            F.DL.ReadAllComplainSolution(ref history, byId);
            Assert.Equal(2, history.Rows.Count);
            Assert.Equal("In Repair", history.Rows[0]["sm_process"].ToString());
            Assert.Equal("Solved", history.Rows[1]["sm_process"].ToString());
        }

        [Fact]
        public void NumbersRunPerBranchAndDayAndIdsCarryTheMachine()
        {
            // Recid 25 on machine 6 gives 1060025.
            Assert.Equal(1060025, F.DL.GetId(25));

            CompMaster first = F.Log(new DateTime(2023, 7, 4, 9, 0, 0), "SN-2");
            Assert.Equal(F.DL.GetId(first.recid__cm_recid), first.id__cm_id);
            // The next number on the same branch and day is one higher. A different day, or
            // another account used as the branch, starts again at 1.
            Assert.Equal(first.no__cm_no + 1, F.DL.GetCompNo(7, 4, Abm6ComplaintFixture.Branch));
            Assert.Equal(1, F.DL.GetCompNo(7, 5, Abm6ComplaintFixture.Branch));
            Assert.Equal(1, F.DL.GetCompNo(7, 4, Abm6ComplaintFixture.Cust));
            // Validate_CompNo returns false when the number belongs to the complaint whose id is
            // passed, and true when id 0 is passed for the same number.
            Assert.False(F.DL.Validate_CompNo(first.no__cm_no, first.id__cm_id, Abm6ComplaintFixture.Branch, 7, 4));
            Assert.True(F.DL.Validate_CompNo(first.no__cm_no, 0, Abm6ComplaintFixture.Branch, 7, 4));
        }

        [Fact]
        public void SavingAnEntryAgainReplacesItAndDeletingRemovesOnlyThatEntry()
        {
            CompMaster c = F.Log(new DateTime(2023, 8, 9, 11, 0, 0), "SN-3");
            F.DL.SaveS(F.Entry(c.id__cm_id, 1, "Received"));
            // A second save with serial 1 replaces the first entry. If both were kept,
            // group_concat would return two processes instead of only "In Repair".
            F.DL.SaveS(F.Entry(c.id__cm_id, 1, "In Repair"));
            F.DL.SaveS(F.Entry(c.id__cm_id, 2, "Ready"));

            Assert.Equal("In Repair", TestDb.Scalar("select group_concat(sm_process) from complaints_master where sm_id = @p0 and sm_srno = 1", c.id__cm_id).ToString());
            // Deleting serial 2 removes one row and leaves serial 1 in place.
            Assert.Equal(1, F.DL.Delete_Solution(c.id__cm_id, 2));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from complaints_master where sm_id = @p0", c.id__cm_id)));

            Assert.Equal(1, F.DL.Delete(c.id__cm_id));
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from complaint_master where cm_id = @p0", c.id__cm_id)));
        }

        [Fact]
        public void BilledFilterFollowsTheInvoiceMadeForTheComplaint()
        {
            CompMaster billed = F.Log(new DateTime(2023, 9, 12, 10, 0, 0), "SN-4");
            CompMaster open = F.Log(new DateTime(2023, 9, 12, 11, 0, 0), "SN-5");
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", 1809001);
            // The invoice's challan ids hold the billed complaint's id as text, which is what
            // links the complaint to the invoice.
            TestDb.Exec("insert into invoice_master (IM_Id, IM_ChallanIds) values (@p0, @p1)", 1809001, billed.id__cm_id.ToString());

            var t = new DataTable();
            // 'T' lists only the billed complaint, with its invoice id. 'F' lists only the
            // unbilled one.
            F.DL.ReadAllComplain(ref t, Abm6ComplaintFixture.Filter("", 'T'));
            Assert.Equal(1809001L, Convert.ToInt64(Row(t, billed.id__cm_id)["InvoiceId"]));
            Assert.Null(Row(t, open.id__cm_id));

            var f = new DataTable();
            F.DL.ReadAllComplain(ref f, Abm6ComplaintFixture.Filter("", 'F'));
            Assert.Null(Row(f, billed.id__cm_id));
            Assert.NotNull(Row(f, open.id__cm_id));

            var bySerial = Abm6ComplaintFixture.Filter("", ' ');
            // RollNo filters on the product serial number. Exactly one row matches, because the
            // constructor cleared earlier machine-6 complaints.
            bySerial.RollNo = "SN-5";
            var s = new DataTable();
            F.DL.ReadAllComplain(ref s, bySerial);
            Assert.Equal(1, s.Rows.Count);
            Assert.NotNull(Row(s, open.id__cm_id));
        }
    
        [Fact]
        public void RegisteredComplaintAssignedToItsEngineerAndSolved()
        {
            var c = new Cust_Comp
            {
                SaveFlag = "New",
                Year__CM_Year = F.Cmp.CurrentYear,
                Prefix__CM_Prefix = "CR",
                No__CM_No = F.RegisterDL.GetCompNo(6, 'C', "CR"),
                Date__CM_Date = new DateTime(2023, 6, 5, 10, 0, 0),
                CustId__CM_CustId = Abm6ComplaintFixture.Cust,
                MainEngId__CM_MainEngId = Abm6ComplaintFixture.Engg,
                EnggId__CM_EnggId = Abm6ComplaintFixture.Engg,
                CategoryId__CM_CategoryId = Abm6ComplaintFixture.Category,
                CompTypeId__CM_CompTypeId = Abm6ComplaintFixture.CType,
                CompReport__CM_CompReport = "Screen stays blank",
                Priority__CM_Priority = "High",
                Status__CM_Status = "Unsolved",
                Type__CM_Type = 'C'
            };
            c.CompNo__CM_CompNo = "CR/" + c.No__CM_No;
            long id = F.RegisterDL.Save(c, 'C');
            // Save returns the id that GetId derives from the record id filled into the object.
            Assert.Equal(F.RegisterDL.GetId(c.RecId__CM_RecId, 'C'), id);

            // Save_SolutionMaster writes the first solution row, so GetSrNo then returns 2 as the
            // next serial.
            F.RegisterDL.Save_SolutionMaster(ref c, 'C');
            Assert.Equal(2, F.RegisterDL.GetSrNo(id, 'C'));

            var report = new Solution_Master
            {
                ReportNo__SL_ReportNo = "R-1",
                Date = "2023-06-07",
                Comment__SL_Comment = "Cable replaced",
                TaskDone__SL_TaskDone = "Replaced cable",
                TaskStatus__SL_TaskStatus = "Solved",
                MasterStatus__SL_MasterStatus = "Solved",
                EnggId__SL_EnggId = Abm6ComplaintFixture.Engg
            };
            // The report marks both the task and the master as Solved. After it, reading the
            // complaint must show status "Solved".
            Assert.Equal(1, F.RegisterDL.UpdateRecordInq(report, id, Abm6ComplaintFixture.Engg, "F", 0, 'C'));

            Cust_Comp read = F.RegisterDL.ReadComplain(id, 'C');
            Assert.Equal("Solved", read.Status__CM_Status);
            List<Cust_Comp> solved = F.RegisterDL.ReadAllComplain(Abm6ComplaintFixture.Cust, 0, 0, 0, 0, "Solved", "", "", 'C', "", "", "", "");
            Cust_Comp listed = Assert.Single(solved, x => x.Id__CM_Id == id);
            // The solved list for the customer carries the number of the report saved above.
            Assert.Equal("R-1", listed.Report);
        }

        [Fact]
        public void ComplaintWhoseLatestSolutionIsUnsolvedReopensWithItsOwnDate()
        {
            // Called before the save, as in the employee-id test.
            MessageBoxes.CloseAll();
            var c = new Cust_Comp
            {
                SaveFlag = "New",
                Year__CM_Year = F.Cmp.CurrentYear,
                Prefix__CM_Prefix = "CR",
                No__CM_No = F.RegisterDL.GetCompNo(7, 'C', "CR"),
                Date__CM_Date = new DateTime(2023, 7, 10, 10, 0, 0),
                CustId__CM_CustId = Abm6ComplaintFixture.Cust,
                MainEngId__CM_MainEngId = Abm6ComplaintFixture.Engg,
                EnggId__CM_EnggId = Abm6ComplaintFixture.Engg,
                CategoryId__CM_CategoryId = Abm6ComplaintFixture.Category,
                CompTypeId__CM_CompTypeId = Abm6ComplaintFixture.CType,
                CompReport__CM_CompReport = "Keyboard dead",
                Priority__CM_Priority = "Low",
                Status__CM_Status = "Unsolved",
                Type__CM_Type = 'C'
            };
            c.CompNo__CM_CompNo = "CR/" + c.No__CM_No;
            long id = F.RegisterDL.Save(c, 'C');
            // Only the solution row written at save time exists, and its complaint status is still
            // "Unsolved".
            F.RegisterDL.Save_SolutionMaster(ref c, 'C');

            Cust_Comp read = F.RegisterDL.ReadComplain(id, 'C');
            Assert.NotNull(read);
            // The complaint read back must keep the date it was saved with.
            Assert.Equal(new DateTime(2023, 7, 10, 10, 0, 0), read.Date__CM_Date);
        }

        [Fact]
        public void VersionIsClearOnlyWhenEveryListedClientHasUpdated()
        {
            var ids = new List<string>();
            // Nine client ids, joined with commas into the version's client list.
            for (long i = 0; i < 9; i++) ids.Add((Abm6ComplaintFixture.FirstClient + i).ToString());
            var v = new VersionMaster
            {
                SaveFlag = "New",
                Year__V_Year = F.Cmp.CurrentYear,
                Prefix__V_Prefix = "V",
                SrNo__V_SrNo = 10,
                VersionNumber__V_VersionNumber = "V-10",
                PName__V_PName = "ABM6",
                Version__V_Version = "6.10",
                Date__V_Date = new DateTime(2023, 7, 1),
                VDate__V_VDate = new DateTime(2023, 7, 1),
                ClientId__V_ClientId = string.Join(",", ids)
            };
            long versionId = F.VersionDL.Save(v);
            Assert.True(versionId > 0);

            for (int i = 0; i < ids.Count; i++)
            {
                var u = new VersionUpdateMaster
                {
                    SaveFlag = "New",
                    Year__V_Year = F.Cmp.CurrentYear,
                    PName__V_PName = "ABM6",
                    VersionNo__V_VersionNo = F.VersionDL.Get_EntryNo("ABM6"),
                    Date__V_Date = new DateTime(2023, 7, 2 + i),
                    ClienId__V_ClienId = long.Parse(ids[i]),
                    VersionId__V_VersionId = versionId
                };
                Assert.Equal(1, F.VersionDL.Save_UpdateVersion(u));

                VersionMaster listed = F.VersionDL.ReadALL_Version("V-10", "", "2023-07-01", "2023-07-01", "0", "ABM6").Find(x => x.Id__V_Id == versionId);
                // The clear flag stays "P" while any listed client has not updated, and becomes
                // "T" after the ninth update.
                Assert.Equal(i == ids.Count - 1 ? "T" : "P", listed.Clear__V_Clear);
            }
            // All nine updates fall within the July range and are listed against this version.
            Assert.Equal(9, F.VersionDL.ReadALL_VersionUpdate(0, versionId, "2023-07-01", "2023-07-31", "ABM6").Count);
            Assert.True(F.VersionDL.Validate_Delete(versionId));
        }
    }
}
