/*
 * Exercises the utilities data layers directly, building its own Company and ABM6_Global for
 * machine 6 in year 2024-2025 rather than going through the program's start-up. Before each test
 * the constructor writes an empty grid ini and clears the cheque, receipt-slip, letter-head and
 * label tables for that machine or the test ids. The constructor also reseeds the item the sticker
 * test prints. Tests cover saving cheque books and printing a leaf, refusing a duplicate book
 * number, marking leaves used and editing a book, saving receipts with their vouchers, filling
 * bank slips, replacing letter-head settings and copying stickers into labels. Message boxes the
 * code raises are closed and counted so that a refused save can be asserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Utilites;
using ABM6_Utilites.DateLayer;
using ABM6_Utilites.Defination;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Cheque books and cheque printing, bank slips, letter head and sticker labels through the
    /// utilities part on the test database: machine 6, year 2024-2025.
    /// </summary>
    public class UtilitesTests
    {
        /// <summary>
        /// These ids key every seed and delete in the class, so they must differ from the ids other
        /// tests use.
        /// </summary>
        const int Bank = 90951, Payee = 90952, Item = 90961;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly ChequeDL chq;

        /// <summary>
        /// The flag is static because xUnit builds a new instance for each test, while the
        /// structure ini needs writing only once per run.
        /// </summary>
        static bool structWritten;

        public UtilitesTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The ini path is static and shared, so each test resets it to an empty file, and
            // oGlobal.CompanyIni points at the same file.
            AmiGridView.CmpIniPath = Path.Combine(dir, "UtilitesTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            // Machine 6 is the id that every delete of the rpt_ and label tables below filters on.
            oGlobal.MacId = 6;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            // The column types AmiDataDL.Save reads, written once as the program does at start.
            if (!structWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                structWritten = true;
            }
            chq = new ChequeDL(cmp, oGlobal);

            TestDb.Exec("delete from z_cheque_master where CM_BankId = @p0", Bank);
            TestDb.Exec("delete from z_cheque_details where CD_MacId = 6");
            TestDb.Exec("delete from rpt_cheque where Chq_MacId = 6");
            TestDb.Exec("delete from rpt_bankreceipt where R_MacId = 6");
            TestDb.Exec("delete from z_report_header where Z_Visible = 'Q'");
            TestDb.Exec("delete from z_stickerprint where L_ItemId = @p0", Item);
            TestDb.Exec("delete from z_labelprint where L_MacId = 6");
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
            // The sticker test expects this item's name, Kurta, to be copied into z_labelprint.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'Kurta')", Item);
        }

        /// <summary>
        /// Builds an unsaved book for the test bank. The cheque test expects BookDate back as
        /// Chq_Date.
        /// </summary>
        Cheque_Master Book(string bookNo, string from, string to, string year)
        {
            var m = new Cheque_Master();
            m.BookNo__CM_BookNo = bookNo;
            m.BankId__CM_BankId = Bank;
            m.BookDate__CM_BookDate = new DateTime(2024, 6, 1);
            m.ChqNoFrom__CM_ChqNoFrom = from;
            m.ChqNoTo__CM_ChqNoTo = to;
            m.Year__CM_Year = year;
            return m;
        }

        /// <summary>
        /// Closes the message boxes the code under test raises (a failing call then ends its test
        /// instead of waiting for a click); MessageBoxes.Closed counts them.
        /// </summary>
        static UtilitesTests()
        {
            MessageBoxes.CloseAll();
        }

        [Fact]
        public void ChequeLeafPrintsIntoRptCheque()
        {
            Cheque_Master m = Book("B1", "100101", "100105", "2024-2025");
            // Save_ChequeBook returns 1 on success and creates one leaf for each number from
            // 100101 to 100105.
            Assert.Equal(1, chq.Save_ChequeBook(m, null, "New", Bank));
            // The saved id is RecId plus 10600000, so a RecId of 42 gives 10600042.
            Assert.Equal(10600000 + m.RecId__CM_RecId, m.Id__CM_Id);
            Assert.Equal(5, chq.ReadChqNo(m.Id__CM_Id).Count);

            Cheque_Details leaf = chq.ReadChqToPrint(m.Id__CM_Id.ToString(), "100103");
            leaf.PayToId__CD_PayToId = Payee;
            leaf.PayToName__CD_PayToName = "Ramesh Traders";
            leaf.Amount__CD_Amount = 1500;
            leaf.AmountInWords__CD_AmountInWords = "One Thousand Five Hundred";
            leaf.AcPayee__CD_AcPayee = "A/c Payee";
            leaf.Extra1__CD_Extra1 = "June rent";
            // This machine's report rows are cleared first, so the later Assert.Single sees only
            // this leaf.
            chq.Delete_rpt_invoice(oGlobal.MacId);
            var rpt = new Cheque_RPT();
            // Both arguments go by ref: rpt is filled from the leaf before SaveChq writes it.
            chq.Set_rpt_cheque(ref rpt, ref leaf);
            chq.SaveChq(rpt);

            using (var cn = TestDb.Open())
            {
                var t = new DataTable();
                new MySql.Data.MySqlClient.MySqlDataAdapter("select * from rpt_cheque where Chq_MacId = 6", cn).Fill(t);
                DataRow r = Assert.Single(t.Rows.Cast<DataRow>());
                Assert.Equal(m.Id__CM_Id, Convert.ToInt32(r["Chq_Id"]));
                Assert.Equal("Ramesh Traders", r["Chq_PayToName"]);
                // The amount column reads back as decimal, hence 1500m.
                Assert.Equal(1500m, r["Chq_Amount"]);
                Assert.Equal("One Thousand Five Hundred", r["Chq_AmtInWords"]);
                Assert.Equal("A/c Payee", r["Chq_AccPayee"]);
                Assert.Equal("June rent", r["Chq_Remarks1"]);
                Assert.Equal(new DateTime(2024, 6, 1), r["Chq_Date"]);
            }
        }

        [Fact]
        public void BookNumberIsUniquePerBankAndYear()
        {
            Cheque_Master m = Book("B2", "200001", "200003", "2024-2025");
            chq.Save_ChequeBook(m, null, "New", Bank);

            // Both checks return 1: one for the same number in another year, and one for the same
            // year when the book's own id is excluded.
            Assert.Equal(1, chq.CheckDuplicateBookNo("B2", Bank, "2025-2026", 0));
            Assert.Equal(1, chq.CheckDuplicateBookNo("B2", Bank, "2024-2025", m.Id__CM_Id));
            // The closed-box count is taken before the refused save, so the assertion after it
            // proves a message was shown.
            int shown = Volatile.Read(ref MessageBoxes.Closed);
            // A second B2 for the same bank and year is refused with 0.
            Assert.Equal(0, chq.Save_ChequeBook(Book("B2", "300001", "300002", "2024-2025"), null, "New", Bank));
            Assert.True(Volatile.Read(ref MessageBoxes.Closed) > shown);
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_cheque_master where CM_BankId = @p0", Bank)));
            // Only the first book remains, with its 3 leaves from 200001 to 200003.
            Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_cheque_details where CD_Id = @p0", m.Id__CM_Id)));
        }

        [Fact]
        public void UsedLeavesLeaveTheFreeListAndEditRenewsTheBook()
        {
            Cheque_Master m = Book("B3", "400001", "400004", "2024-2025");
            chq.Save_ChequeBook(m, null, "New", Bank);

            // ChangeStatus marks leaf 400002 used, which drops it from ReadChqNo's free list.
            chq.ChangeStatus(m.Id__CM_Id, 400002);
            Assert.Equal(new long[] { 400001, 400003, 400004 }, chq.ReadChqNo(m.Id__CM_Id).Select(d => d.ChequeNo__CD_ChequeNo));
            Assert.Equal(1, chq.CheckStatus_Cheque(m.Id__CM_Id, 400002));

            m.ChqNoTo__CM_ChqNoTo = "400002";
            // Shrinking the range to 400002 and saving as Edit returns 1.
            Assert.Equal(1, chq.Save_ChequeBook(m, null, "Edit", Bank));
            // After the edit the free list is 400001 and 400002, so the used mark on 400002 is not
            // kept, and 400003 and 400004 are gone.
            Assert.Equal(new long[] { 400001, 400002 }, chq.ReadChqNo(m.Id__CM_Id).Select(d => d.ChequeNo__CD_ChequeNo));
        }

        [Fact]
        public void ReceiptSavesItsChequesWithVouchersAndReadsBack()
        {
            // The receipt save runs with the company ini's Common section holding Year = 1 and
            // Year1 = the current year.
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "Common", "Year", "1");
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "Common", "Year1", cmp.CurrentYear);
            TestDb.Exec("delete from vouchers where V_MacId = 6");
            TestDb.Exec("delete from u_reciept_master where RM_MacId = 6");
            TestDb.Exec("delete from u_reciept_transaction where RT_CustId = @p0", Payee);
            var r = new Reciept_Master();
            r.BankId__RM_BankId = Bank;
            r.BankName__RM_BankName = "State Bank";
            r.Date__RM_Date = new DateTime(2024, 7, 2);
            r.TotalAmt__RM_TotalAmt = 2500;
            foreach (var amt in new[] { 1000, 1500 })
            {
                var t = new Reciept_Transaction();
                // Serial numbers follow the order of adding, giving 1 and 2.
                t.SrNo__RT_SrNo = r.RecieptDetail.Count + 1;
                t.CustId__RT_CustId = Payee;
                t.Customer__RT_CustName = "Shah & Co";
                // Cheque numbers are "77" followed by the amount: 771000 and 771500.
                t.ChqNO__RT_ChqNo = "77" + amt;
                t.ChqDate__RT_ChqDate = new DateTime(2024, 7, 1);
                t.Amt__RT_Amt = amt;
                t.CurrentYear = cmp.CurrentYear;
                r.RecieptDetail.Add(t);
            }
            var dl = new RecieptMasterDL(cmp, oGlobal);

            long id = dl.Save(r, "New", 0);

            // Receipt ids follow the same rule as cheque books: RecId plus 10600000.
            Assert.Equal(10600000 + r.RecId__RM_RecId, id);
            Reciept_Master back = dl.Read_Print(id);
            Assert.Equal(2500, back.TotalAmt__RM_TotalAmt);
            // The cheque numbers are sorted because the read-back order is not asserted.
            Assert.Equal(new[] { "771000", "771500" }, back.RecieptDetail.Select(t => t.ChqNO__RT_ChqNo).OrderBy(s => s));
            // Each cheque: bank debited (serial 1), customer credited (serial 9), one voucher id.
            Assert.Equal(2500m, TestDb.Scalar("select sum(V_Amt) from vouchers where V_RefNo = @p0 and V_RefType = 'BANKRCPT' and V_SrNo = 1 and V_Sign = 'D' and V_AccId = @p1", id.ToString(), Bank));
            Assert.Equal(2500m, TestDb.Scalar("select sum(V_Amt) from vouchers where V_RefNo = @p0 and V_RefType = 'BANKRCPT' and V_SrNo = 9 and V_Sign = 'C' and V_AccId = @p1", id.ToString(), Payee));
            // Each line's RT_VoucherId must exist in vouchers, and the two lines must carry two
            // different ids.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(distinct RT_VoucherId) from u_reciept_transaction where RT_Id = @p0 and RT_VoucherId in (select V_Id from vouchers)", id)));
        }

        [Fact]
        public void ReceiptLinesSavedTogetherAllStay()
        {
            // A fixed receipt id is used, and its lines are cleared first, so the test can be
            // rerun.
            const long id = 10699001;
            TestDb.Exec("delete from u_reciept_transaction where RT_Id = @p0", id);
            var lines = new List<Reciept_Transaction>();
            foreach (var amt in new[] { 300, 700 })
            {
                var t = new Reciept_Transaction();
                t.SrNo__RT_SrNo = lines.Count + 1;
                t.CustId__RT_CustId = Payee;
                t.Customer__RT_CustName = "Shah & Co";
                t.ChqNO__RT_ChqNo = "88" + amt;
                t.ChqDate__RT_ChqDate = new DateTime(2024, 7, 1);
                t.Amt__RT_Amt = amt;
                t.CurrentYear = cmp.CurrentYear;
                lines.Add(t);
            }
            var dl = new ReciepttransactionDL(cmp, oGlobal);

            Assert.NotNull(dl.Save(lines, "New", id));

            // Cheque numbers are "88" followed by the amount, and both lines must read back.
            Assert.Equal(new[] { "88300", "88700" }, dl.ReadAll(id).Select(t => t.ChqNO__RT_ChqNo).OrderBy(s => s));
        }

        [Fact]
        public void BankSlipFillsTwentyLines()
        {
            // Id__RM_Id is never set, so the slip rows are found by whatever value it holds by
            // default.
            var r = new Reciept_Master();
            r.BankName__RM_BankName = "State Bank";
            r.BankAccNo__RM_BankAccNo = "3001";
            r.AccName__RM_AccoutName = "Amisys Textiles";
            r.Date__RM_Date = new DateTime(2024, 7, 2);
            r.AmtInWord__RM_AmtInWords = "Three Thousand";
            foreach (var c in new[] { "Shah & Co", "Patel Bros" })
            {
                var t = new Reciept_Transaction();
                t.Customer__RT_CustName = c;
                // The cheque number is "55" followed by the name length: 559 for Shah & Co and
                // 5510 for Patel Bros.
                t.ChqNO__RT_ChqNo = "55" + c.Length;
                t.DrawnOn__RT_DrawnOn = "HDFC";
                t.Amt__RT_Amt = 1500;
                r.RecieptDetail.Add(t);
            }
            var slip = new RptBankSlip(cmp, oGlobal);
            slip.Delete_Rpt_Bank_Receipt();

            Assert.Equal(1, slip.Print(r));

            // Two lines still give 20 rows, and every row carries the slip's bank name and amount
            // in words.
            Assert.Equal(20L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_bankreceipt where R_No = @p0 and R_MacId = 6 and R_BankName = 'State Bank' and R_AmtInWords = 'Three Thousand'", r.Id__RM_Id)));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_bankreceipt where R_No = @p0 and R_Amt = 1500 and R_DrawnOn = 'HDFC'", r.Id__RM_Id)));
            // The first empty row has serial 3, so the two filled lines take serials 1 and 2.
            Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select min(R_SrNo) from rpt_bankreceipt where R_No = @p0 and R_Customer = ''", r.Id__RM_Id)));
        }

        [Fact]
        public void SlipRowReadsBackWithItsRemark()
        {
            var slip = new RptBankSlip(cmp, oGlobal);
            // A second RptBankSlip instance serves as the row that is saved.
            var row = new RptBankSlip(cmp, oGlobal);
            row.Id__R_No = 106777;
            row.MacId__R_MacId = 6;
            row.Customer__R_Customer = "Shah & Co";
            row.ChqNO__R_ChqNo = "5501";
            row.Amt__R_Amt = 900;
            row.Remarks__R_Remark = "post dated";
            slip.SaveToRptBankReceipt(new List<RptBankSlip> { row });

            // Read_Reciept finds the row by its R_No, 106777.
            RptBankSlip back = slip.Read_Reciept(106777);

            Assert.Equal("Shah & Co", back.Customer__R_Customer);
            Assert.Equal("5501", back.ChqNO__R_ChqNo);
            Assert.Equal(900, back.Amt__R_Amt);
            Assert.Equal("post dated", back.Remarks__R_Remark);
        }

        [Fact]
        public void LetterHeadReplacesTheSettingOfItsKind()
        {
            var lh = new LetterHeadSetting(cmp, oGlobal);
            lh.CompanyName1__Z_CmpName1 = "Old Name";
            // Visible 'Q' marks the kind of setting, and the constructor deletes every 'Q' row
            // beforehand.
            lh.Visible__Z_Visible = 'Q';
            lh.Save(lh);
            var lh2 = new LetterHeadSetting(cmp, oGlobal);
            lh2.CompanyName1__Z_CmpName1 = "Amisys Textiles";
            lh2.Address1__Z_Add1 = "Ring Road";
            lh2.Visible__Z_Visible = 'Q';
            Assert.Equal(1, lh2.Save(lh2));

            // Single proves that the second save of kind 'Q' replaced the first rather than adding
            // to it.
            LetterHeadSetting back = Assert.Single(lh.ReadAll("Q"));
            Assert.Equal("Amisys Textiles", back.CompanyName1__Z_CmpName1);
            Assert.Equal("Ring Road", back.Address1__Z_Add1);
        }

        [Fact]
        public void StickerIsCopiedIntoLabelsForThisMachine()
        {
            var st = new Stickerprint(cmp, oGlobal);
            st.ItemId__L_ItemId = Item;
            st.Size__L_Size = "XL";
            st.Rate__L_Rate = 499;
            st.SaveFlag = "New";
            Assert.Equal(1, st.Save(st));

            // Three copies of the saved sticker go into z_labelprint for this machine.
            Assert.Equal(1, st.Save_StickerPrint(st.Id__L_Id, 3));

            Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_labelprint where L_MacId = 6 and L_ItemName = 'Kurta' and L_Size = 'XL' and L_Rate = 499")));
            // Three copies give a highest L_MaxNo of 2.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select max(L_MaxNo) from z_labelprint where L_MacId = 6")));
            // Delete_FromTemp clears every label row of machine 6.
            st.Delete_FromTemp();
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_labelprint where L_MacId = 6")));
        }

        [Fact]
        public void LabelImageGoesOnlyToThisMachinesNewCopies()
        {
            TestDb.Exec("delete from z_labelprint where L_MacId = 7");
            // Another machine's row with image byte 7 must be left untouched by this machine's
            // save.
            TestDb.Exec("insert into z_labelprint (L_Id, L_ItemName, L_MaxNo, L_MacId, L_Barecode) values (1, 'Shirt', 1, 7, @p0)", new byte[] { 7 });
            var lbl = new z_labelprint(cmp, oGlobal);
            lbl.ItemName__L_ItemName = "Kurta";
            lbl.Size__L_Size = "XL";
            lbl.Extra1__L_Extra1 = lbl.Extra2__L_Extra2 = lbl.Extra3__L_Extra3 = "";
            // With MaxNo 2, machine 6 must end with two rows carrying image byte 6.
            lbl.MaxNo__L_MaxNo = 2;
            lbl.MacId__L_MacId = 6;
            lbl.Image = new byte[] { 6 };

            lbl.Save(lbl);

            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_labelprint where L_MacId = 6 and L_Barecode = @p0", new byte[] { 6 })));
            Assert.Equal(new byte[] { 7 }, (byte[])TestDb.Scalar("select L_Barecode from z_labelprint where L_MacId = 7"));
            // Machine 7 is not cleared by the constructor, so its row is removed here.
            TestDb.Exec("delete from z_labelprint where L_MacId = 7");
        }
    }
}
