/*
 * Drives PurchaseDL, and in one test OrderInvoiceDL, against the shared test database the way the
 * purchase forms do, then checks the vouchers, stock, references and report rows each call leaves.
 * The constructor runs before every test: it rewrites the company ini, writes the column-type ini
 * once per run, deletes every row of machine 6 and of the fixed accounts, item and HSN, and
 * inserts them again. Bill builds a GST bill whose amounts add up, which a test saves as it is or
 * changes first; Vouchers turns the postings into strings for the asserts. Some tests call the
 * voucher writers directly under a fixed id and clear those vouchers themselves beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_reference;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Purchases through PurchaseDL on the test database, as the purchase forms drive it: a GST
    /// bill from a supplier with CGST and SGST, and a return of goods to him; machine 6, year
    /// 2024-2025, a company ini of its own beside the test dll.
    /// </summary>
    public class PurchaseTests
    {
        /// <summary>
        /// Fixed ids; 50601 to 50606 are the six accounts the constructor deletes by that range,
        /// and ChargesGroup is the item group set below as the GST charges group.
        /// </summary>
        const int Supp = 50601, PurchAcc = 50602, Agent = 50603, CgstAcc = 50604, SgstAcc = 50605, CashAcc = 50606, Item = 50611, Group = 50612, Hsn = 50613, ChargesGroup = 50699;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly PurchaseDL dl;
        /// <summary>
        /// Static, so the column-type ini is written once per process for this class, though each
        /// test gets a new instance.
        /// </summary>
        static bool dbStructWritten;

        /// <summary>
        /// Closes the message boxes the data layer raises on an error, so a failing call ends its
        /// test instead of waiting for a click.
        /// </summary>
        static PurchaseTests()
        {
            MessageBoxes.CloseAll();
        }

        public PurchaseTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "PurchaseTests.ini");
            // Rewritten before every test, so the sections the numbering and commission tests
            // append never carry over.
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            // Machine 6; the cleanup below deletes masters, and their lines, vouchers and
            // references, by this id.
            oGlobal.MacId = 6;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            // A bill line whose GroupNo equals this group is the charges line that one test
            // expects to be billed but kept out of stock.
            oGlobal.GSTChargesGroup = ChargesGroup;
            // The account a cash bill is posted to in place of the supplier.
            oGlobal.cashAcc = CashAcc;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new PurchaseDL(cmp, oGlobal);

            // Lines, vouchers and references go first: each subquery finds its rows through
            // purchase_master, which is deleted after them.
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_MacId = 6)");
            TestDb.Exec("delete from vouchers where V_Id in (select IM_Id from purchase_master where IM_MacId = 6)");
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_MacId = 6)");
            TestDb.Exec("delete from purchase_master where IM_MacId = 6");
            TestDb.Exec("delete from orderdispatch_transaction where IT_Id in (select IM_Id from orderdispatch_master where IM_MacId = 6)");
            TestDb.Exec("delete from orderdispatch_master where IM_MacId = 6");
            TestDb.Exec("delete from stock_master where S_ItemId = @p0", Item);
            TestDb.Exec("delete from account_master where AM_AccId between 50601 and 50606");
            TestDb.Exec("delete from account_detail where AD_AccId between 50601 and 50606");
            TestDb.Exec("delete from items where IM_ItemId in (50611, 50612)");
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            // Every account gets a master row named Acc plus its id and a detail row; the e-way
            // tests later update the supplier's and the agent's detail rows.
            foreach (var a in new[] { Supp, PurchAcc, Agent, CgstAcc, SgstAcc, CashAcc })
            {
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", a);
            }
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year) values (@p0, 'Cotton yarn', @p1, '2024-2025'), (@p1, 'Yarn', @p1, '2024-2025')", Item, Group);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode) values (@p0, '5205')", Hsn);
        }

        /// <summary>A credit GST bill of 100 kg at 10: 1000 taxable, CGST 90, SGST 90, 1180 in all.</summary>
        static Purchase Bill(string prefix, int invNo)
        {
            var p = new Purchase();
            p.SaveFlag = "New";
            p.Prefix__IM_Prefix = prefix;
            p.InvNo__IM_InvNo = invNo;
            // Padded to five digits, so 1 gives 00001.
            p.InvoiceNumber__IM_InvoiceNo = invNo.ToString("00000");
            // The supplier's own bill number, e.g. B-6, which the duplicate check looks up
            // together with the supplier.
            p.CustRefNo__IM_CustRefNo = "B-" + invNo;
            p.Year__IM_Year = "2024-2025";
            p.Date__IM_Date = new DateTime(2024, 7, 1);
            p.CustomerId__IM_CustId = Supp;
            p.SalesAccId__IM_SalesAccId = PurchAcc;
            p.AgentId__IM_AgentId = Agent;
            // Credit, so the first test expects a bill reference row; the cash test switches this.
            p.CashCredit__IM_CashCredit = "Credit";
            p.TaxTypeId__IM_TaxTypeId = 10;
            p.GCGST__IM_GCGST = 90;
            p.GSGST__IM_GSGST = 90;
            p.Tax08AccId__IM_Tax08AccId = CgstAcc;
            p.Tax09AccId__IM_Tax09AccId = SgstAcc;
            p.BillAmt__IM_BillAmt = 1180;
            var t = new PurchaseTransaction();
            t.SrNo__IT_SrNo = 1;
            t.ItemId__IT_ItemId = Item;
            t.ItemId1__IT_ItemId1 = Item;
            t.HSNId__IT_HSNId = Hsn;
            t.Mtrs__IT_Mtrs = 100;
            t.RateType__IT_RateType = "M";
            t.Rate__IT_Rate = 10;
            t.SubTotal__IT_SubTotal = 1000;
            t.TaxablAmt__IT_TaxablAmt = 1000;
            t.CGSTPer__IT_CGSTPer = 9;
            t.CGSTAmt__IT_CGSTAmt = 90;
            t.SGSTPer__IT_SGSTPer = 9;
            t.SGSTAmt__IT_SGSTAmt = 90;
            p.InvoiceItemDetail.Add(t);
            return p;
        }

        /// <summary>The voucher lines of an entry, "account sign amount" by serial number.</summary>
        static List<string> Vouchers(long id)
        {
            var rows = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select V_AccId, V_Sign, V_Amt from vouchers where V_Id = @id order by V_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        rows.Add(dr[0] + " " + dr[1] + " " + Convert.ToDouble(dr[2]));
            }
            return rows;
        }

        [Fact]
        public void GstBillIsSavedReadBackListedAndDeleted()
        {
            long id = dl.Save(Bill("P", 1));

            Assert.Equal(dl.GetId("P", 1), id);
            // Supplier credited the full 1180; CGST, SGST and the purchase account debited 90, 90
            // and 1000, which balance it.
            Assert.Equal(new[] { Supp + " C 1180", CgstAcc + " D 90", SgstAcc + " D 90", PurchAcc + " D 1000" }, Vouchers(id));
            // 100 comes into stock on a plus row.
            Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_QtySign = '+'", id)));
            // The credit bill leaves a P reference for its full amount.
            Assert.Equal(1180.0, Convert.ToDouble(TestDb.Scalar("select R_Amt from reference where R_Id = @p0 and R_Type = 'P'", id)));

            Purchase read = dl.Read_Purchase(id);
            Assert.Equal("B-1", read.CustRefNo__IM_CustRefNo);
            Assert.Equal(1180, read.BillAmt__IM_BillAmt);
            Assert.Equal("Acc" + Supp, read.CustName);
            PurchaseTransaction line = Assert.Single(dl.Read_TransactionNew(id));
            Assert.Equal(Item, line.ItemId__IT_ItemId);
            Assert.Equal(90, line.CGSTAmt__IT_CGSTAmt);

            var filter = new InvoiceFilter();
            filter.FromDate = new DateTime(2024, 7, 1);
            filter.ToDate = new DateTime(2024, 7, 31);
            filter.InvoiceNo = "";
            filter.TransportName = "";
            filter.AmountFrom = -1;
            filter.AmountTo = -1;
            // Listed by purchase account; with the whole of July and no other limits, this bill
            // must be the only one.
            Purchase listed = Assert.Single(dl.ReadAll_PurchaseList(filter, PurchAcc));
            Assert.Equal(id, listed.Id__IM_Id);

            // Deleting must remove the master, every voucher line and the stock row together.
            dl.DeletePurchase(id, "", "PurchaseInvoiceNew");
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from purchase_master where IM_Id = @p0", id)));
            Assert.Empty(Vouchers(id));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0", id)));
        }

        [Fact]
        public void ReturnAgainstABillIsPostedTakenOutOfStockAndCountedOnTheBill()
        {
            long billId = dl.Save(Bill("P", 2));
            // Return PR 1 starts from the same bill and is cut to 10 kg: 100 taxable, 9 and 9 tax,
            // 118 in all.
            Purchase r = Bill("PR", 1);
            r.GCGST__IM_GCGST = 9;
            r.GSGST__IM_GSGST = 9;
            r.BillAmt__IM_BillAmt = 118;
            PurchaseTransaction t = r.InvoiceItemDetail[0];
            t.Mtrs__IT_Mtrs = 10;
            t.SubTotal__IT_SubTotal = 100;
            t.TaxablAmt__IT_TaxablAmt = 100;
            t.CGSTAmt__IT_CGSTAmt = 9;
            t.SGSTAmt__IT_SGSTAmt = 9;
            // Reference master tying the return to billId as a P bill, for 118 on the debit side;
            // its one detail line repeats the link and the amount.
            var m = new referenceM(cmp, oGlobal);
            m.Type__R_Type = "PR";
            m.RefId__R_RefId = billId;
            m.RefType__R_RefType = "P";
            m.MacId__R_MacId = 6;
            m.RecId__R_RecId = 1;
            m.Year__R_Year = "2024-2025";
            m.Date__R_Date = new DateTime(2024, 7, 5);
            m.AccId__R_AccId = Supp;
            m.Amount__R_Amt = 118;
            m.Sign__R_Sign = 'D';
            m.Flag__R_Flag = "PR";
            m.Clear__R_Clear = "F";
            var d = new referenceT(cmp, oGlobal);
            d.Type__R_Type = "PR";
            d.RefId__R_RefId = billId;
            d.RefType__R_RefType = "P";
            d.SrNo__R_SrNo = 1;
            d.Flag__R_Flag = "PR";
            d.Amt__R_Amt = 118;
            d.Sign__R_Sign = "D";
            m.ItemDetail.Add(d);

            // The return is saved together with its reference list.
            long id = dl.Save_PurchaseReturn(r, new List<referenceM> { m });

            Assert.Equal(dl.GetId("P", 2), id);
            // The bill's postings turned round: supplier debited 118, the tax and purchase
            // accounts credited 9, 9 and 100, with entry type PR.
            Assert.Equal(new[] { Supp + " D 118", CgstAcc + " C 9", SgstAcc + " C 9", PurchAcc + " C 100" }, Vouchers(id));
            Assert.Equal("PR", TestDb.Scalar("select V_EntryType from vouchers where V_Id = @p0 and V_SrNo = 1", id));
            // 10 leaves stock on a minus PR row.
            Assert.Equal(10.0, Convert.ToDouble(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_QtySign = '-' and S_VoucherType = 'PR'", id)));
            Assert.Equal(billId, Convert.ToInt64(TestDb.Scalar("select R_RefId from reference where R_Id = @p0 and R_Type = 'PR'", id)));
            // The returned 118 is counted on the original bill's IM_GRAmt.
            Assert.Equal(118.0, Convert.ToDouble(TestDb.Scalar("select IM_GRAmt from purchase_master where IM_Id = @p0", billId)));
        }

        [Fact]
        public void OrderDispatchIsSavedReadBackListedAndDeleted()
        {
            var odl = new OrderInvoiceDL(cmp, oGlobal);
            var o = new OrderDispatchMaster();
            o.SaveFlag = "New";
            o.Prefix__IM_Prefix = "D";
            o.InvNo__IM_InvNo = 1;
            o.InvoiceNo__IM_InvoiceNo = "0001";
            o.Year__IM_Year = "2024-2025";
            o.Date__IM_Date = new DateTime(2024, 7, 2);
            o.SalesAccId__IM_SalesAccId = PurchAcc;
            o.CashCredit__IM_CashCredit = "Credit";
            // 30 ordered in all, 20 + 10, worth 300 at a rate of 10.
            o.OrderQty__IM_OrderQty = 30;
            o.BillAmt__IM_BillAmt = 300;
            foreach (var (srNo, q) in new[] { (2, 10), (1, 20) })
            {
                var t = new OrderDispatchTransaction();
                t.SerialNo__IT_SerialNo = 1;
                t.SrNo__IT_SrNo = srNo;
                t.ItemId__IT_ItemId = Item;
                t.ItemName__IT_ItemName = "Cotton yarn";
                t.CustId__IT_CustId = Supp;
                t.OrderQty__IT_OrderQty = q;
                t.Rate__IT_Rate = 10;
                t.SubTotal__IT_SubTotal = q * 10;
                o.InvoiceItemDetail.Add(t);
            }

            long id = odl.Save_Dispatch(o);

            // Saved with prefix D, yet the id is looked up under O and the type reads back as O.
            Assert.Equal(odl.GetId("O", 1), id);
            OrderDispatchMaster read = odl.Read_OrderInvoice(id, "");
            Assert.Equal("O", read.Type__IM_Type);
            Assert.Equal(300, read.BillAmt__IM_BillAmt);
            Assert.Equal(new[] { 20.0, 10.0 }, odl.Read_TransactionNew(id, 0).Select(l => l.OrderQty__IT_OrderQty));

            var filter = new InvoiceFilter();
            filter.FromDate = new DateTime(2024, 7, 1);
            filter.ToDate = new DateTime(2024, 7, 31);
            filter.InvoiceNo = "";
            var dt = new System.Data.DataTable();
            odl.ReadAll_OrderList_DataTable(ref dt, filter);
            System.Data.DataRow row = Assert.Single(dt.Rows.Cast<System.Data.DataRow>());
            Assert.Equal("Acc" + PurchAcc, row["SalesAcc"]);

            // Deleting removes the master and both lines.
            odl.DeleteOrder(id);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from orderdispatch_master where IM_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from orderdispatch_transaction where IT_Id = @p0", id)));
        }

        [Fact]
        public void EditedBillReplacesItsLinesPostingsAndStock()
        {
            Purchase p = Bill("P", 3);
            long id = dl.Save(p);
            // The same object is saved again as an edit of its own row, now 120 at 10: 1200, tax
            // 108 each, 1416 in all.
            p.SaveFlag = "Edit";
            p.WhereCondition = "IM_Id=" + id;
            p.GCGST__IM_GCGST = 108;
            p.GSGST__IM_GSGST = 108;
            p.BillAmt__IM_BillAmt = 1416;
            // Only Mtrs and SubTotal change on the line; TaxablAmt and the line taxes stay at 1000
            // and 90, yet the purchase account is expected to get 1200.
            PurchaseTransaction t = p.InvoiceItemDetail[0];
            t.Mtrs__IT_Mtrs = 120;
            t.SubTotal__IT_SubTotal = 1200;
            dl.Save(p);

            // Sums, so any rows left over from the first save would show as 220 rather than 120.
            Assert.Equal(120.0, Convert.ToDouble(TestDb.Scalar("select sum(IT_Mtrs) from purchase_transaction where IT_Id = @p0", id)));
            Assert.Equal(new[] { Supp + " C 1416", CgstAcc + " D 108", SgstAcc + " D 108", PurchAcc + " D 1200" }, Vouchers(id));
            Assert.Equal(120.0, Convert.ToDouble(TestDb.Scalar("select sum(S_Qty) from stock_master where S_Id = @p0", id)));
            Assert.Equal(1416.0, Convert.ToDouble(TestDb.Scalar("select sum(R_Amt) from reference where R_Id = @p0 and R_Type = 'P'", id)));
        }

        [Fact]
        public void CashBillPostsToTheCashAccountAndLeavesNoBillReference()
        {
            Purchase p = Bill("P", 4);
            // A cash bill: the first voucher line goes to the cash account, and no bill reference
            // is left.
            p.CashCredit__IM_CashCredit = "Cash";
            long id = dl.Save(p);

            Assert.Equal(CashAcc + " C 1180", Vouchers(id)[0]);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id = @p0", id)));
        }

        [Fact]
        public void GstChargesLineIsBilledButNotTakenIntoStock()
        {
            Purchase p = Bill("P", 5);
            var freight = new PurchaseTransaction();
            freight.SrNo__IT_SrNo = 2;
            freight.ItemId__IT_ItemId = Item;
            freight.ItemId1__IT_ItemId1 = Item;
            freight.HSNId__IT_HSNId = Hsn;
            freight.Mtrs__IT_Mtrs = 1;
            freight.SubTotal__IT_SubTotal = 50;
            // GroupNo alone marks this 50 line as a charges line.
            freight.GroupNo = ChargesGroup;
            p.InvoiceItemDetail.Add(freight);
            long id = dl.Save(p);

            // Both lines read back, but the only stock row is the 100 of the goods line.
            Assert.Equal(2, dl.Read_TransactionNew(id).Count);
            Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0", id)));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0", id)));
        }

        [Fact]
        public void BillNumbersRunPerPrefixAndSuffixAndRepeatsAreCaught()
        {
            // Bill 6 with no suffix and bill 2 with suffix A, so each series has its own highest
            // number.
            long id = dl.Save(Bill("P", 6));
            Purchase other = Bill("P", 2);
            other.Suffix__IM_Suffix = "A";
            dl.Save(other);

            // Next numbers: 7 after 6 with no suffix, 3 after 2 under suffix A, and 1 for PR,
            // which has no bills.
            Assert.Equal(7, dl.GetInvNo("P"));
            Assert.Equal(3, dl.GetInvNo("P", "A"));
            Assert.Equal(1, dl.GetInvNo("PR"));
            Assert.Equal("00007", dl.GetInvoiceNumber(7));
            // The expense voucher's number: the date part of its NumberFormate before the number.
            File.AppendAllText(AmiGridView.CmpIniPath, "[ExpenseGInvoiceNew]\r\nNumberFormate=yyMM0000\r\n");
            // yyMM of the given day is 2407, followed by the number padded to four digits, 0007.
            Assert.Equal("24070007", dl.GetInvoiceNumber(7, "ExpenseGInvoiceNew", new DateTime(2024, 7, 1)));
            // A section with no NumberFormate gives the plain five-digit number.
            Assert.Equal("00007", dl.GetInvoiceNumber(7, "OtherSection", new DateTime(2024, 7, 1)));

            // The same supplier and bill number B-6 counts as a duplicate for a new entry (id 0),
            // but not when the id passed is bill 6's own, and not for another account.
            Assert.True(dl.IsDuplicate_Record(Supp, "B-6", "P", 0, 10));
            Assert.False(dl.IsDuplicate_Record(Supp, "B-6", "P", id, 10));
            Assert.False(dl.IsDuplicate_Record(Agent, "B-6", "P", 0, 10));
            // Invoice number 6 of prefix P counts as taken the same way, unless the id passed is
            // its own.
            Assert.True(dl.IsDuplicateInvoiceNum_Record("P", "", 6, 0, 10, 0, 0));
            Assert.False(dl.IsDuplicateInvoiceNum_Record("P", "", 6, id, 10, 0, 0));
        }
        /// <summary>
        /// The e-way bill of a saved purchase bill goes to the e-way server the settings name, and
        /// the bill number the server gives is kept on the bill.
        /// </summary>
        [Fact]
        public void EwayBillOfAPurchaseBillIsPostedAndItsNumberKept()
        {
            var posted = new List<string>();
            // The canned server reply, and the list the request paths are read from below;
            // WebURLWay takes what EwayServer returns.
            oGlobal.WebURLWay = InvoiceTests.EwayServer("{\"status_cd\":\"1\",\"data\":{\"ewayBillNo\":391009876543,\"ewayBillDate\":\"2026-12-14 17:30:00\",\"validUpto\":\"2026-12-15 23:59:00\"}}", posted);
            oGlobal.GSTNo = "24AAACA1111A1Z1";
            oGlobal.FormPincode = "395003";
            oGlobal.FormStateCode = "24";
            oGlobal.EwayCounter = 1000;
            // Supplier and agent get GST numbers, pincodes, state codes, and a distance of 12 on
            // the supplier.
            TestDb.Exec("update account_detail set AD_CGSTNo = '24BBBCB2222B1Z2', AD_Pin = '395007', AD_GStateCode = '24', AD_Distance = 12 where AD_AccId = @p0", Supp);
            TestDb.Exec("update account_detail set AD_CGSTNo = '24CCCCC3333C1Z3' where AD_AccId = @p0", Agent);
            // A token valid for one day from now; the request is expected to carry it.
            TestDb.Exec("insert into z_ewaybill_token (e_token, e_validity) values ('tok1', @p0)", DateTime.Now.AddDays(1));
            Purchase bill = Bill("P", 8);
            // The agent's account is the bill's transport, and the string invoice number is what
            // the request sends as docNo.
            bill.TransportId__IM_TransportId = Agent;
            bill.StrInvNo__IM_StrInvNo = "P00008";
            long id = dl.Save(bill);

            // 1 is expected back for the single bill id passed.
            Assert.Equal(1, dl.Generate_EwayBill_Http(id.ToString()));

            string post = posted.Single(p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Contains("\"docNo\":\"P00008\"", post);
            Assert.Contains("&token=tok1&", post);
            // The number from the canned reply is stored on the bill.
            Assert.Equal("391009876543", TestDb.Scalar("select IM_EwayBillNo from purchase_master where IM_Id = @p0", id).ToString());
        }

        /// <summary>
        /// An agent commission bill edited with its voucher posting on keeps one set of
        /// commission vouchers: the edit takes out the ones its first save posted.
        /// </summary>
        [Fact]
        public void EditedAgentCommissionBillKeepsOneSetOfVouchers()
        {
            // Appended to the fresh ini, turning VoucherreferenceSaveFlag on for AgentCommNewP
            // until the next constructor rewrites the file.
            File.AppendAllText(AmiGridView.CmpIniPath, "[AgentCommNewP]\r\nVoucherreferenceSaveFlag=T\r\n");
            Purchase p = Bill("SC", 1);
            // Prefix SC with type P and the agent as the party.
            p.Type__IM_Type = "P";
            p.CustomerId__IM_CustId = Agent;
            long id = dl.Save_AgentComm(p);
            // Voucher count after the first save; after the edit the count must be the same, not
            // doubled.
            int posted = Vouchers(id).Count;
            p.SaveFlag = "Edit";
            p.WhereCondition = "IM_Id=" + id;
            dl.Save_AgentComm(p);

            Assert.True(posted > 0);
            Assert.Equal(posted, Vouchers(id).Count);
        }

        /// <summary>
        /// A supplier with no distance on record: the e-way bill of his purchase bill still goes
        /// to the server, and the bill number the server gives is kept on the bill.
        /// </summary>
        [Fact]
        public void EwayBillOfAPurchaseBillFromASupplierWithNoDistanceIsPosted()
        {
            var posted = new List<string>();
            oGlobal.WebURLWay = InvoiceTests.EwayServer("{\"status_cd\":\"1\",\"data\":{\"ewayBillNo\":391009876544,\"ewayBillDate\":\"2026-12-14 17:30:00\",\"validUpto\":\"2026-12-15 23:59:00\"}}", posted);
            oGlobal.GSTNo = "24AAACA1111A1Z1";
            oGlobal.FormPincode = "395003";
            oGlobal.FormStateCode = "24";
            oGlobal.EwayCounter = 1000;
            // The same setup as the previous e-way test, except that the distance is NULL.
            TestDb.Exec("update account_detail set AD_CGSTNo = '24BBBCB2222B1Z2', AD_Pin = '395007', AD_GStateCode = '24', AD_Distance = NULL where AD_AccId = @p0", Supp);
            TestDb.Exec("update account_detail set AD_CGSTNo = '24CCCCC3333C1Z3' where AD_AccId = @p0", Agent);
            TestDb.Exec("insert into z_ewaybill_token (e_token, e_validity) values ('tok1', @p0)", DateTime.Now.AddDays(1));
            Purchase bill = Bill("P", 9);
            bill.TransportId__IM_TransportId = Agent;
            bill.StrInvNo__IM_StrInvNo = "P00009";
            long id = dl.Save(bill);

            Assert.Equal(1, dl.Generate_EwayBill_Http(id.ToString()));

            // Exactly one request goes to that path.
            Assert.Single(posted, p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Equal("391009876544", TestDb.Scalar("select IM_EwayBillNo from purchase_master where IM_Id = @p0", id).ToString());
        }

        /// <summary>
        /// An unregistered jobwork bill with a negative CGST: its reverse-charge line goes on the
        /// side opposite the tax line, so the voucher balances.
        /// </summary>
        [Fact]
        public void UnregisteredJobworkBillWithANegativeTaxPostsItsReverseChargeLineOnTheOtherSide()
        {
            // A fixed voucher id with no master saved; the constructor's cleanup only reaches
            // vouchers of machine 6 masters, so these are deleted here first.
            const long id = 506990001, RcCgstAcc = 50607;
            TestDb.Exec("delete from vouchers where V_Id = @p0", id);
            oGlobal.CGSTAccRC_P = RcCgstAcc;
            Purchase p = Bill("JP", 1);
            p.Id__IM_Id = id;
            p.Remarks3__IM_Remarks3 = "UnRegistered";
            p.ReverseCharge__IM_ReverseCharge = "T";
            // CGST of -90 and a bill of 910, which is 1000 - 90.
            p.GCGST__IM_GCGST = -90;
            p.GSGST__IM_GSGST = 0;
            p.BillAmt__IM_BillAmt = 910;
            // A ref argument needs a variable of exactly its parameter type, so the bill goes
            // through a BaseInvoice local.
            ABM6_Invoice.BaseInvoice b = p;

            dl.Save_JobworkToVoucher_WithCharges_UnRegistered(ref b, "New", "Jobwork", false);

            // Supplier credited 910 and the CGST account 90, against purchase 910 and
            // reverse-charge CGST 90 debited: 1000 on each side.
            Assert.Equal(new[] { Supp + " C 910", CgstAcc + " C 90", PurchAcc + " D 910", RcCgstAcc + " D 90" }, Vouchers(id));
        }

        /// <summary>
        /// Two bills printed together in the purchase register: neither row takes an LR or challan
        /// date from the bill read before it.
        /// </summary>
        [Fact]
        public void BillsPrintedTogetherKeepTheirOwnDates()
        {
            // The first bill gets only an LR date and the second only a challan date, both with
            // the agent as haste party.
            Purchase first = Bill("P", 9);
            first.HasteId__IM_HasteId = Agent;
            first.LRDate__IM_LRDate = new DateTime(2024, 7, 12);
            Purchase second = Bill("P", 10);
            second.HasteId__IM_HasteId = Agent;
            second.ChallanDate__IM_ChallanDate = new DateTime(2024, 7, 5);
            long a = dl.Save(first);
            long b = dl.Save(second);
            TestDb.Exec("delete from rpt_invoice where IM_Id in (@p0, @p1)", a, b);

            // Both ids as one comma-separated string, with 0 expected back.
            Assert.Equal(0, dl.Insert_Data_In_RptInvoice(a + "," + b, 'Y'));

            // One row for each bill on machine 6.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id in (@p0, @p1) and IM_MacId = 6", a, b)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where (IM_Id = @p0 and year(IM_ChallanDate) = 2024) or (IM_Id = @p1 and year(IM_LRDate) = 2024)", a, b)));
        }

        /// <summary>
        /// A jobwork purchase bill posted on more than ten voucher lines: deleting it takes out
        /// every one of them.
        /// </summary>
        [Fact]
        public void DeletedJobworkBillWithMoreThanTenVoucherLinesLeavesNoVouchers()
        {
            // A fixed id with no master; eleven voucher lines, serials 1 to 11, are written by
            // hand to go past ten.
            const long id = 506990002;
            TestDb.Exec("delete from vouchers where V_Id = @p0", id);
            for (int i = 1; i <= 11; i++)
                TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_AccId, V_SrNo) values (@p0, 'P', @p1, @p2)", id, Supp, i);

            dl.DeleteJobwork(id);

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
        }

        /// <summary>
        /// An unregistered purchase return with a round-off: the purchase account's line carries
        /// the words of its own amount, not those of the round-off line posted before it.
        /// </summary>
        [Fact]
        public void UnregisteredReturnWithARoundOffWordsThePurchaseLineByItsOwnAmount()
        {
            // The same fixed id as the previous test, so its vouchers are cleared first.
            const long id = 506990002, RndAcc = 50608;
            TestDb.Exec("delete from vouchers where V_Id = @p0", id);
            Purchase p = Bill("PR", 3);
            p.Id__IM_Id = id;
            p.ReverseCharge__IM_ReverseCharge = "T";
            p.GCGST__IM_GCGST = 0;
            p.GSGST__IM_GSGST = 0;
            // A bill of 1000 against 1000.5 taxable, with a round-off account set, so a round-off
            // line is posted besides the purchase line.
            p.BillAmt__IM_BillAmt = 1000;
            p.GTaxable__IM_GTaxable = 1000.5;
            p.RndOffAccId__IM_RndOffAccId = RndAcc;
            ABM6_Invoice.BaseInvoice b = p;

            dl.Save_PurchaseReturnToVoucher_UnRegistered(ref b, "New", false);

            // The purchase account's words must be those of 1000.5, worded by the same
            // CurrencyToWord call.
            Assert.Equal(AmiGridView.CurrencyToWord(1000.5, ""), TestDb.Scalar("select V_AmtInWords from vouchers where V_Id = @p0 and V_AccId = @p1", id, PurchAcc));
        }
    }
}
