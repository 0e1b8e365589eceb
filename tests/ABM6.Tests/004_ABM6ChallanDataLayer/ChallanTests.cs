/*
 * Drives the sales and purchase challan data layers against the shared test database and checks
 * what they leave behind: master and line rows, signed stock rows, order clearing flags, print
 * rows and list queries. xUnit builds a new instance for each case, so the constructor runs every
 * time. It writes a one-year company ini, sets up machine 4, and clears every row the cases touch
 * for that machine and for these item and account ids. It then inserts three accounts and two
 * items. Header and Line fill both kinds of document the same way, and Stock and Count read the
 * results back over their own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Sales challans through ChallanDL and purchase challans through PChallanDL on the test
    /// database, as the GST challan forms and lists drive them: machine 4, year 2024-2025, a company
    /// ini of its own beside the test dll.
    /// </summary>
    public class ChallanTests : IDisposable
    {
        /// <summary>
        /// Customer, agent and sales account ids, then two item ids; the constructor also names
        /// these as literals (40401 to 40403, 40411, 40412), so a change here must be made there
        /// too.
        /// </summary>
        const int Cust = 40401, Agent = 40402, Sales = 40403, Item = 40411, Group = 40412;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly ChallanDL dl;
        readonly PChallanDL pdl;
        /// <summary>
        /// Static, so it is shared by every case in the process while the fields above are rebuilt
        /// for each case.
        /// </summary>
        static bool dbStructWritten;

        /// <summary>
        /// Closes the message boxes the data layers raise on an error, so a failing call ends its
        /// test instead of waiting for a click.
        /// </summary>
        static ChallanTests()
        {
            MessageBoxes.CloseAll();
        }

        public ChallanTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // A static path, set anew by every case; AgentNameTests points it at a file of its
            // own.
            AmiGridView.CmpIniPath = Path.Combine(dir, "ChallanTests.ini");
            // WriteAllText overwrites the file, which also drops any StockSaveFlag an earlier case
            // wrote into it, so the stock-off case does not reach later cases.
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            // Year and short year match the Year1 entry just written and the IM_Year given to the
            // items and documents below.
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            // The deletes below clear the masters by IM_MacId = 4, matching this machine id.
            oGlobal.MacId = 4;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            // The column types AmiDataDL.Save reads; writing them takes seconds, so once a run.
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new ChallanDL(cmp, oGlobal);
            pdl = new PChallanDL(cmp, oGlobal);

            // Clears leftovers first, so the fixed-id inserts below do not collide and the counts
            // in each case see only that case's rows; masters go by machine, lines by item id.
            foreach (var t in new[] { "challan_master", "purchasechallan_master" })
                TestDb.Exec("delete from " + t + " where IM_MacId = 4");
            foreach (var t in new[] { "challan_transaction", "purchasechallan_transaction", "order_transaction" })
                TestDb.Exec("delete from " + t + " where IT_ItemId in (@p0, @p1)", Item, Group);
            TestDb.Exec("delete from stock_reference where SR_ItemId in (@p0, @p1)", Item, Group);
            // Order 2440 is inserted under a fixed id by the order cases, so it must be gone
            // before each one.
            TestDb.Exec("delete from order_master where IM_Id = 2440");
            TestDb.Exec("delete from stock_master where S_ItemId in (@p0, @p1)", Item, Group);
            TestDb.Exec("delete from account_master where AM_AccId between 40401 and 40403");
            TestDb.Exec("delete from account_detail where AD_AccId between 40401 and 40403");
            TestDb.Exec("delete from items where IM_ItemId in (40411, 40412)");
            // Each account is named "Acc" plus its id, which the list cases compare against
            // CustName and AgentName.
            foreach (var a in new[] { Cust, Agent, Sales })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            // Only the customer gets a city; the sales list case expects "Surat" back in its City
            // column.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            // Item lies in group Group, and Group is its own group, since its IM_GrpNo is its own
            // id.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year) values (@p0, 'Shirting', @p1, '2024-2025'), (@p1, 'Cloth', @p1, '2024-2025')", Item, Group);
        }

        /// <summary>
        /// Gives the company's five connections back to the pool: a run opens one company a
        /// case, and the pool's hundred connections would run out.
        /// </summary>
        public void Dispose()
        {
            // The null check skips any of the five connections left unset.
            foreach (MySqlConnection c in new[] { cmp.cn, cmp.cn1, cmp.cn2, cmp.cn3, cmp.cn4 })
                if (c != null) c.Close();
        }

        /// <summary>
        /// Also takes sales lines, since ChallanTransaction is passed to it. Both item id fields
        /// get Item and the rate is always 10, so only the serial, rate type and quantities differ
        /// between lines.
        /// </summary>
        static void Line(PChallanTransaction t, int srNo, string rateType, double pcs, double mtrs)
        {
            t.SrNo__IT_SrNo = srNo;
            t.ItemId__IT_ItemId = Item;
            t.ItemId1__IT_ItemId1 = Item;
            t.RateType__IT_RateType = rateType;
            t.Pcs__IT_Pcs = pcs;
            t.Mtrs__IT_Mtrs = mtrs;
            t.Rate__IT_Rate = 10;
            t.Extra4__IT_Extra4 = "";
        }

        /// <summary>
        /// Fills the header both kinds share through baseChallan: new-save mode, prefix CH, the
        /// number both as a number and as four digits (7 becomes "0007"), a date inside 2024-2025,
        /// and the three accounts from the constructor.
        /// </summary>
        static void Header(baseChallan c, int invNo, long orderId)
        {
            c.SaveFlag = "New";
            c.Prefix__IM_Prefix = "CH";
            c.InvNo__IM_InvNo = invNo;
            c.InvoiceNumber__IM_InvoiceNo = invNo.ToString("0000");
            c.Year__IM_Year = "2024-2025";
            c.Date__IM_Date = new DateTime(2024, 6, 3);
            c.CustomerId__IM_CustId = Cust;
            c.AgentId__IM_AgentId = Agent;
            c.SalesAccId__IM_SalesAccId = Sales;
            // "REF" plus the number; the purchase case finds this text again in the stock row's
            // S_BillNo.
            c.CustRefNo__IM_CustRefNo = "REF" + invNo;
            c.Remarks1__IM_Remarks1 = "";
            c.ChallanId__IM_ChallanIds = "";
            c.OrderId__IM_OrderId = orderId;
            // Fixed at 350 whatever the lines hold; the first case checks the amount in words
            // against this figure.
            c.BillAmt__IM_BillAmt = 350;
        }

        Challan NewChallan(int invNo, long orderId = 0)
        {
            var c = new Challan();
            Header(c, invNo, orderId);
            var a = new ChallanTransaction(); Line(a, 1, "P", 5, 12.5);
            var b = new ChallanTransaction(); Line(b, 2, "M", 3, 20);
            c.ItemDetail.Add(a);
            c.ItemDetail.Add(b);
            return c;
        }

        PChallan NewPChallan(int invNo, long orderId = 0)
        {
            var c = new PChallan();
            Header(c, invNo, orderId);
            // The same two lines as NewChallan, added to InvoiceItemDetail instead of ItemDetail.
            var a = new PChallanTransaction(); Line(a, 1, "P", 5, 12.5);
            var b = new PChallanTransaction(); Line(b, 2, "M", 3, 20);
            c.InvoiceItemDetail.Add(a);
            c.InvoiceItemDetail.Add(b);
            return c;
        }

        static InvoiceFilter Filter()
        {
            // Spans 1 April 2024 to 31 March 2025, so challans dated 3 June 2024 fall inside it;
            // the text filters are all empty.
            return new InvoiceFilter
            {
                FromDate = new DateTime(2024, 4, 1), ToDate = new DateTime(2025, 3, 31),
                FilterAccType = "", InvoiceNo = "", CustRefNo = "", OrderNo = "", City = "", LRNo = "",
                TransportName = "", Category = "", CashCredit = "", AmountFrom = -1, AmountTo = -1,
            };
        }

        /// <summary>Sign and quantity of each stock row of a document, by serial number.</summary>
        static List<string> Stock(long id, string type)
        {
            var rows = new List<string>();
            // Ordering by S_SrNo lets the cases compare the list in line order.
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select S_SrNo, S_QtySign, S_Qty from stock_master where S_Id = @id and S_VoucherType = @t order by S_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@t", type);
                // Each row reads "serial sign quantity", such as "1 - 5"; going through double
                // keeps 5.0 printing as 5.
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        rows.Add(dr[0] + " " + dr[1] + " " + Convert.ToDouble(dr[2]));
            }
            return rows;
        }

        static long Count(string sql, long id)
        {
            // The single id fills @p0; the scalar is converted to long whatever numeric type the
            // driver returns.
            return Convert.ToInt64(TestDb.Scalar(sql, id));
        }

        [Fact]
        public void SalesChallanSavesWithItsLinesAndTakesThemOutOfStock()
        {
            long id = dl.Save(NewChallan(7));

            // The id Save returns is expected to equal what GetId("C", 1) gives right afterwards.
            Assert.Equal(dl.GetId("C", 1), id);
            Assert.Equal("C", TestDb.Scalar("select IM_Type from challan_master where IM_Id = @p0", id));
            // Compared with the same converter applied to the header's 350.
            Assert.Equal(AmiGridView.CurrencyToWord(350, ""), TestDb.Scalar("select IM_AmtInWords from challan_master where IM_Id = @p0", id));
            Assert.Equal(2, Count("select count(*) from challan_transaction where IT_Id = @p0", id));
            // Rate type "P" posts the pieces, any other the metres, both leaving stock.
            Assert.Equal(new[] { "1 - 5", "2 - 20" }, Stock(id, "C"));
        }

        [Fact]
        public void SalesChallanIsListedWithItsCustomerAndTotals()
        {
            long id = dl.Save(NewChallan(8));

            var dt = new DataTable();
            dl.ReadAll_GSTChallanList_dt(ref dt, Filter());
            // Single fails if the list holds this id twice or not at all.
            DataRow row = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["IM_Id"]) == id);
            Assert.Equal("Acc" + Cust, row["CustName"]);
            Assert.Equal("Acc" + Agent, row["AgentName"]);
            Assert.Equal("Surat", row["City"]);
            // 8 pieces is 5 + 3 and 32.5 metres is 12.5 + 20 over the two lines.
            Assert.Equal(8, Convert.ToDouble(row["Pcs"]));
            Assert.Equal(32.5, Convert.ToDouble(row["Mtrs"]));
        }

        [Fact]
        public void SalesChallanDeletesWithItsLinesAndStock()
        {
            long id = dl.Save(NewChallan(9));

            dl.DeleteChallan(id);

            Assert.Equal(0, Count("select count(*) from challan_master where IM_Id = @p0", id));
            Assert.Equal(0, Count("select count(*) from challan_transaction where IT_Id = @p0", id));
            // The stock rows go along with the master and the lines.
            Assert.Empty(Stock(id, "C"));
        }

        [Fact]
        public void PurchaseChallanSavesWithItsLinesAndPutsThemInStock()
        {
            long id = pdl.Save(NewPChallan(7));

            Assert.Equal(pdl.GetId("C", 1), id);
            Assert.Equal(2, Count("select count(*) from purchasechallan_transaction where IT_Id = @p0", id));
            Assert.Equal(new[] { "1 + 5", "2 + 20" }, Stock(id, "P"));
            // S_BillNo takes the header's CustRefNo, "REF7" here.
            Assert.Equal("REF7", TestDb.Scalar("select S_BillNo from stock_master where S_Id = @p0 and S_SrNo = 1", id));
        }

        [Fact]
        public void PurchaseChallanIsListedWithItsCustomerAndTotals()
        {
            long id = pdl.Save(NewPChallan(8));

            var dt = new DataTable();
            pdl.ReadAll_ChallanList_dt(ref dt, Filter());
            DataRow row = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["IM_Id"]) == id);
            Assert.Equal("Acc" + Cust, row["CustName"]);
            Assert.Equal(32.5, Convert.ToDouble(row["Mtrs"]));
            // A fresh purchase challan with nothing cleared against it is expected to show all
            // 32.5 metres as pending.
            Assert.Equal(32.5, Convert.ToDouble(row["PendingMtrs"]));
        }

        [Fact]
        public void PurchaseChallansArePutInStockAgainFromTheirLines()
        {
            long id = pdl.Save(NewPChallan(9));
            TestDb.Exec("delete from stock_master where S_Id = @p0 and S_SrNo = 2", id);
            TestDb.Exec("update purchasechallan_transaction set IT_Pcs = 6 where IT_Id = @p0 and IT_SrNo = 1", id);

            // Takes the ids as text.
            pdl.PurchaseChallan_ToStockMaster(id.ToString());

            Assert.Equal(new[] { "1 + 6", "2 + 20" }, Stock(id, "P"));
        }

        [Fact]
        public void PurchaseChallanDeletesWithItsLinesAndStock()
        {
            long id = pdl.Save(NewPChallan(10));

            pdl.DeleteChallan(id);

            Assert.Equal(0, Count("select count(*) from purchasechallan_master where IM_Id = @p0", id));
            Assert.Equal(0, Count("select count(*) from purchasechallan_transaction where IT_Id = @p0", id));
            Assert.Empty(Stock(id, "P"));
        }

        [Fact]
        public void ChallansAgainstAnOrderClearItOnceTheirPiecesReachItAndDeletingOneReopensIt()
        {
            // One order line of 10 pieces. The first challan's 5 + 3 = 8 pieces leave it short
            // (FF). The second brings the total to 16 and clears both the line and the order (TT).
            // Deleting the second drops the total back to 8 and reopens both.
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (2440, 'F')");
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Cleared, IT_ManualCleared) values (2440, 1, @p0, 10, 'F', 'F')", Item);
            // Line flag first, then master flag, so "TF" would mean the line is cleared but not
            // the order.
            Func<object> order = () => TestDb.Scalar("select concat(T.IT_Cleared, M.IM_Cleared) from order_transaction T, order_master M where T.IT_Id = 2440 and M.IM_Id = 2440");

            dl.Save(NewChallan(11, 2440));
            Assert.Equal("FF", order());
            long second = dl.Save(NewChallan(12, 2440));
            Assert.Equal("TT", order());
            dl.DeleteChallan(second);
            Assert.Equal("FF", order());
        }

        [Fact]
        public void EditingAChallanReplacesItsLinesAndStock()
        {
            Challan c = NewChallan(13);
            long id = dl.Save(c);
            PChallan p = NewPChallan(13);
            long pid = pdl.Save(p);

            c.SaveFlag = "Edit";
            c.WhereCondition = "IM_Id=" + id;
            c.ItemDetail.RemoveAt(1);
            dl.Save(c);
            p.SaveFlag = "Edit";
            p.WhereCondition = "IM_Id=" + pid;
            p.InvoiceItemDetail.RemoveAt(0);
            pdl.Save(p);

            Assert.Equal(1, Count("select count(*) from challan_transaction where IT_Id = @p0", id));
            // Only the remaining line's stock is left, so an edit replaces stock rather than
            // adding to it.
            Assert.Equal(new[] { "1 - 5" }, Stock(id, "C"));
            Assert.Equal(1, Count("select count(*) from purchasechallan_transaction where IT_Id = @p0", pid));
            Assert.Equal(new[] { "2 + 20" }, Stock(pid, "P"));
        }

        [Fact]
        public void NoStockIsWrittenWhenTheCompanyTurnsItOff()
        {
            // Writes into this case's ini only, under one section for each kind; the next
            // constructor rewrites the file.
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "F");
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "F");

            long id = dl.Save(NewChallan(14));
            long pid = pdl.Save(NewPChallan(14));

            Assert.Equal(2, Count("select count(*) from challan_transaction where IT_Id = @p0", id));
            Assert.Empty(Stock(id, "C"));
            Assert.Equal(2, Count("select count(*) from purchasechallan_transaction where IT_Id = @p0", pid));
            Assert.Empty(Stock(pid, "P"));
        }

        [Fact]
        public void NextNumberAndDuplicateCheckGoByPrefixWithinTheYear()
        {
            long id = dl.Save(NewChallan(15));

            // After number 15 is saved under CH, the next CH number is 16, while the unused prefix
            // CX starts at 1.
            Assert.Equal(16, dl.GetInvNoTypeWise_Challan("CH", 0, 0, 0));
            Assert.Equal(1, dl.GetInvNoTypeWise_Challan("CX", 0, 0, 0));
            // Number 15 under CH counts as a duplicate for a new document (id 0), but not when the
            // id passed is the saved challan's own.
            Assert.True(dl.IsDuplicate_InvoiceNo("CH", "", 15, 0, 0, 0, 0));
            Assert.False(dl.IsDuplicate_InvoiceNo("CH", "", 15, id, 0, 0, 0));
            Assert.False(dl.IsDuplicate_InvoiceNo("CX", "", 15, 0, 0, 0, 0));
        }

        [Fact]
        public void PurchaseChallanOfMachineNineGetsItsOwnIdAndEachLineItsOwnStockGodown()
        {
            // GetId depends on the machine id. It is set back to 4 at once, so the save below is
            // one the constructor's machine-4 delete clears.
            oGlobal.MacId = 9;
            Assert.Equal(2410900001L, pdl.GetId("C", 1));
            oGlobal.MacId = 4;

            PChallan c = NewPChallan(16);
            c.InvoiceItemDetail[0].Desc2__IT_Desc2 = "G1";
            long id = pdl.Save(c);
            Assert.NotEqual("G1", TestDb.Scalar("select S_Godown from stock_master where S_Id = @p0 and S_SrNo = 2", id));
        }

        [Fact]
        public void PurchaseChallanWithoutLinesStillReads()
        {
            PChallan c = NewPChallan(17);
            // With no lines at all, Read_Challan is still expected to return the header; HasteId
            // names an existing account.
            c.HasteId__IM_HasteId = Agent;
            c.InvoiceItemDetail.Clear();
            long id = pdl.Save(c);

            Assert.Equal(id, pdl.Read_Challan(id).Id__IM_Id);
        }

        [Fact]
        public void NoteOfTwoItemsFullyReceivedClearsBoth()
        {
            PChallan c = NewPChallan(18);
            c.InvoiceItemDetail[1].ItemId__IT_ItemId = Group;
            long id = pdl.Save(c);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_ItemId, SR_Mtrs, SR_RefId, SR_RefType) values (1, @p1, 32.5, @p0, 'P')", id, Item);

            // The method takes a ref to the base type, so the challan is held in a basePChallan
            // variable first.
            basePChallan b = c;
            pdl.Save_InvoiceToStockRefernce_MST(ref b, "New");
            // Expects one "Z" row per item, both marked cleared.
            Assert.Equal(2, Count("select count(*) from stock_reference where SR_Id = @p0 and SR_RefType = 'Z' and SR_Clear = 'T'", id));
        }

        [Fact]
        public void ChallansPrintedTogetherKeepTheirOwnDatesAndFullPagesGetNoBlankRows()
        {
            long first = pdl.Save(NewPChallan(19)), second = pdl.Save(NewPChallan(20));
            // Only the first challan gets an LR date; printing both together must leave the second
            // one without a real date.
            TestDb.Exec("update purchasechallan_master set IM_LRDate = if(IM_Id = @p0, '2024-06-05', null) where IM_Id in (@p0, @p1)", first, second);
            // Also clears 2441, the id used for the twenty print rows below.
            TestDb.Exec("delete from rpt_invoice where IM_Id in (@p0, @p1, 2441)", first, second);

            Assert.Equal(0, pdl.Insert_Data_In_RptInvoice(first + "," + second, 'N'));
            Assert.Equal(0, Count("select count(*) from rpt_invoice where IM_Id = @p0 and IM_LRDate is not null and year(IM_LRDate) > 1", second));

            // Twenty rows of one document. Exactly twenty are expected stored, with no blank rows
            // added to fill a page.
            var rows = Enumerable.Range(0, 20).Select(i => new ABM6_Quote.Defination.rpt_invoice { Id__IM_Id = 2441 }).ToList();
            pdl.SaveTo_rpt_invoice(rows, "Challan");
            Assert.Equal(20, Count("select count(*) from rpt_invoice where IM_Id = @p0", 2441));
        }

        [Fact]
        public void ChallanLinesLoadBackWithTheirSecondRemark()
        {
            // Replace leaves a unit row with this id whatever an earlier run left.
            TestDb.Exec("replace into unit_master (UM_Id, UM_Unit) values (40413, 'Mtr')");
            Challan c = NewChallan(16);
            foreach (var t in c.ItemDetail)
            {
                t.UnitId__IT_UnitId = 40413;
                t.Remark2__IT_Remark2 = "R2-" + t.SrNo__IT_SrNo;
            }
            long id = dl.Save(c);

            var read = new Challan();
            // Fills an existing Challan passed by ref with the saved lines.
            dl.Read_Transaction_Data_Invoice_VALRALIN(ref read, id);
            // Expects the remarks in line order, "R2-" plus the serial.
            Assert.Equal(new[] { "R2-1", "R2-2" }, read.ItemDetail.Select(t => t.Remark2__IT_Remark2));
        }

        [Fact]
        public void AChallanWithNoLinesYetStillLoadsItsHeader()
        {
            long id = dl.Save(NewChallan(17));
            // Removes the lines and points supplier, CParty and HasteId at the customer; both
            // readers must still return the header.
            TestDb.Exec("delete from challan_transaction where IT_Id = @p0", id);
            TestDb.Exec("update challan_master set IM_SuppId = @p1, IM_CPartyId = @p1, IM_HasteId = @p1 where IM_Id = @p0", id, Cust);

            Assert.Equal(id, dl.Read_SalesOrder_ForLornelio(id).Id__IM_Id);
            Assert.Equal(id, dl.Read_Challan_MILEVIA(id).Id__IM_Id);
        }

        [Fact]
        public void RecountingAnOrderSetsEachOfItsLinesAndTheOrder()
        {
            // Flags start at "X" so the check shows they were rewritten. Both lines of 10 pieces
            // have no challan against them, so both lines and the order are expected to come out
            // F.
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (2440, 'X')");
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Cleared, IT_ManualCleared) values (2440, 1, @p0, 10, 'X', 'X'), (2440, 2, @p0, 10, 'X', 'X')", Item);
            Func<object> order = () => TestDb.Scalar("select concat(group_concat(T.IT_Cleared order by T.IT_SrNo separator ''), M.IM_Cleared) from order_transaction T, order_master M where T.IT_Id = 2440 and M.IM_Id = 2440");

            dl.UpdateOrderFlagForLornelio(2440);
            Assert.Equal("FFF", order());
            // Resets to "X" so the second method's result is seen on its own.
            TestDb.Exec("update order_transaction T, order_master M set T.IT_Cleared = 'X', M.IM_Cleared = 'X' where T.IT_Id = 2440 and M.IM_Id = 2440");
            dl.UpdateOrderFlagForQuadalio(2440);
            Assert.Equal("FFF", order());
        }

        [Fact]
        public void ChallanPrintRowsCarryTheLineMetresWithNoThirdTax()
        {
            long id = dl.Save(NewChallan(17));
            TestDb.Exec("delete from unit_master where UM_Id = 40413");
            // Replaces the unit with one that has a code, and the next line points Item at it.
            TestDb.Exec("insert into unit_master (UM_Id, UM_UnitCode) values (40413, 'MTR')");
            TestDb.Exec("update items set IM_UnitId = 40413 where IM_ItemId = @p0", Item);
            // Clears machine 4's print rows so the sum sees only this call's rows.
            TestDb.Exec("delete from rpt_invoice where IM_MacId = 4");

            dl.InsertData_FromChallan_ToRptInvoice(id, "", "False", "Challan", 'Y');

            // 12.5 + 20 = 32.5 metres across the print rows.
            Assert.Equal(32.5, Convert.ToDouble(TestDb.Scalar("select sum(IT_Mtrs) from rpt_invoice where IM_Id = @p0 and IM_MacId = 4", id)));
        }

        [Fact]
        public void AShortOrderLineReopensOnlyItselfAndKeepsItsManualClear()
        {
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (2440, 'F')");
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs, IT_Cleared, IT_ManualCleared) values (2440, 1, @p0, 5, 'F', 'F'), (2440, 2, @p0, 20, 'F', 'T')", Item);

            dl.Save(NewChallan(18, 2440));

            Assert.Equal("TF,FT", TestDb.Scalar("select group_concat(concat(IT_Cleared, IT_ManualCleared) order by IT_SrNo) from order_transaction where IT_Id = 2440"));
            Assert.Equal("T", TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 2440"));
        }

        [Fact]
        public void EachSizedStockRowHoldsOnlyItsOwnSize()
        {
            baseChallan c = NewChallan(19);
            // Set by hand because the stock method is called directly, without Save to assign an
            // id.
            c.Id__IM_Id = 4040419;
            ((Challan)c).ItemDetail[0].Remark3__IT_Remark3 = "L";
            ((Challan)c).ItemDetail[1].Remark3__IT_Remark3 = "XL";

            dl.Save_ChallanToStockMaster_MILEVIA(ref c, "New");

            // Row 1 holds 5 in S_Size with S_Extra1 empty, and row 2 holds 3 in S_Extra1 with
            // S_Size empty, giving "5|" and "|3" joined by a comma.
            Assert.Equal("5|,|3", TestDb.Scalar("select group_concat(concat(ifnull(S_Size, ''), '|', ifnull(S_Extra1, '')) order by S_SrNo) from stock_master where S_Id = 4040419"));
        }

        [Fact]
        public void AChallanReadsBackWithAllFourLineRemarks()
        {
            Challan c = NewChallan(16);
            c.ItemDetail[1].Remark2__IT_Remark2 = "Fold";
            c.ItemDetail[1].Remark4__IT_Remark4 = "Roll";
            long id = dl.Save(c);

            Challan back = dl.Read_Challan_271120(id);

            Assert.Equal(id, back.Id__IM_Id);
            Assert.Contains("Fold Roll", back.ItemDetail.Select(t => t.Remark2__IT_Remark2 + " " + t.Remark4__IT_Remark4));
        }

        [Fact]
        public void ALineKeepsItsOwnHsnWhenAnInvoiceIsMadeFromTheChallan()
        {
            TestDb.Exec("delete from g_hsn_master where HM_Id in (40491, 40492)");
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (40491, '5208'), (40492, '6205')");
            TestDb.Exec("update items set IM_HSNId = 40491 where IM_ItemId = @p0", Item);
            TestDb.Exec("insert ignore into unit_master (UM_Id, UM_Unit) values (40493, 'Mtr')");
            Challan c = NewChallan(17);
            foreach (var t in c.ItemDetail) { t.UnitId__IT_UnitId = 40493; t.Extra1__IT_Extra1 = ""; }
            c.ItemDetail[1].HSNId__IT_HSNId = 40492;
            long id = dl.Save(c);

            foreach (var lines in new[] { dl.Read_Transaction_Data_ForInvoice(id.ToString()), dl.Read_Transaction_Data_ForInvoice_TALMERA(id.ToString()) })
                Assert.Equal(new[] { "1 40491 5208", "2 40492 6205" }, lines.Select(t => t.SrNo__IT_SrNo + " " + t.HSNId__IT_HSNId + " " + t.HSNCode).OrderBy(x => x));
        }

        [Fact]
        public void AChallanLineWithoutCutOrRollTakesNoneFromTheLineBefore()
        {
            Challan c = NewChallan(20);
            c.ItemDetail[0].Desc1__IT_Desc1 = "C1";
            c.ItemDetail[0].Desc3__IT_Desc3 = "R1";
            long id = dl.Save_VALRALIN(c);

            Assert.Equal("|", TestDb.Scalar("select concat(ifnull(S_Category, ''), '|', ifnull(S_RollNo, '')) from stock_master where S_Id = @p0 and S_SrNo = 2", id));
        }
    }
}
