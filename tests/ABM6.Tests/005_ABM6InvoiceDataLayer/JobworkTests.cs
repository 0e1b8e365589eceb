/*
 * Drives JobworkDL against the shared test database the way the jobwork forms do, then checks the
 * rows it leaves. The constructor runs again before every test: it rewrites the company ini,
 * writes the column-type ini once per run, and deletes and re-inserts the fixed accounts and
 * items, so each test starts from the same rows. Header, SendOut and Receive build and save a
 * job-out, or a job-in against one, and return the new ids. Stock and Cleared read back the stock
 * rows and clear flags the asserts compare. Some tests insert rows straight into tables to set up
 * a case the forms would reach another way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Jobwork through JobworkDL on the test database, as the process forms drive it: cloth sent
    /// out to a worker (prefix JO), received back against it (JI), and the receipts read for the
    /// worker's bill; machine 5, year 2024-2025, a company ini of its own beside the test dll.
    /// </summary>
    public class JobworkTests
    {
        /// <summary>
        /// Fixed ids for the worker, supplier and sales accounts and for the item and its group;
        /// the constructor's deletes by range and by list must keep covering every one of them.
        /// </summary>
        const int Worker = 50501, Supp = 50502, Sales = 50503, Item = 50511, Group = 50512;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly JobworkDL dl;
        /// <summary>
        /// Static, so the column-type ini is written once per process for this class, although
        /// xUnit builds a new instance, and runs the constructor, for every test.
        /// </summary>
        static bool dbStructWritten;

        /// <summary>
        /// Closes the message boxes the data layer raises on an error, so a failing call ends its
        /// test instead of waiting for a click.
        /// </summary>
        static JobworkTests()
        {
            MessageBoxes.CloseAll();
        }

        public JobworkTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "JobworkTests.ini");
            // Overwrites whatever ini an earlier test left, so a section appended during one test
            // never reaches the next; its one year, 2024-2025, matches CurrentYear below.
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            // Machine 5; the masters the tests insert by hand carry IM_MacId 5 as well, so the
            // cleanup below, which deletes by machine, removes those rows too.
            oGlobal.MacId = 5;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            // The column types AmiDataDL.Save reads; writing them takes seconds, so once a run.
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new JobworkDL(cmp, oGlobal);

            // Runs before the master delete because its subquery finds the lines through the
            // masters of machine 5; in the other order those lines would no longer be found.
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_MacId = 5)");
            TestDb.Exec("delete from jobwork_master where IM_MacId = 5");
            // Costing, stock and stock-reference rows are removed by item id rather than by
            // machine.
            TestDb.Exec("delete from jobwork_costing where IM_ItemId = @p0", Item);
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", Item);
            TestDb.Exec("delete from stock_reference where SR_ItemId = @p0", Item);
            // The range 50501 to 50503 covers exactly Worker, Supp and Sales.
            TestDb.Exec("delete from account_master where AM_AccId between 50501 and 50503");
            TestDb.Exec("delete from account_detail where AD_AccId between 50501 and 50503");
            TestDb.Exec("delete from items where IM_ItemId in (50511, 50512)");
            // Each account is named Acc plus its id, e.g. Acc50501, the value the asserts on
            // CustName and WorkerName expect; only the worker gets an account_detail row.
            foreach (var a in new[] { Worker, Supp, Sales })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Worker);
            // The group row 50512 is inserted as its own group, and Grey cloth is put in it.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year) values (@p0, 'Grey cloth', @p1, '2024-2025'), (@p1, 'Cloth', @p1, '2024-2025')", Item, Group);
        }

        /// <summary>
        /// Master fields shared by a job-out and a job-in; refId is 0 for a job-out and the
        /// job-out's id for a receipt. The invoice number is padded to four digits (7 gives 0007),
        /// and the challan number is the plain number.
        /// </summary>
        static Jobwork Header(string prefix, int invNo, long refId)
        {
            var j = new Jobwork();
            j.SaveFlag = "New";
            j.Prefix__IM_Prefix = prefix;
            j.Suffix__IM_Suffix = "P1";
            j.InvNo__IM_InvNo = invNo;
            j.InvoiceNumber__IM_InvoiceNo = invNo.ToString("0000");
            j.ChallanNo__IM_ChallanNo = invNo.ToString();
            j.Year__IM_Year = "2024-2025";
            j.Date__IM_Date = new DateTime(2024, 7, 1);
            j.CustomerId__IM_CustId = Worker;
            j.SuppId__IM_SuppId = Supp;
            j.SalesAccId__IM_SalesAccId = Sales;
            j.RefId__IM_RefId = refId;
            // Empty by default; Receive passes "M" here when a job-in should clear its job-out by
            // metres, as the metres test shows.
            j.Note3__IM_Note3 = "";
            return j;
        }

        /// <summary>Cloth sent out: 100 pieces, 250 metres, taken out of stock by its summary row.</summary>
        long SendOut(int invNo)
        {
            Jobwork o = Header("JO", invNo, 0);
            var t = new JobworkTransaction();
            t.SrNo__IT_SrNo = 1;
            t.ItemId__IT_ItemId = Item;
            t.Pcs__IT_Pcs = 100;
            t.Mtrs__IT_Mtrs = 250;
            // InvQty carries the 250 metres, and the stock row the first test reads back is "-
            // 250": the cloth leaves stock by metres, not by its 100 pieces.
            t.InvQty__IT_InvQty = 250;
            t.Rate__IT_Rate = 4;
            o.InvoiceItemDetail.Add(t);
            // Summary row for the stock reference; the first test reads its 250 metres back under
            // type JO and the job-out's id.
            var s = new Stockreference();
            s.Type__SR_Type = "JO";
            s.Date__SR_Date = o.Date__IM_Date;
            s.Year__SR_Year = o.Year__IM_Year;
            s.AccId__SR_AccId = Worker;
            s.SrNo__SR_SRNo = 1;
            s.ItemId__SR_ItemId = Item;
            s.Mtrs__SR_Mtrs = 250;
            s.Qty__SR_Qty = 100;
            s.Level__SR_Level = 1;
            s.Clear__SR_Clear = "F";
            s.ManualClear__SR_ManualClear = "F";
            o.StockSummory.Add(s);
            // Returns the new master id, which the tests use as the job-out's id from then on.
            return dl.SaveProcess1(o);
        }

        /// <summary>Pieces received back against job-out outId, put back into stock.</summary>
        long Receive(long outId, int invNo, double pcs, double mtrs, string note3 = "")
        {
            // Prefix JI, with the master's RefId, and the line's below, pointing at the job-out.
            Jobwork i = Header("JI", invNo, outId);
            i.Note3__IM_Note3 = note3;
            var t = new JobworkTransaction();
            t.SrNo__IT_SrNo = 1;
            t.ItemId__IT_ItemId = Item;
            t.RefId__IT_refId = outId;
            t.Pcs__IT_Pcs = pcs;
            t.Mtrs__IT_Mtrs = mtrs;
            // Pieces, received, total and stock quantities are all set to pcs, and the subtotal is
            // pcs at rate 4, so 60 pieces give 240.
            t.RcvdPcs__IT_RcvdPcs = pcs;
            t.TotalPCS__IT_TotalPCS = pcs;
            t.StockQty__IT_StockQty = pcs;
            t.Rate__IT_Rate = 4;
            t.SubTotal__IT_SubTotal = pcs * 4;
            i.InvoiceItemDetail.Add(t);
            // Saves the job-in and returns its id; the tests then read the job-out's clear flags
            // to see what the receipt did.
            return dl.SaveToJobInP1(i);
        }

        static List<string> Stock(long id, string type)
        {
            var rows = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select S_QtySign, S_Qty from stock_master where S_Id = @id and S_VoucherType = @t order by S_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@t", type);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        rows.Add(dr[0] + " " + Convert.ToDouble(dr[1]));
            }
            return rows;
        }

        /// <summary>
        /// Clear flags of a job-out as master/line, e.g. "T/T"; the line half reads the job-out's
        /// own line (IT_Id its id, IT_RefId 0), not the receipt lines that point at it.
        /// </summary>
        static string Cleared(long outId)
        {
            return TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = @p0", outId) + "/"
                 + TestDb.Scalar("select IT_Cleared from jobwork_transaction where IT_Id = @p0 and IT_RefId = 0", outId);
        }

        [Fact]
        public void ClothSentOutIsReceivedBackAndReadForTheWorkersBill()
        {
            // First job-out of the test, number 1, so GetId("I", 1) is expected to give the same
            // id.
            long outId = SendOut(1);

            Assert.Equal(dl.GetId("I", 1), outId);
            Assert.Equal("JO", TestDb.Scalar("select IM_Prefix from jobwork_master where IM_Id = @p0", outId));
            // A single stock row, minus 250.
            Assert.Equal(new[] { "- 250" }, Stock(outId, "JO"));
            Assert.Equal(250.0, Convert.ToDouble(TestDb.Scalar("select SR_Mtrs from stock_reference where SR_Id = @p0 and SR_Type = 'JO'", outId)));

            // All 100 pieces and 250 metres come back in one receipt.
            long inId = Receive(outId, 1, 100, 250);

            // The receipt puts 100 back into stock, counted by pieces this time.
            Assert.Equal(new[] { "+ 100" }, Stock(inId, "JI"));
            Assert.Equal("T/T", Cleared(outId));

            // The read for the worker's bill takes the job-out id as a string; here it gives a
            // single entry, the job-in, with the worker's name and 100 pieces received.
            List<Jobwork> bill = dl.Read_JobworkNewFOrDirectNew(outId.ToString(), "");
            Jobwork rcvd = Assert.Single(bill);
            Assert.Equal(inId, rcvd.Id__IM_Id);
            Assert.Equal("Acc" + Worker, rcvd.CustName);
            Assert.Equal(100, rcvd.NetRcvdQty);
            Assert.Equal(100, rcvd.TotalQty);
        }

        [Fact]
        public void JobOutStaysPendingUntilAllItsPiecesAreBack()
        {
            long outId = SendOut(2);

            // 60 of the 100 pieces: master and line stay open, with 60 counted so far.
            Receive(outId, 2, 60, 150);
            Assert.Equal("F/F", Cleared(outId));
            Assert.Equal(60.0, Convert.ToDouble(TestDb.Scalar("select IT_TotalPCS from jobwork_transaction where IT_Id = @p0 and IT_RefId = 0", outId)));

            // The other 40 bring the received total to 100, which clears both flags.
            Receive(outId, 3, 40, 100);
            Assert.Equal("T/T", Cleared(outId));
            Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select IT_RcvdPcs from jobwork_transaction where IT_Id = @p0 and IT_RefId = 0", outId)));
        }

        [Fact]
        public void JobInClearsByMetresWhenNote3AsksForIt()
        {
            long outId = SendOut(4);

            // All 100 pieces back, but only 200 of the 250 metres: by metres the job stays open.
            Receive(outId, 4, 100, 200, "M");
            Assert.Equal("F/F", Cleared(outId));

            // No pieces and the last 50 metres: 200 + 50 = 250, so the job-out clears.
            Receive(outId, 5, 0, 50, "M");
            Assert.Equal("T/T", Cleared(outId));
        }

        [Fact]
        public void ProcessJobInReferencesItsJobOutOnceAfterAnEdit()
        {
            long outId = SendOut(7);
            Jobwork i = Header("JI", 7, outId);
            var t = new JobworkTransaction();
            t.SrNo__IT_SrNo = 1;
            t.ItemId__IT_ItemId = Item;
            t.RefId__IT_refId = outId;
            t.Pcs__IT_Pcs = 100;
            // The stock reference is expected to carry RMMtrs, 240, not Mtrs, which is left unset.
            t.RMMtrs__IT_RMMtrs = 240;
            i.InvoiceItemDetail.Add(t);

            long inId = dl.SaveToJobInProcess(i);
            // Saved again as an edit of the same row; the asserts check that the edit replaced the
            // JI stock reference rather than adding a second one.
            i.SaveFlag = "Edit";
            i.WhereCondition = "IM_Id = " + inId;
            dl.SaveToJobInProcess(i);

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_reference where SR_Id = @p0 and SR_Type = 'JI'", inId)));
            Assert.Equal(outId, Convert.ToInt64(TestDb.Scalar("select SR_RefId from stock_reference where SR_Id = @p0 and SR_Type = 'JI'", inId)));
            Assert.Equal(240.0, Convert.ToDouble(TestDb.Scalar("select SR_Mtrs from stock_reference where SR_Id = @p0 and SR_Type = 'JI'", inId)));
            // 240 of the 250 metres sent out are back, so the job-out stays open.
            Assert.Equal("F/F", Cleared(outId));
        }

        [Fact]
        public void ProcessEntryWithNoLinesIsSavedAndReturnsItsId()
        {
            // Header fills the master of prefix JK, but InvoiceItemDetail is left empty, so only a
            // master exists to be saved.
            long id = dl.SaveProcessJobwork_KJT(Header("JK", 8, 0), 0);

            Assert.True(id > 0);
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_master where IM_Id = @p0", id)));
        }

        [Fact]
        public void LineWithNoStockRowOfTheTypeIsReadWithNothingPending()
        {
            long outId = SendOut(9);

            // SendOut wrote only a JO stock reference, so a read with type "P" finds the line but
            // no stock row of that type, and pending comes back 0.
            JobworkTransaction line = Assert.Single(dl.Read_Transaction_Item_Lump(outId, "P"));
            Assert.Equal(Item, line.ItemId__IT_ItemId);
            Assert.Equal(0, line.PendingQty);
        }

        [Fact]
        public void CostingSavedAgainReplacesTheJobsCostingLines()
        {
            long outId = SendOut(6);
            // Local function that captures outId, so every costing line belongs to the job-out
            // above; its subtotal is qty times rate.
            JobworkCosting Line(int srNo, double qty, double rate)
            {
                var c = new JobworkCosting();
                c.Id__IM_Id = outId;
                c.SrNo__IM_SrNo = srNo;
                c.ItemId__IM_ItemId = Item;
                c.AccId__IM_AccId = Worker;
                c.Qty__IM_Qty = qty;
                c.Rate__IM_Rate = rate;
                c.SubTotal__IM_SubTotal = qty * rate;
                c.SaveFlag = "New";
                return c;
            }

            // First two lines, 400 and 150, then one line of 100 at 5; after the second save only
            // that 500 line remains.
            dl.Save_JobworkCosting(new List<JobworkCosting> { Line(1, 100, 4), Line(2, 100, 1.5) }, outId);
            dl.Save_JobworkCosting(new List<JobworkCosting> { Line(1, 100, 5) }, outId);

            var dt = new DataTable();
            // Fills dt by ref; the row carries the worker's and the item's names beside the
            // costing columns.
            dl.ReadAll_JobworkCosting(ref dt, outId);
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal(500.0, Convert.ToDouble(row["IM_SubTotal"]));
            Assert.Equal("Acc" + Worker, row["WorkerName"]);
            Assert.Equal("Grey cloth", row["ItemName"]);
        }

        /// <summary>
        /// A job list asked for with no dates chosen lists the worker's orders on a machine whose
        /// short date is month/day/year without leading zeros.
        /// </summary>
        [Fact]
        public void JobListWithNoDatesListsTheOrdersOnAMonthFirstMachine()
        {
            long outId = SendOut(10);
            // Sets the party, agent, salesman and commission columns of the job-out before the
            // list reads it.
            TestDb.Exec("update jobwork_master set IM_HasteId = @p1, IM_SPartyId = @p1, IM_Supp2Id = @p2, IM_SubAgentId = @p2,"
                + " IM_SalesManId = @p2, IM_SubSalesManId = @p2, IM_CommAmt = 100 where IM_Id = @p0", outId, Item, Worker);
            var filter = new InvoiceFilter();
            // Only the worker is set; no from or to date is chosen.
            filter.CustId = Worker;
            var dt = new DataTable();
            var culture = Thread.CurrentThread.CurrentCulture;
            // en-US short dates are month/day/year without leading zeros; the old culture goes
            // back in finally, so later tests on this thread keep theirs even if the read throws.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                dl.ReadAll_JobList_Process1_Quavalia(ref dt, filter);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal(outId, Convert.ToInt64(row["IM_Id"]));
        }

        [Fact]
        public void JobListTotalsThePiecesOfEveryLine()
        {
            Jobwork o = Header("JO", 11, 0);
            foreach (double pcs in new[] { 60.0, 40.0 })
            {
                var t = new JobworkTransaction();
                // Serial numbers follow the list count, 1 then 2, for the 60 and 40 piece lines.
                t.SrNo__IT_SrNo = o.InvoiceItemDetail.Count + 1;
                t.ItemId__IT_ItemId = Item;
                t.Pcs__IT_Pcs = pcs;
                o.InvoiceItemDetail.Add(t);
            }
            long outId = dl.SaveProcess1(o);

            // One day, the worker and type JO; both amount bounds are -1, as in the other list
            // filters.
            var filter = new InvoiceFilter { FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 1), CustId = Worker, InvType = "JO", InvoiceNo = "", ChallanNo = "", AmountFrom = -1, AmountTo = -1 };
            // The predicate requires exactly one listed job with this id, and its TotalQty must be
            // 60 + 40 = 100.
            Jobwork job = Assert.Single(dl.ReadAll_JobworkInNew(filter), j => j.Id__IM_Id == outId);
            Assert.Equal(100, job.TotalQty);
        }

        [Fact]
        public void JobOutReceivedBeyondItsPiecesIsListedAsCleared()
        {
            Jobwork o = Header("JO", 12, 0);
            // No lines, only agent and packing charges, so the master alone is saved.
            o.AgentId__IM_AgentId = Item;
            o.PackinCharges__IM_PackingCharges = 100;
            long outId = dl.SaveProcess1(o);
            // 120 pieces came back against the 100 sent.
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_RefId, SR_RefType, SR_ItemId, SR_Mtrs, SR_Level, SR_JobType) values (@p0, 'JI', @p0, 'JO', @p1, 120, 0, '')", outId, Item);

            var dt = new DataTable();
            // EditId narrows the list to this job-out; with Cleared 'T' it is expected to appear.
            dl.ReadAll_JobList_Process1_Manufacturing(ref dt, new InvoiceFilter { EditId = outId, Note3 = "", Cleared = 'T' });
            Assert.Equal(outId, Convert.ToInt64(Assert.Single(dt.Rows.Cast<DataRow>())["IM_Id"]));
        }

        [Fact]
        public void JobInListTotalsThePiecesOfAllItsLines()
        {
            // The job-out both receipt lines point at.
            long outId = SendOut(10);
            Jobwork i = Header("JI", 10, outId);
            double[] pcs = { 60, 40 };
            for (int n = 0; n < pcs.Length; n++)
            {
                var t = new JobworkTransaction();
                t.SrNo__IT_SrNo = n + 1;
                t.ItemId__IT_ItemId = Item;
                t.RefId__IT_refId = outId;
                t.Pcs__IT_Pcs = pcs[n];
                i.InvoiceItemDetail.Add(t);
            }
            // One job-in of two lines, 60 and 40 pieces, against the same job-out.
            long inId = dl.SaveToJobInP1(i);

            var dt = new DataTable();
            // Filter on the day, type JI and suffix P1, the suffix Header sets.
            var filter = new InvoiceFilter { FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 1), InvoiceNo = "", ChallanNo = "", InvType = "JI", Suffix = "P1", AmountFrom = -1, AmountTo = -1 };
            dl.ReadAll_JobworkInProcess1(filter, ref dt);
            // The row is picked by the job-in's id, then required to be the only one; its totalQty
            // must be 60 + 40 = 100.
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>().Where(r => Convert.ToInt64(r["IM_Id"]) == inId));
            Assert.Equal(100.0, Convert.ToDouble(row["totalQty"]));
        }

        [Fact]
        public void JobOutPrintCarriesTheLineMetresNotTheCut()
        {
            long outId = SendOut(10);
            // The print joins the raw material item, so the line names the cloth itself.
            TestDb.Exec("update jobwork_transaction set IT_RMItemId = @p0 where IT_Id = @p1", Item, outId);
            // Clears earlier print rows for this id, so the sum below counts only this call's
            // rows.
            TestDb.Exec("delete from rpt_invoice where IM_Id = @p0", outId);

            dl.InsertData_FromJobwork_Torpt_invoice(outId, "Jobwork Out", 'Y', "JO");

            // 250 metres sent out with no cut length entered.
            Assert.Equal(250.0, Convert.ToDouble(TestDb.Scalar("select sum(IT_Mtrs) from rpt_invoice where IM_Id = @p0 and IM_MacId = 5", outId)));
        }

        /// <summary>
        /// Two job-outs printed together: neither row takes an LR or challan date from the bill read
        /// before it, and each carries its own bill's id as its line id.
        /// </summary>
        [Fact]
        public void JobOutsPrintedTogetherKeepTheirOwnDatesAndIds()
        {
            long a = SendOut(13);
            long b = SendOut(14);
            // Job-out a gets only an LR date and b only a challan date, so a date carried from one
            // row to the next would show up as a 2024 date in the column the other bill left NULL.
            TestDb.Exec("update jobwork_master set IM_LRDate = '2024-07-12', IM_ChallanDate = NULL where IM_Id = @p0", a);
            TestDb.Exec("update jobwork_master set IM_LRDate = NULL, IM_ChallanDate = '2024-07-05' where IM_Id = @p0", b);
            TestDb.Exec("delete from rpt_invoice where IM_Id in (@p0, @p1)", a, b);

            // Both ids go in as one comma-separated string, and 0 is expected back.
            Assert.Equal(0, dl.Insert_Data_In_RptInvoiceProcess(a + "," + b, 'T'));

            // No row may hold a 2024 date in the column its own bill left NULL.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where (IM_Id = @p0 and year(IM_ChallanDate) = 2024) or (IM_Id = @p1 and year(IM_LRDate) = 2024)", a, b)));
            // Each row's line id must be its own bill's id.
            Assert.Equal(a, Convert.ToInt64(TestDb.Scalar("select IT_Id from rpt_invoice where IM_Id = @p0 and IM_MacId = 5", a)));
            Assert.Equal(b, Convert.ToInt64(TestDb.Scalar("select IT_Id from rpt_invoice where IM_Id = @p0 and IM_MacId = 5", b)));
        }

        /// <summary>
        /// The costing of an order lists each of its jobs' lines together, by job and line, even
        /// when a job's second line was written after the next job's line; the costing grid
        /// starts a new job (and a second worker charge) each time the job id changes.
        /// </summary>
        [Fact]
        public void OrderCostingListsEachJobsLinesTogether()
        {
            // Order id carried in IM_OrderId by both hand-made job-outs.
            const long Order = 50590;
            // Job 50592 is inserted before 50591 and has the higher RecId, so an order by
            // insertion or by RecId would list it first.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_UserId, IM_Type, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SalesAccId, IM_HasteId, IM_OrderId, IM_RndOff, IM_BillAmt) values "
                + "(50592, 2, 5, 0, 'I', 'JO', 'JO', 92, '0092', '2024-07-01', '2024-2025', @p0, @p1, @p2, @p3, 0, 300), "
                + "(50591, 1, 5, 0, 'I', 'JO', 'JO', 91, '0091', '2024-07-01', '2024-2025', @p0, @p1, @p2, @p3, 0, 400)", Worker, Sales, Item, Order);
            // The second line of 50591 is written after the line of 50592.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMExtra1, IT_Cut, IT_Mtrs, IT_Rate, IT_SubTotal) values "
                + "(50591, 1, @p0, 'M', 2.5, 50, 8, 160), (50592, 1, @p0, 'M', 2, 30, 8, 120), (50591, 2, @p0, 'M', 1, 10, 8, 80)", Item);

            List<Jobwork> lines = dl.ReadAll_JobworkNew_CostingBELSAREX(Order.ToString(), "M");

            // Expected by job, then by line within a job: 50591/1, 50591/2, 50592/1.
            Assert.Equal(new[] { "50591/1", "50591/2", "50592/1" }, lines.Select(l => l.Id__IM_Id + "/" + l.Item.SrNo__IT_SrNo).ToArray());
        }

        /// <summary>
        /// The unstitched and dupatta clearing passes store on each sent line the metres received
        /// against it (receipt lines matched by raw item, serial number in IT_Flag and Desc1).
        /// </summary>
        [Fact]
        public void JobOutUnstitchedLineKeepsTheMetresReceivedAgainstIt()
        {
            long outId = SendOut(13);
            // The sent line gets the description Red, which the receipt lines below match.
            TestDb.Exec("update jobwork_transaction set IT_Desc1 = 'Red' where IT_Id = @p0", outId);
            // Ids of two hand-made job-ins; their masters carry machine 5, so the constructor's
            // cleanup removes them and their lines.
            const long In1 = 9505131, In2 = 9505132;
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_MacId, IM_Prefix, IM_Suffix) values (@p0, 5, 'JI', 'P1'), (@p1, 5, 'JI', 'P1')", In1, In2);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_RefId, IT_Flag, IT_Desc1, IT_Mtrs) values (@p0, 1, @p1, @p1, @p2, '1', 'Red', 150)", In1, Item, outId);

            dl.update_JobOut_ClearP1_Unstiched_BELSAREX(outId);
            // The unstitched pass stores 150 of the 250 metres on the sent line, which stays open.
            Assert.Equal(150.0, Convert.ToDouble(TestDb.Scalar("select IT_RcvdPcs from jobwork_transaction where IT_Id = @p0 and IT_RefId = 0", outId)));
            Assert.Equal("F/F", Cleared(outId));

            // Second receipt, the other 100 metres.
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_RMItemId, IT_RefId, IT_Flag, IT_Desc1, IT_Mtrs) values (@p0, 1, @p1, @p1, @p2, '1', 'Red', 100)", In2, Item, outId);

            dl.update_JobOut_ClearP1_Dupatta_BELSAREX(outId);
            // The dupatta pass counts both receipts, 150 + 100 = 250, and clears the job-out.
            Assert.Equal(250.0, Convert.ToDouble(TestDb.Scalar("select IT_RcvdPcs from jobwork_transaction where IT_Id = @p0 and IT_RefId = 0", outId)));
            Assert.Equal("T/T", Cleared(outId));
        }
    }
}
