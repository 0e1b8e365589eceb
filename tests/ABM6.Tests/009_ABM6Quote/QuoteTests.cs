/*
 * Tests QuoteDL against the test database as machine 6: saving and reading back, printing into
 * rpt_invoice, listing, numbering, ids, editing and deleting. Each construction writes an empty
 * company ini and sets the year to 2024-2025. It writes the structure ini once per run, deletes
 * machine 6's quotes and print rows, and reseeds four accounts, a city for the customer, an item
 * and its group, and a unit. NewQuote builds a quote with one line per remark string passed. The
 * print tests write page sizes into the ini before saving; because the ini is emptied at each
 * construction, those keys never carry into another test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Quote.DataLayer;
using ABM6_Quote.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Quotations through QuoteDL on the test database, as the quote forms drive it: machine 6,
    /// year 2024-2025, a company ini of its own beside the test dll.
    /// </summary>
    public class QuoteTests
    {
        /// <summary>
        /// The four account ids fall inside the 90901–90904 ranges the setup deletes, so reseeding
        /// never meets an existing row.
        /// </summary>
        const int Cust = 90901, Sales = 90902, Supp = 90903, Haste = 90904, Item = 90911, Group = 90912, Unit = 90921;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly QuoteDL dl;

        /// <summary>
        /// Closes the message boxes QuoteDL raises on an error, so a failing call ends its test
        /// instead of waiting for a click.
        /// </summary>
        static QuoteTests()
        {
            MessageBoxes.CloseAll();
        }

        /// <summary>
        /// Static, so the structure ini is written at most once across all instances in a run.
        /// </summary>
        static bool structWritten;

        public QuoteTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "QuoteTests.ini");
            // Emptying the ini drops any MaxCounter or MaxCounterR keys an earlier test wrote.
            File.WriteAllText(AmiGridView.CmpIniPath, "");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            oGlobal.MacId = 6;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            // The column types AmiDataDL.Save reads, written once as the program does at start.
            if (!structWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                structWritten = true;
            }
            dl = new QuoteDL(cmp, oGlobal);

            TestDb.Exec("delete from quote_master where IM_MacId = 6");
            // Quote lines are cleared by the test item id; the quote headers above are cleared by
            // machine.
            TestDb.Exec("delete from quote_transaction where IT_ItemId = " + Item);
            TestDb.Exec("delete from rpt_invoice where IM_MacId = 6");
            TestDb.Exec("delete from account_master where AM_AccId between 90901 and 90904");
            TestDb.Exec("delete from account_detail where AD_AccId between 90901 and 90904");
            TestDb.Exec("delete from items where IM_ItemId in (90911, 90912)");
            TestDb.Exec("delete from unit_master where UM_Id = 90921");
            foreach (var a in new[] { Cust, Sales, Supp, Haste })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CSTNo, AD_TinNo, AD_PrintingAddress) values (@p0, 'Surat', 'CST1', 'TIN1', 'Ring Road')", Cust);
            // Group goes in as an item row of its own, and the Shirting item points at it through
            // IM_GrpNo.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Shirting', @p1), (@p1, 'Cloth', @p1)", Item, Group);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (@p0, 'MTR')", Unit);
        }

        /// <summary>
        /// Lines get pieces 10, 11, 12 and so on, so two remarks give two lines totalling 21
        /// pieces, the total the read and list tests expect.
        /// </summary>
        Quote NewQuote(int invNo, params string[] remarks)
        {
            var q = new Quote();
            q.SaveFlag = "New";
            q.Type__IM_Type = "Q";
            q.Prefix__IM_Prefix = "QT";
            q.InvNo__IM_InvNo = invNo;
            // For invNo 7, SavedQuoteReadsBackWithItsItems expects this to read back as "0007".
            q.InvoiceNumber__IM_InvoiceNo = dl.GetInvoiceNumber(invNo);
            q.Year__IM_Year = cmp.CurrentYear;
            q.Date__IM_Date = new DateTime(2024, 5, 10);
            q.CustomerId__IM_CustId = Cust;
            q.PartyId__IM_CPartyId = Cust;
            q.SalesAccId__IM_SalesAccId = Sales;
            q.SuppId__IM_SuppId = Supp;
            q.SuppPartyId__IM_SPartyId = Supp;
            q.HasteId__IM_HasteId = Haste;
            // From this value the print test expects "6 % " in IM_Charges15Perc.
            q.Charges15Perc__IM_Charges15Perc = "2,4,6,";
            q.BillAmt__IM_BillAmt = 1250;
            for (int i = 0; i < remarks.Length; i++)
            {
                var t = new QuoteTransaction();
                t.SrNo__IT_SrNo = i + 1;
                t.ItemId__IT_ItemId = Item;
                t.UnitId__IT_UnitId = Unit;
                t.Pcs__IT_Pcs = 10 + i;
                t.Rate__IT_Rate = 50;
                t.Remark1__IT_Remark1 = remarks[i];
                q.InvoiceItemDetail.Add(t);
            }
            return q;
        }

        [Fact]
        public void SavedQuoteReadsBackWithItsItems()
        {
            // The first record saved under flag "Q" gets the id GetId("Q", 1).
            long id = dl.Save(NewQuote(7, "", ""));

            Assert.Equal(dl.GetId("Q", 1), id);
            Quote q = dl.Read_QuoteForLornelioForUpdate(id);
            Assert.Equal("QT", q.Prefix__IM_Prefix);
            Assert.Equal("0007", q.InvoiceNumber__IM_InvoiceNo);
            Assert.Equal("Acc" + Cust, q.CustName);
            Assert.Equal("Surat", q.City);
            Assert.Equal(21, q.TotalQuntityBill);
            Assert.Equal(1250, q.BillAmt__IM_BillAmt);
            Assert.Equal(AmiGridView.CurrencyToWord(1250, ""), TestDb.Scalar("select IM_AmtInWords from quote_master where IM_Id = @p0", id));
            List<QuoteTransaction> items = dl.Read_TransactionNew(id);
            Assert.Equal(2, items.Count);
            Assert.Equal("Shirting", items[0].ItemName);
            Assert.Equal("MTR", items[1].Unit);
            Assert.Equal(11, items[1].Pcs__IT_Pcs);
        }

        [Fact]
        public void QuotePrintsIntoRptInvoicePaddedToThePage()
        {
            // A page of 5 rows; the blank-row count in the comment below is worked from this
            // value.
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "SalesOrderList", "MaxCounter", "5");
            long id = dl.Save(NewQuote(8, "", ""));
            // Clears any print rows already held for this id, so the counts below see only this
            // insert.
            dl.Delete_rpt_invoice(id);

            Assert.Equal(0, dl.Insert_Data_In_RptInoiceForSalesOrder(new List<long> { id }, 'N'));

            // 2 item rows, then (page 5) - ((2 + 1) % 5) = 2 blank rows, numbered on.
            Assert.Equal(4L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id = @p0 and IM_MaxSrNo = 4 and IM_MacId = 6", id)));
            Assert.Equal("Shirting", TestDb.Scalar("select IT_ItemName from rpt_invoice where IM_Id = @p0 and IT_SrNo = 1", id));
            // The padding rows have an empty item name but still carry the header fields, such as
            // the customer name checked next.
            Assert.Equal("", TestDb.Scalar("select IT_ItemName from rpt_invoice where IM_Id = @p0 and IT_SrNo = 4", id));
            Assert.Equal("Acc" + Cust, TestDb.Scalar("select IM_CustName from rpt_invoice where IM_Id = @p0 and IT_SrNo = 4", id));
            Assert.Equal("6 % ", TestDb.Scalar("select IM_Charges15Perc from rpt_invoice where IM_Id = @p0 and IT_SrNo = 1", id));
        }

        [Fact]
        public void ItemRemarksSwitchThePrintToTheRemarkPageSize()
        {
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "SalesOrderList", "MaxCounter", "5");
            // A remark on any line switches the page size from MaxCounter to this MaxCounterR
            // value.
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "SalesOrderList", "MaxCounterR", "3");
            long id = dl.Save(NewQuote(9, "cut to size", ""));
            dl.Delete_rpt_invoice(id);

            dl.Insert_Data_In_RptInoiceForSalesOrder(new List<long> { id }, 'N');

            // Page 3: (2 + 1) % 3 = 0, so no blank row; one remark is counted into IT_Flag.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id = @p0 and IM_MaxSrNo = 2 and IT_Flag = 1", id)));
        }

        [Fact]
        public void ListShowsQuotesOfThePrefixWithTheirPieces()
        {
            long id = dl.Save(NewQuote(10, "", ""));
            // Static company dates, set before the list is read.
            Company.FromDate = new DateTime(2024, 4, 1);
            Company.ToDate = new DateTime(2025, 3, 31);
            var f = new InvoiceFilter
            {
                Type = "QT", FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31),
                InvoiceNo = "", LRNo = "", City = "", DeliveryAt = "", TransportName = "", Flag = "",
                AmountFrom = -1, AmountTo = -1
            };

            List<Quote> list = dl.ReadAll_QuoteListForSoltemex(f);

            Quote q = Assert.Single(list.FindAll(x => x.Id__IM_Id == id));
            Assert.Equal("Acc" + Haste, q.HasteName);
            Assert.Equal(21, q.TotalQuntityBill);
            // A prefix with no saved quotes gives an empty list, not null.
            f.Type = "XX";
            Assert.Empty(dl.ReadAll_QuoteListForSoltemex(f));
        }

        [Fact]
        public void PrintKeepsAChargePercentOfThreeValues()
        {
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "SalesOrderList", "MaxCounter", "5");
            Quote q = NewQuote(12, "", "");
            // Three values with no trailing comma; the print is expected to show the last one as
            // "5 % ".
            q.Charges15Perc__IM_Charges15Perc = "3,4,5";
            long id = dl.Save(q);
            dl.Delete_rpt_invoice(id);

            Assert.Equal(0, dl.Insert_Data_In_RptInoiceForSalesOrder(new List<long> { id }, 'N'));

            Assert.Equal("5 % ", TestDb.Scalar("select IM_Charges15Perc from rpt_invoice where IM_Id = @p0 and IT_SrNo = 1", id));
        }

        [Fact]
        public void ListWithTheLastYearFlagShowsTheQuote()
        {
            long id = dl.Save(NewQuote(13, "", ""));
            Company.FromDate = new DateTime(2024, 4, 1);
            Company.ToDate = new DateTime(2025, 3, 31);
            var f = new InvoiceFilter
            {
                Type = "QT", FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31),
                InvoiceNo = "", LRNo = "", City = "", DeliveryAt = "", TransportName = "", Flag = "",
                AmountFrom = -1, AmountTo = -1, LastYearFlag = "T"
            };

            List<Quote> list = dl.ReadAll_QuoteListForSoltemex(f);

            Assert.Single(list.FindAll(x => x.Id__IM_Id == id));
        }

        [Fact]
        public void NumbersRunPerPrefixAndDuplicatesSkipTheQuoteItself()
        {
            // Numbering restarts for each prefix, and the next number is one past the highest
            // saved: saving 41 makes the next "QT" number 42, while "QX" stays at 1.
            Assert.Equal(1, dl.GetInvNo("QT"));
            long id = dl.Save(NewQuote(41, ""));

            Assert.Equal(42, dl.GetInvNo("QT"));
            Assert.Equal(1, dl.GetInvNo("QX"));
            Assert.True(dl.IsDuplicate_InvoiceNo("QT", "", 41, 0));
            // The last argument is the id to leave out, so the quote does not count as a duplicate
            // of itself; with 0 it does.
            Assert.False(dl.IsDuplicate_InvoiceNo("QT", "", 41, id));
        }

        [Fact]
        public void IdJoinsYearMachineAndRecord()
        {
            // Flag "O" leads with 1; machine 6 is padded to 06; 5 record digits by default.
            Assert.Equal(2410600042L, dl.GetId("O", 42));
            // Flag "C" gives an id two digits shorter than the "O" id for the same year, machine
            // and record.
            Assert.Equal(24600042L, dl.GetId("C", 42));
            oGlobal.MacId = 12;
            // The machine id is read at each call, so changing it on the shared global changes the
            // next id without building a new QuoteDL.
            Assert.Equal(2411200042L, dl.GetId("O", 42));
        }

        [Fact]
        public void EditReplacesTheItemsAndDeleteRemovesAll()
        {
            // Three lines, with 10, 11 and 12 pieces.
            Quote q = NewQuote(11, "", "", "");
            long id = dl.Save(q);
            
            q.SaveFlag = "Edit";
            q.WhereCondition = "IM_Id=" + id;
            q.InvoiceItemDetail.RemoveAt(0);
            // An edit replaces the stored lines with the two still on the quote, rather than
            // adding to them.
            dl.Save(q);
            Assert.Equal(2, dl.Read_TransactionNew(id).Count);

            // Deleting removes both the lines and the header row, as the two checks that follow
            // confirm.
            dl.DeleteOrder(id);
            Assert.Empty(dl.Read_TransactionNew(id));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from quote_master where IM_Id = @p0", id)));
        }
    }
}
