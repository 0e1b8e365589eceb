/*
 * Checks that a process-1 GSM job saved through JobworkDL can be listed back and edited, using a
 * live test database. The constructor writes a company ini for year 2024-2025 and builds the
 * Company and ABM6_Global for machine 15. It writes the database structure ini once per process,
 * then clears and reseeds the accounts and items the test uses. The test saves a new job, lists it
 * by the id it gets back, then saves it again in edit mode and checks the stored lines.
 */
using System;
using System.Data;
using System.IO;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// GSM process jobs through JobworkDL as frmProcess1GSMNew and frmProcess2GSMNew drive it:
    /// machine 15, year 2024-2025.
    /// </summary>
    public class JobworkGSMTests
    {
        /// <summary>
        /// These ids fall inside the ranges the constructor deletes, so every run starts from the
        /// same seeded rows.
        /// </summary>
        const int Worker = 50521, Sales = 50523, Item = 50531, Group = 50532;
        readonly JobworkDL dl;

        /// <summary>
        /// Static, so WriteDBStructIni runs only for the first test instance created in the
        /// process.
        /// </summary>
        static bool dbStructWritten;

        static JobworkGSMTests()
        {
            MessageBoxes.CloseAll();
        }

        public JobworkGSMTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "JobworkGSMTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            var cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            var oGlobal = new ABM6_Global();
            oGlobal.MacId = 15;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new JobworkDL(cmp, oGlobal);

            // Transaction rows are deleted before their masters, and are found through the ids of
            // machine 15's masters.
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_MacId = 15)");
            TestDb.Exec("delete from jobwork_master where IM_MacId = 15");
            TestDb.Exec("delete from account_master where AM_AccId between 50521 and 50523");
            TestDb.Exec("delete from items where IM_ItemId in (50531, 50532)");
            foreach (var a in new[] { Worker, Sales })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            // The group row uses its own id as IM_GrpNo. The listing below expects the group's
            // name, Shirts, as ItemName, because the job's HasteId is the group.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year) values (@p0, 'Shirt', @p1, '2024-2025'), (@p1, 'Shirts', @p1, '2024-2025')", Item, Group);
        }

        // Job: a process 1 job is saved with its lines, listed by its id with worker and item
        // names and all its pieces pending, and on edit its lines are replaced.
        [Fact]
        public void Process1_SavedListedAndEdited()
        {
            var j = new Jobwork();
            j.SaveFlag = "New";
            j.Prefix__IM_Prefix = "JO";
            j.Suffix__IM_Suffix = "P1";
            j.To__IM_To = "";
            j.InvNo__IM_InvNo = 1;
            j.InvoiceNumber__IM_InvoiceNo = "0001";
            j.Year__IM_Year = "2024-2025";
            j.Date__IM_Date = new DateTime(2024, 7, 1);
            j.CustomerId__IM_CustId = Worker;
            j.SalesAccId__IM_SalesAccId = Sales;
            j.HasteId__IM_HasteId = Group;
            j.CommAmt__IM_CommAmt = 40;
            j.CommPer__IM_CommPer = 5;
            j.BillAmt__IM_BillAmt = 200;
            var t = new JobworkTransaction { SrNo__IT_SrNo = 1, ItemId__IT_ItemId = Item, Pcs__IT_Pcs = 40, Rate__IT_Rate = 5, SubTotal__IT_SubTotal = 200, RateType__IT_RateType = "P" };
            j.InvoiceItemDetail.Add(t);

            long id = dl.SaveProcess1_GSM(j);

            var dt = new DataTable();
            dl.ReadAll_JobList_Process1_GSM(ref dt, new InvoiceFilter { EditId = id, Flag = "D" });
            var row = Assert.Single(dt.Select());
            Assert.Equal("Acc50521", row["CustName"].ToString());
            Assert.Equal("Shirts", row["ItemName"].ToString());
            // Nothing has been processed against the job yet, so all 40 saved pieces are still
            // pending.
            Assert.Equal(40.0, Convert.ToDouble(row["Pending"]));

            j.SaveFlag = "Edit";
            // In edit mode, WhereCondition points the save at the existing master, and the same id
            // should come back.
            j.WhereCondition = "IM_Id=" + id;
            j.InvoiceItemDetail[0].Pcs__IT_Pcs = 30;
            Assert.Equal(id, dl.SaveProcess1_GSM(j));
            // The result 1|30.000 means one line with 30 pieces is left, so the edit replaced the
            // original line instead of adding a second one.
            Assert.Equal("1|30.000", TestDb.Scalar("select concat(count(*), '|', sum(IT_Pcs)) from jobwork_transaction where IT_Id = @p0", id).ToString());
        }
    }
}
